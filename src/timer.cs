/*
 * Counts the level time down on this object's UILabel and, when it reaches zero, freezes time and
 * replaces the intro with the fail screen.
 */
using UnityEngine;

public class timer : MonoBehaviour {

    public GameObject LevelFail;
    public GameObject LevelIntro;

    public bool stopTimer;

    public float Seconds = 59;
    public float Minutes = 3;

    void Start()
    {
        // A time scale left at 0 by another script is set back to 1 here.
        if (Time.timeScale == 0)
        {
            Time.timeScale = 1;
        }
    }

	// Update is called once per frame
	void  Update ()
    {
        if (stopTimer)
        {
            return;
        }
        // Seconds falls by deltaTime, and at zero it wraps to 59 and one minute is taken off.
        if (Seconds <= 0){
			Seconds = 59;
			if (Minutes >= 1){Minutes -= 1;}
			else
			{
				// When no minutes are left, the label shows 0:00 and the fail screen is shown.
				Minutes = 0;
				Seconds = 0;
				GetComponent<UILabel>().text = Minutes.ToString("f0") + ":0" + Seconds.ToString("f0");
				Time.timeScale = 0;
				if (!LevelFail.activeSelf)
				{
					if (LevelIntro.activeSelf)
					{
						LevelIntro.SetActive(false);
					}
					LevelFail.SetActive(true);
				}
			}
		}
		else{
			Seconds -= Time.deltaTime;
		}
		// For example, Seconds of 9.4 rounds to 9, so the label gets a leading zero and reads
		// 3:09.
		if(Mathf.Round(Seconds) <= 9){
			GetComponent<UILabel>().text = Minutes.ToString("f0") + ":0" + Seconds.ToString("f0");
		}
		else
		{
			GetComponent<UILabel>().text = Minutes.ToString("f0") + ":" + Seconds.ToString("f0");
		}
	}
}
