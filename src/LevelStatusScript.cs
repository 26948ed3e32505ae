/*
 * Ends play when enabled: freezes time, stops the timer, clears zoom and crosshair, removes the
 * level controller and swaps the UI for ads.
 */
using UnityEngine;

public class LevelStatusScript : MonoBehaviour {

	public GameObject Gun;
	public GameObject LevelControllerObj;
    public GameObject uiObj;
    public GameObject TimerObj;
    public Texture2D BlankTexture;
    public GameObject ads;
	// Use this for initialization
	void  Start (){
		Time.timeScale = 0;
        TimerObj.GetComponent<timer>().stopTimer = true;
		if(Gun){
			Gun.GetComponent<Gun>().Zooming = false;
			Gun.GetComponent<Gun>().CrosshairImg = BlankTexture;
		}
		// Destroying it stops its Update, so Tab can no longer resume play.
		Destroy( LevelControllerObj );
        uiObj.SetActive(false);
        ads.SetActive(true);
	}
	
	// Update is called once per frame
	void  Update (){
	}
}
