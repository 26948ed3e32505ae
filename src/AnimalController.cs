using UnityEngine;

public class AnimalController : MonoBehaviour {

	// Sent by Hit_Body when a hit doesn't kill.
	void  Run ()
	{
		GetComponent<Animation>().Play("run");
	}

	// Sent by the hit zones on a kill; the removal waits for the end of the frame.
	void  Death ()
	{
		Destroy(gameObject);
	}
}
