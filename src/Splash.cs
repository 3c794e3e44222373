/*
 * Drives the splash menu. On start it restores normal time, hides every button highlight, shows
 * the banner ad and applies the saved sound setting. Each button handler plays the click sound,
 * highlights only its own image and then loads the car selection scene, opens a link or quits.
 * Sound state is kept in the PlayArea_Sound preference and relies on objects named ADs and SOUND
 * existing in the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Splash : MonoBehaviour {
	public RawImage play;
	public RawImage rateUs;
	public RawImage feedBack;
	public RawImage exit;
    public RawImage SoundOn;
    public RawImage SoundOff;

    void Start()
    {
        // Resets timeScale so the menu runs at normal speed even if it was left at another value.
        Time.timeScale = 1f;
        play.enabled = false;
        rateUs.enabled = false;
        feedBack.enabled = false;
        exit.enabled = false;
        GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().ShowBannerAds();
        SoundCheck();
    }
    void Awake()
    {

    }
	// Update is called once per frame
	void Update () {
	
	}
    void SoundCheck()
    {
        // GetInt returns 0 when the key is unset, so sound starts off until the player turns it
        // on.
        if (PlayerPrefs.GetInt("PlayArea_Sound") == 0)
        {
            SoundOn.enabled = false;
            SoundOff.enabled = true;
            GameObject.Find("SOUND").GetComponent<SoundManager>().SplashAreaStop();

        }
        else
        {
            SoundOn.enabled = true;
            SoundOff.enabled = false;
            GameObject.Find("SOUND").GetComponent<SoundManager>().SplashAreaPlay();
        }
    }
    public void SoundOnOff()
    {
        // Flips the saved value and keeps the on/off images and music in step with it.
        if (PlayerPrefs.GetInt("PlayArea_Sound") == 0)
        {
            PlayerPrefs.SetInt("PlayArea_Sound", 1);
            SoundOff.enabled = false;
            SoundOn.enabled = true;
            GameObject.Find("SOUND").GetComponent<SoundManager>().SplashAreaPlay();
        }
        else
        {
            PlayerPrefs.SetInt("PlayArea_Sound", 0);
            SoundOn.enabled = false;
            SoundOff.enabled = true;
            GameObject.Find("SOUND").GetComponent<SoundManager>().SplashAreaStop();
        }
    }
    public void buttonmethod()
    {
        GameObject.Find("SOUND").GetComponent<SoundManager>().buttonplay();
    }
    public void Play()
    {
        buttonmethod();
        play.enabled = true;
        rateUs.enabled = false;
        feedBack.enabled = false;
        exit.enabled = false;
        Application.LoadLevel("Choose Car");
	}
	public void RateUs()
	{
        buttonmethod();
        play.enabled = false;
        rateUs.enabled = true;
        feedBack.enabled = false;
        exit.enabled = false;
        GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().RateUsLink();
    }
    public void MoreGame()
    {
        buttonmethod();
        play.enabled = false;
        rateUs.enabled = false;
        feedBack.enabled = true;
        exit.enabled = false;
        GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().MoreGamesLink();
    }
    public void PolicyLink()
    {
        Application.OpenURL("https://play.google.com");
    }
    public void Exit()
    {
        buttonmethod();
        play.enabled = false;
        rateUs.enabled = false;
        feedBack.enabled = false;
        exit.enabled = true;
        // Application.Quit has no effect in the editor, so the highlight stays visible there.
        Application.Quit();
	}

}
