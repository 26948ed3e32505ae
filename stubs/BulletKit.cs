// Stand-in for the bullet kit's hit receiver, bullet and gun: no ballistics, only the members the
// game's hit zones and screens use.
using UnityEngine;

public class AS_BulletHiter : MonoBehaviour
{
	public GameObject RootObject;

	public virtual void OnHit (RaycastHit hit, AS_Bullet bullet) { }

	// The impact sound at that point.
	public void AddAudio (Vector3 point) { Debug.Log("Impact sound at " + point); }
}

public class AS_Bullet : MonoBehaviour { }

public class Gun : MonoBehaviour
{
	public Texture2D CrosshairImg;
	public bool Zooming;
}
