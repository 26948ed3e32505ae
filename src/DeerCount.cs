using UnityEngine;

public class DeerCount : MonoBehaviour {

	public int AnimalCount;
	public int AnimalLeft;
	public GameObject LevelComplete;

	// Update is called once per frame
	void  Update ()
	{
		GetComponent<UILabel>().text = AnimalLeft + "/" + AnimalCount;
		// The last kill the level needs shows the complete screen.
		if (AnimalLeft >= AnimalCount)
		{
			LevelComplete.SetActive(true);
		}
	}
}
