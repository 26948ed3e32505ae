/*
 * Menu button handlers: scene loads, level restart and next through MadLevel, store links, share,
 * help, quit, and a volume toggle saved to PlayerPrefs.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    public GameObject mReciever; 
    public GameObject shareReciever;
    public GameObject VolumeOn;
    public GameObject VolumeOff;
    public GameObject InfoTexture;

    void Start()
    {
        // Only the MainMenu scene reads the saved setting; when the key is absent the "on" default
        // turns the volume up.
        if (Application.loadedLevelName.Equals("MainMenu"))
        {
            if (PlayerPrefs.GetString("Volume", "on").Equals("on"))
            {
                AudioListener.volume = 1;
                VolumeOff.SetActive(false);
                VolumeOn.SetActive(true);
            }
            else
            {
                AudioListener.volume = 0;
                VolumeOff.SetActive(true);
                VolumeOn.SetActive(false);
            }
        }
    }

    public void Menu()
    {
        Application.LoadLevel("LevelScene");
    }

    /// <summary>
    /// Reloads the level that is running now by passing its own name back to MadLevel.
    /// </summary>
    public void Restart()
    {
        MadLevelManager.MadLevel.LoadLevelByName(MadLevelManager.MadLevel.currentLevelName);
    }

    public void Next()
    {

        // After the last level there is no next level, so the player goes back to LevelScene.
        if (MadLevelManager.MadLevel.HasNext())
        {
            MadLevelManager.MadLevel.LoadLevelByName(MadLevelManager.MadLevel.GetNextLevelName());
        }
        else
        {
            MadLevelManager.MadLevel.LoadLevelByName("LevelScene");
        }
    }

    public void Play()
    {
        Application.LoadLevel("LevelScene");
    }

    public void Rate()
    {
        Application.OpenURL("https://itunes.apple.com/app/idYOUR_APP_ID");
    }

    public void More()
    {
        Application.OpenURL("https://itunes.apple.com/us/developer/sample-studio/idYOUR_DEVELOPER_ID");
    }

    public void Share()
    {
        // SendMessage calls ShareImage on any script attached to shareReciever.
        shareReciever.SendMessage("ShareImage");
    }

    /// <summary>
    /// The current listener volume, not the saved string, decides the toggle, so any nonzero volume
    /// counts as on and is set to 0.
    /// </summary>
    public void VolumeControl()
    {
        if (AudioListener.volume == 0)
        {
            AudioListener.volume = 1;
            PlayerPrefs.SetString("Volume", "on");
            VolumeOff.SetActive(false);
            VolumeOn.SetActive(true);
        }
        else
        {
            AudioListener.volume = 0;
            PlayerPrefs.SetString("Volume", "off");
            VolumeOff.SetActive(true);
            VolumeOn.SetActive(false);
        }
    }

    public void HelpControl()
    {
        InfoTexture.SetActive(true);
    }

    public void Exit()
    {
        if (mReciever) {
            // The message is sent before Application.Quit, and only if a receiver is assigned.
            mReciever.SendMessage("Local");
        }
        Application.Quit();

    }
}
