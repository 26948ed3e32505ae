using UnityEngine;

public class LevelController : MonoBehaviour {

    public GameObject mIntro;
    public Texture2D mBlank;
    public Texture2D mTexture;

	public GameObject mGun;
	// Use this for initialization
	void  Start ()
	{
		if (!mIntro.activeSelf)
		{
			mIntro.SetActive(true);
		}
		// A time scale of zero freezes time-scaled motion until Tab sets it back to 1.
		Time.timeScale = 0;
		mGun.GetComponent<Gun>().CrosshairImg = mBlank;
	}
	
	// Update is called once per frame
	void  Update ()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.LoadLevel("LevelScene");
		}	
		if (CFInput.GetKeyDown(KeyCode.I))
		{
			// Calling Start again re-runs the pause and crosshair setup above.
			Start();
		}
		if (CFInput.GetKeyDown(KeyCode.Tab))
		{
			if (mIntro.activeSelf)
			{
				Time.timeScale = 1;
                mGun.GetComponent<Gun>().CrosshairImg = mTexture;
				mIntro.SetActive(false);
			}
		}
	}
}
