/*
 * Keeps one persistent audio object across scene loads, with play and stop calls for game sounds
 * that are mostly gated by PlayerPrefs flags. Callers reach it through the static Instance and
 * start either the bus engine or the four-layer car engine. They set CurentSpeed and
 * IsACCELARATING, which Update turns into pitch and volume. PlayerPrefs also holds first-run
 * defaults and a "BG" value that cycles on quit and pause.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundManager : MonoBehaviour
{
	public static SoundManager Instance {
		get {
			return instance;
		}
	}
	//SOUND MANAGER
	public AudioSource policeSirenClip;
	public AudioSource PoliceRadioClip;
	public AudioSource buttonsound;
	public AudioSource playAreaSound;
	public AudioSource CarAccidentClip;
	public  AudioSource SplashAreaClip;
	public  AudioSource FemaleDeathClip;
	public  AudioSource MaleDeathClip;
	public  AudioSource MetalTagClip;
	public  AudioSource BoxTagClip;
	public  AudioSource GearBoxClip;
	public  AudioSource SkidClip;
	//SOUND MANAGER
	private static SoundManager instance = null;
	public AudioSource BusEngineClip;

	public AudioSource HighAcc;
	public AudioSource LowAcc;
	public AudioSource HighDicc;
	public AudioSource LowDicc;
	public bool liver;
	public bool EngineSoundOnOff;
	public float CurentSpeed;
	public int MAXSPEED = 50;
	private float MaxSpeed = 50;
	public bool IsACCELARATING;
	private bool IsPoliceCar;
	

	void Awake ()
	{
		// Any later copy destroys its own GameObject and returns before DontDestroyOnLoad, so the
		// first instance stays the only persistent one.
		if (instance != null && instance != this) {
			Destroy (this.gameObject);							
			return;
		} else {
			instance = this;
		}

		DontDestroyOnLoad (this.gameObject);
	}


	void Start ()
	{

		// GetInt gives 0 for a missing key, so an unset "Not" marks a first run; setting it to 100
		// keeps the defaults from being written again.
		if (PlayerPrefs.GetInt ("Not") == 0) {
			PlayerPrefs.SetInt ("REWARD", 500);
			PlayerPrefs.SetInt ("TOON_Sound", 1);
			PlayerPrefs.SetInt ("Not", 100);
			PlayerPrefs.SetInt ("PlayArea_Sound", 1);
		}
	}

	void Update ()
	{
		if (EngineSoundOnOff) {
			// Low layers rise five times faster in pitch: at speed 10 of 50, low pitch is 1 and
			// high pitch 0.2.
			LowAcc.pitch = CurentSpeed / MAXSPEED * 5;
			LowDicc.pitch = CurentSpeed / MAXSPEED * 5;
			HighAcc.pitch = CurentSpeed / MAXSPEED;
			HighDicc.pitch = CurentSpeed / MAXSPEED;
			HighAcc.volume = CurentSpeed / MAXSPEED;
			// The high layers crossfade, e.g. volumes 0.2 and 0.8 at speed 10 of 50.
			HighDicc.volume = 1 - (CurentSpeed / MAXSPEED);
			if (IsACCELARATING) {
				// MAXSPEED / 5 is integer division (10 for 50); above that speed the low volumes
				// keep their last values.
				if (CurentSpeed <= MAXSPEED / 5) {
					LowAcc.volume = (CurentSpeed / (MAXSPEED / 5));
					LowDicc.volume = 1 - (CurentSpeed / (MAXSPEED / 5));
				}
				
			} else {
				LowAcc.volume = 0;
				LowDicc.volume = 0;
			}
		}
		if (liver) {

			// liver is set by StartBusEngine and cleared by StopBusEngine; only car choice 4
			// drives the bus pitch.
			if (PlayerPrefs.GetInt ("Choose Car 1") == 4) {
				BusEngineClip.pitch = CurentSpeed / MAXSPEED;
				Debug.Log (BusEngineClip.pitch);
			}
		}



	}

	public void StartBusEngine ()
	{
		if (PlayerPrefs.GetInt ("Choose Car 1") == 4) {
			BusEngineClip.Play ();
		}
		liver = true;
	}

	public void StopBusEngine ()
	{
		BusEngineClip.Stop ();
		liver = false;
	}

	public void StartCarEngineSound ()
	{
		// Choice 4 uses the single bus clip and turns off the four-layer update in Update.
		if (PlayerPrefs.GetInt ("Choose Car 1") == 4) {
			BusEngineClip.dopplerLevel = 1;
			BusEngineClip.Play ();
			EngineSoundOnOff = false;
			
		} else {
			

			HighAcc.dopplerLevel = 1;
			LowAcc.dopplerLevel = 1;
			HighDicc.dopplerLevel = 1;
			LowDicc.dopplerLevel = 1;
			HighAcc.Play ();
			LowAcc.Play ();
			HighDicc.Play ();
			LowDicc.Play ();
			EngineSoundOnOff = true;
			
		}
	}

	public void StopCarEngineSound ()
	{

		// Stops only the four car layers; the bus clip keeps playing until StopBusEngine.
		HighAcc.dopplerLevel = 0;
		LowAcc.dopplerLevel = 0;
		HighDicc.dopplerLevel = 0;
		LowDicc.dopplerLevel = 0;
		HighAcc.Stop ();
		LowAcc.Stop ();
		HighDicc.Stop ();
		LowDicc.Stop ();
		EngineSoundOnOff = false;
	}

	void OnApplicationQuit ()
	{
		// Steps "BG" through 0, 1, 2, 3 and back to 0 on each quit; any other stored value also
		// resets to 0.
		if (PlayerPrefs.GetInt ("BG") == 0) {
			PlayerPrefs.SetInt ("BG", 1);
		} else if (PlayerPrefs.GetInt ("BG") == 1) {
			PlayerPrefs.SetInt ("BG", 2);
		} else if (PlayerPrefs.GetInt ("BG") == 2) {
			PlayerPrefs.SetInt ("BG", 3);
		} else {
			PlayerPrefs.SetInt ("BG", 0);
		}
	}

	void OnApplicationPause (bool pauseStatus)
	{
		// Same step as on quit, taken only when the app pauses, not when it resumes.
		if (pauseStatus) {

			if (PlayerPrefs.GetInt ("BG") == 0) {
				PlayerPrefs.SetInt ("BG", 1);
			} else if (PlayerPrefs.GetInt ("BG") == 1) {
				PlayerPrefs.SetInt ("BG", 2);
			} else if (PlayerPrefs.GetInt ("BG") == 2) {
				PlayerPrefs.SetInt ("BG", 3);
			} else {
				PlayerPrefs.SetInt ("BG", 0);
			}

			
		}
	}


	public void GearBoxPlay ()
	{
		GearBoxClip.Play ();
	}

	public void CarAccidentPlay ()
	{
		// A TOON_Sound value of 1 enables effect sounds; GearBoxPlay, SkidPlay and every Stop call
		// ignore it.
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			CarAccidentClip.Play ();
		}

	}

	public void buttonplay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			buttonsound.Play ();
		}
		
	}

	public void FemaleDeathPlay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			FemaleDeathClip.Play ();
		}

	}

	public void MaleDeathPlay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			MaleDeathClip.Play ();
		}
	}

	public void SplashAreaPlay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			SplashAreaClip.Play ();
		}
	}

	public void SplashAreaStop ()
	{
		SplashAreaClip.Stop ();
	}
		
	public void PlayAreaPlay ()
	{
		// Background sound has its own flag, PlayArea_Sound, separate from TOON_Sound.
		if (PlayerPrefs.GetInt ("PlayArea_Sound") == 1) {
			playAreaSound.Play ();
		}
	}

	public void PlayAreaStop ()
	{
		playAreaSound.Stop ();
	}

	public void PoliceSirenStart ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			policeSirenClip.Play ();
		}

	}

	public void PoliceSirenStop ()
	{
		
		policeSirenClip.Stop ();
	}


	public void PoliceRadioPlay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			PoliceRadioClip.Play ();
		}


	}

	public void MetalTagPlay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			MetalTagClip.Play ();
		}
	}

	public void BoxTagPlay ()
	{
		if (PlayerPrefs.GetInt ("TOON_Sound") == 1) {
			BoxTagClip.Play ();
		}
	}

	public void SkidPlay ()
	{
		
		SkidClip.Play ();
	}

	public void SkidStop ()
	{
		SkidClip.Stop ();
	}
}
