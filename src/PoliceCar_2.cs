/*
 * Runs one timed round for the player's car: it places the car at a random spawn point, counts
 * down the clock, takes damage from collisions and ends the round in one of four ways: a win
 * against enemy cars, a crash, a pedestrian hit or time running out. Update, the collision
 * callbacks and several coroutines share the roundRunning and IsGameFinish flags, and each end
 * path clears roundRunning so the per-frame checks stop. Sounds and ads go through objects found
 * by name ("SOUND", "ADs"). Progress, stars, rewards and the siren choice persist in PlayerPrefs,
 * and UI buttons call the public methods for pause, resume, boost and menus.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

public class PoliceCar_2 : MonoBehaviour {
	
	
	//All variables or stuff
	public MotionBlur MB;
	/// <summary>
	/// Start replaces this with the component on the same object, so any value set in the Inspector
	/// is overwritten.
	/// </summary>
	public RCC_CarControllerV3 RCCv3;
	/// <summary>
	/// Update reads its velocity every frame, and each end state freezes it on X and Z; Start does
	/// not fetch it, so it must be assigned in the Inspector.
	/// </summary>
	public Rigidbody rb;
	
	/// <summary>
	/// Car speed in km/h, refreshed every frame by Update and read by the building and enemy-car
	/// collision rules.
	/// </summary>
	public float speed;
	/// <summary>
	/// Starts at 100 and only goes down. Update shows Health / 100 on HealthBar, so 70 health gives
	/// a bar size of 0.7, and at zero or below the car blows up.
	/// </summary>
	float Health = 100f;

	public bool boosEnable;
	/// <summary>
	/// Boost charges left. BusterStart spends one per call and writes the new count to tt1.
	/// </summary>
	public int BUSTERPOWER = 15;
	
	public float currentSpeed;
	bool sireLight = true;

	public Scrollbar HealthBar;

	public Button reset;
	public Button boost;
	public Canvas crashAlert;
	public Canvas mainCanvas;
	public Canvas levelComplete;
	public Canvas gameOver;
	public Canvas pause;
	public Canvas busted;
	public Canvas timeUp;
	
	/// <summary>
	/// Its transform sets where the explosion effect and the TirePop prefab spawn, both in the
	/// health check and in GameCrush.
	/// </summary>
	public GameObject carBlast;
	public GameObject effect;
	/// <summary>
	/// Spawned at Touch_Collide on each impact with a building, an ENEMY, a pedestrian or an enemy
	/// car.
	/// </summary>
	public GameObject effect11;
	
	public bool IsBooster = false;
	public bool IsAccelator = false;
	
	//Check Variables
	bool CarInAir;
	bool CharAnim;
	/// <summary>
	/// Guards the blast so that it spawns only once on each crash path.
	/// </summary>
	bool IsGameFinish;
	/// <summary>
	/// True while a CarRotateGameOver coroutine is waiting, so Update starts at most one at a time.
	/// </summary>
	bool RotateCheck;
	
	public RawImage Bk;
	public RawImage sirenOn;
	public RawImage sirenOff;
	
	public RawImage gear;

	/// <summary>
	/// LevelComplete uses entries 0 to 2, so the array needs at least three images.
	/// </summary>
	public RawImage[] Star;
	/// <summary>
	/// Switched on by SirenOn and off by SirenOff.
	/// </summary>
	public GameObject[] white;
	public Text RewardTXT;
	
	public GameObject Touch_Collide;


	bool TIMER = true;
	/// <summary>
	/// Gate for all of Update's gameplay checks and for the enemy-car roll win in OnCollisionEnter.
	/// </summary>
	bool roundRunning = true;
	
	/// <summary>
	/// Round length in seconds; 180 shows as "3:0" on TXT_Time at the start.
	/// </summary>
	float TotalTime = 180;

	SoundManager SM;
	/// <summary>
	/// The counts of fast enemy-car impacts and of enemy-car contact steps; Update ends the round
	/// with a win when either reaches its limit.
	/// </summary>
	int enemyCarHits;
	int enemyCarPushSteps;
	public Text TXT_Time;
	public Text tt1;
	public Text tt2;
	
	
	/// <summary>
	/// Hides every end-state and pause canvas, starts the engine and radio sounds, and schedules
	/// the area sound and siren 4.5 seconds later before placing the car.
	/// </summary>
	void Start () {
		

		//Canvas
		crashAlert.enabled = false;
		levelComplete.enabled = false;
		gameOver.enabled = false;
		pause.enabled = false;
		busted.enabled = false;
		timeUp.enabled = false;
		Bk.enabled = false;
		tt2.enabled = false;

		
		// LevelComplete leaves the time scale at 0.25 and Pause leaves it at 0, so a freshly
		// loaded round sets it back to normal speed.
		Time.timeScale = 1.0F;
		roundRunning = true;
		
		RCCv3 = this.GetComponent<RCC_CarControllerV3>();
		
			
		RCCv3.NGear = true;


		//Sound Management
		SM = GameObject.Find("SOUND").GetComponent<SoundManager>();
		SM.PoliceRadioPlay();
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().SplashAreaStop();

		GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().HideBannerAds ();
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().StartCarEngineSound();

		GameObject.Find("SOUND").GetComponent<SoundManager>().StartBusEngine();
		
		StartCoroutine(PlayAreaSoundWait());
		
		setMyPosition ();


	}
	/// <summary>
	/// Picks one of ten fixed spawn points. Integer Random.Range excludes its upper bound, so ran
	/// is 1 to 10 with equal odds. Each point sets the height to -6.5 and a yaw of 0, 90, 180 or
	/// 270 degrees.
	/// </summary>
	void setMyPosition(){
		int ran = UnityEngine.Random.Range (1, 11);
		if (ran > 10) {
			ran = 10;		
		}
		if (ran == 1) {
			transform.position = new Vector3 (44, -6.5f, 54.65f);
			transform.rotation = Quaternion.Euler (0, 270, 0);
		} else if (ran == 2) {
			transform.position = new Vector3 (44, -6.5f, 39.0f);
			transform.rotation = Quaternion.Euler (0, 270, 0);
		} else if (ran == 3) {
			transform.position = new Vector3 (-5.5f, -6.5f, 50);
			transform.rotation = Quaternion.Euler (0, 0, 0);
		} else if (ran == 4) {
			transform.position = new Vector3 (-6.5f, -6.5f, 23);
			transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (ran == 5) {
			transform.position = new Vector3 (0, -6.5f, 16);
			transform.rotation = Quaternion.Euler (0, 270, 0);
		} else if (ran == 6) {
			transform.position = new Vector3 (26, -6.5f, -25);
			transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (ran == 7) {
			transform.position = new Vector3 (30, -6.5f, -54);
			transform.rotation = Quaternion.Euler (0, 270, 0);
		} else if (ran == 8) {
			transform.position = new Vector3 (51, -6.5f, -40);
			transform.rotation = Quaternion.Euler (0, 180, 0);
		} else if (ran == 9) {
			transform.position = new Vector3 (45, -6.5f, -18);
			transform.rotation = Quaternion.Euler (0, 270, 0);
		} else if (ran == 10) {
			transform.position = new Vector3 (15, -6.5f, 53);
			transform.rotation = Quaternion.Euler (0, 90, 0);
		}
		
	}




	/// <summary>
	/// All gameplay checks run only while the roundRunning flag is true. Every end state (time
	/// up, crash, busted, pedestrian hit) clears it, which freezes the timer and the health checks.
	/// </summary>
	void Update () {

		// Speed in km/h from the car's own body, handed on to the engine sound.
		speed = rb.velocity.magnitude * 3.6f;
		SM.CurentSpeed = speed;
		if (roundRunning == true) {
			HealthBar.size = Health / 100;
			
			// While CarInAir is set, the car spins 8 degrees on X and Z and rises 0.15 units every
			// frame until CarInAirAnimStop clears it half a second later. The amount of motion
			// therefore depends on the frame rate.
			if(CarInAir == true){

				transform.Rotate(8,0,8);
				transform.position = new Vector3(transform.position.x +0.05f, transform.position.y +0.15f, transform.position.z + 0.05f);
			}
			
			//Checking Health
			if (IsGameFinish == false && Health <= 0) {
				// Setting the flag first stops this block from running again on the next frame
				// while the spin plays.
				IsGameFinish = true;
				levelComplete.enabled = false;
				gameOver.enabled = false;
				Instantiate (effect, carBlast.transform.position, carBlast.transform.rotation);
				Instantiate(Resources.Load("TirePop"), carBlast.transform.position , Quaternion.identity);
				
				SirenStopMethod();
				InAirAnim();
			}
			
			// enemyCarHits counts fast hits on enemy cars. Setting it to -100 stops this check from
			// calling LevelComplete again on later frames.
			if (enemyCarHits>=4) {
				LevelComplete();
				enemyCarHits=-100;
			}

			// enemyCarPushSteps counts physics steps in contact with an enemy car. For example, 200
			// steps at a 0.02 s fixed step is about 4 seconds of pushing. The -1000 reset keeps
			// LevelComplete from repeating.
			if (enemyCarPushSteps>=200) {
				LevelComplete();
				enemyCarPushSteps=-1000;
			}

			
			
			// eulerAngles.z is kept between 0 and 360, so a value between 10 and 350 means the car
			// is rolled more than 10 degrees either way. A value of 15 or 345 counts, while 5 or
			// 355 does not.
			if(transform.eulerAngles.z > 10.0f)
			{
				if( this.transform.eulerAngles.z <= 350.0f && RotateCheck == false)
				{
					
					// One check runs at a time. It looks at the roll again after 5 seconds, so
					// only a car that is still tilted then ends the round.
					RotateCheck = true;
					StartCoroutine("CarRotateGameOver");
				}
			}
			
			
			if (TIMER == true) {
				TotalTime -= Time.deltaTime;
				// Shows whole minutes and seconds with no zero padding: 125.7 seconds left shows
				// as "2:5".
				TXT_Time.text = string.Empty + (int)TotalTime /60 + ":" + (int)TotalTime % 60;
			
				// TimeUp clears roundRunning, so this fires only once.
				if (TotalTime <= 0) {
					TimeUp ();
				}
			}

		}

	}




	/// <summary>
	/// Shows only the time-up canvas and stops the round; sounds and the time scale are left as
	/// they are.
	/// </summary>
	public void TimeUp (){
		timeUp.enabled = true;
		roundRunning = false;
	}
	
	
	//Car Rotate Animation
	IEnumerator CarRotateGameOver() {
		// WaitForSeconds uses scaled time, so a pause at time scale 0 also holds this check.
		yield return new WaitForSeconds(5);
		RotateCheck = false;
		if (this.transform.eulerAngles.z > 10.0f) {
			if (this.transform.eulerAngles.z <= 350.0f) {
				InAirAnim();
			}
		}
	}
	
	/// <summary>
	/// Starts the half-second spin and lift. When it ends, CarInAirAnimStop runs GameCrush if the
	/// round is still running.
	/// </summary>
	public void InAirAnim() {
		CarInAir = true;
		StartCoroutine("CarInAirAnimStop");
	}
	
	IEnumerator CarInAirAnimStop() {
		yield return new WaitForSeconds(0.5f);
		CarInAir = false;
		// GameCrush acts only when IsGameFinish is false. The health check above set it true, so
		// it is cleared here first, but only while the round still runs, so the crash runs once.
		if (roundRunning == true) {
			IsGameFinish = false;
			GameCrush();
		}
	}
	
	IEnumerator PlayAreaSoundWait() {
		yield return new WaitForSeconds(4.5f);
		
		// SirenOn also stores SirenActive as 1, which Play reads after a pause.
		PlayAreaSoundOn ();
		SirenOn ();
	}
	
	public void PlayAreaSoundOn (){
		GameObject.Find("SOUND").GetComponent<SoundManager>().PlayAreaPlay();
	}

	public void PlayAreaSoundOff (){
		GameObject.Find("SOUND").GetComponent<SoundManager>().PlayAreaStop();
	}
	
	public void CarAccidentOnMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().CarAccidentPlay();
	}

	public void FemaleDeathMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().FemaleDeathPlay();
	}

	public void MaleDeathMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().MaleDeathPlay();
	}

	public void buttonmethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().buttonplay();
	}
	
	public void SirenStopMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().PoliceSirenStop();
	}
	
	public void CarEngineMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().StartCarEngineSound();

	}
	
	public void MetalTagMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().MetalTagPlay();
	}
	
	public void BoxTagMethod(){
		GameObject.Find("SOUND").GetComponent<SoundManager>().BoxTagPlay();
	}

	
	/// <summary>
	/// Each call with a charge left raises engine torque to 1500 and max speed to 100, and
	/// BusterOff sets them to 800 and 40 twelve seconds later. Each call starts its own timer, so
	/// when boosts overlap, the earliest timer to finish restores the values.
	/// </summary>
	public void BusterStart() {
		Debug.Log ("Booster Start" + BUSTERPOWER);

		if (BUSTERPOWER > 0) {
			BUSTERPOWER--;
			tt1.text = string.Empty + BUSTERPOWER;
			RCCv3.engineTorque = 1500;
			RCCv3.maxspeed = 100;
			
			StartCoroutine(BusterOff());
			IsBooster = true;
			
		}
		// MB is enabled on every call, including when no charge is left.
		MB.enabled = true;

	}

	IEnumerator BusterOff() {
		yield return new WaitForSeconds(12f);
		RCCv3.engineTorque = 800;
		RCCv3.maxspeed = 40;
		IsBooster = false;
		MB.enabled = false;
	}

	IEnumerator BoosterNotUseOff() {
		yield return new WaitForSeconds(3f);
		tt2.enabled = false;
	}
	
	/// <summary>
	/// Clears the boost flag and MB at once, but sets torque to 1500 and max speed to 1000, unlike
	/// the 800 and 40 set by BusterOff.
	/// </summary>
	public void BusterOffChild() {
		RCCv3.engineTorque = 1500;
		RCCv3.maxspeed = 1000;
		IsBooster = false;
		MB.enabled = false;
	}
	
	/// <summary>
	/// After requesting the Splash scene, moves the AudioListener from this car to the SOUND
	/// object, if that object is found.
	/// </summary>
	public void Home() {
		buttonmethod();
		Application.LoadLevel("Splash");
		
		GameObject sou = GameObject.Find ("SOUND");
		
		if (sou) {
			Destroy (gameObject.GetComponent<AudioListener> ());
			sou.AddComponent<AudioListener> ();
		}
	}
	
	public void Restart() {
		buttonmethod();
		Application.LoadLevel("Play Area");
		
		
		GameObject sou = GameObject.Find ("SOUND");
		
		if (sou) {
			Destroy (gameObject.GetComponent<AudioListener> ());
			sou.AddComponent<AudioListener> ();
		}
		
		
	}
	
	/// <summary>
	/// Nudges the car by up to half a unit on X and Z and puts it back at the spawn height of -6.5;
	/// rotation is left unchanged.
	/// </summary>
	public void Reset() {
		buttonmethod();
		float XPOS = UnityEngine.Random.Range(-0.5F, 0.5F);
		float ZPOS = UnityEngine.Random.Range(-0.5F, 0.5F);
		
		transform.position = new Vector3(transform.position.x + XPOS, -6.5f, transform.position.z + ZPOS) ;
	}



	/// <summary>
	/// A building hit at 18 km/h or more costs 20 health, a hit from 5 up to 18 costs 10, and a
	/// slower hit costs nothing. Pedestrian hits freeze the car on X and Z and start the lost
	/// sequence through InCharAnim.
	/// </summary>
	void OnCollisionEnter(Collision other) {
	
		if (other.gameObject.tag == "Building") {
			if (speed >= 18)
				Health -= 20;
			else if (speed < 18 && speed >= 5)
				Health -= 10; 
			// When currentSpeed is zero or less, the impact also sets torque to 1500 and max speed
			// to 50 and turns MB off, which ends a boost's values early.
			if (currentSpeed <= 0) {
				RCCv3.engineTorque = 1500;
				RCCv3.maxspeed = 50;
				MB.enabled = false;
				

			}
			
			CarAccidentOnMethod();
			Instantiate (effect11 , Touch_Collide.transform.position , Touch_Collide.transform.rotation);
			Touch_Collide.SetActive (true);
		}

		else if (other.gameObject.tag == "ENEMY") {
			if (Health > 0.0f) {
				// Converts velocity to km/h as Update does, then scales it by 1.5: a hit at 20
				// km/h costs 30 health.
				Health -= (GetComponent<Rigidbody>().velocity.magnitude * 3.6f * 1.5f);
				CarAccidentOnMethod();
			}
			Instantiate (effect11 , Touch_Collide.transform.position , Touch_Collide.transform.rotation);
			Touch_Collide.SetActive (true);
		}
		
		else if (other.gameObject.tag == "Female") {
			rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			InCharAnim ();
			CarAccidentOnMethod();
			FemaleDeathMethod();
			Instantiate (effect11 , Touch_Collide.transform.position , Touch_Collide.transform.rotation);
			Touch_Collide.SetActive (true);
		}
		
		else if (other.gameObject.tag == "Male") {
			rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			InCharAnim ();
			CarAccidentOnMethod();
			MaleDeathMethod();
			Instantiate (effect11 , Touch_Collide.transform.position , Touch_Collide.transform.rotation);
			Touch_Collide.SetActive (true);
		}
		
		else if (other.gameObject.tag == "Enemy Car") {
			// Hitting an enemy car that is already rolled past 10 degrees completes the level at
			// once, while the round still runs.
			if (other.gameObject.transform.eulerAngles.z > 10.0f && roundRunning == true) {
				if (other.gameObject.transform.eulerAngles.z <= 350.0f) {
					
					LevelComplete();
				}
			}
			// Only impacts at 20 km/h or more count toward the four hits that win the round in
			// Update.
			if (speed >= 20)
				enemyCarHits++;
			CarAccidentOnMethod();
			Instantiate (effect11 , Touch_Collide.transform.position , Touch_Collide.transform.rotation);
			Touch_Collide.SetActive (true);
		}

		else if (other.gameObject.tag == "Light") {
				MetalTagMethod();
		}
		else if (other.gameObject.tag == "Box") {
				BoxTagMethod();
		}
	}
	
	/// <summary>
	/// Adds one per physics step of contact with an enemy car, but only when the saved level index
	/// is in the range for the chosen car. The ranges are 0 to 9 for car 0, 0 to 19 for car 1, 0 to
	/// 29 for car 2 and 0 to 39 for car 3, with any level for other car values. For example, car 1
	/// on level 25 never counts. The callback runs once for each touching collider, so two enemy
	/// cars in contact add two per step.
	/// </summary>
	void OnCollisionStay(Collision other){

		if (PlayerPrefs.GetInt ("Choose Car 1") == 0) { // For 0
			if (PlayerPrefs.GetInt ("Choose Level 1") == 0 || PlayerPrefs.GetInt ("Choose Level 1") == 1 || PlayerPrefs.GetInt ("Choose Level 1") == 2 || PlayerPrefs.GetInt ("Choose Level 1") == 3 || PlayerPrefs.GetInt ("Choose Level 1") == 4 || PlayerPrefs.GetInt ("Choose Level 1") == 5 || PlayerPrefs.GetInt ("Choose Level 1") == 6 || PlayerPrefs.GetInt ("Choose Level 1") == 7 || PlayerPrefs.GetInt ("Choose Level 1") == 8 || PlayerPrefs.GetInt ("Choose Level 1") == 9 ) {
				if (other.gameObject.tag == "Enemy Car") {
					enemyCarPushSteps++;
				}
			}
		}  else if (PlayerPrefs.GetInt ("Choose Car 1") == 1) { // For 1
			if (PlayerPrefs.GetInt ("Choose Level 1") == 0 || PlayerPrefs.GetInt ("Choose Level 1") == 1 || PlayerPrefs.GetInt ("Choose Level 1") == 2 || PlayerPrefs.GetInt ("Choose Level 1") == 3 || PlayerPrefs.GetInt ("Choose Level 1") == 4 || PlayerPrefs.GetInt ("Choose Level 1") == 5 || PlayerPrefs.GetInt ("Choose Level 1") == 6 || PlayerPrefs.GetInt ("Choose Level 1") == 7 || PlayerPrefs.GetInt ("Choose Level 1") == 8 || PlayerPrefs.GetInt ("Choose Level 1") == 9 || PlayerPrefs.GetInt ("Choose Level 1") == 10 || PlayerPrefs.GetInt ("Choose Level 1") == 11 || PlayerPrefs.GetInt ("Choose Level 1") == 12 || PlayerPrefs.GetInt ("Choose Level 1") == 13 || PlayerPrefs.GetInt ("Choose Level 1") == 14 || PlayerPrefs.GetInt ("Choose Level 1") == 15 || PlayerPrefs.GetInt ("Choose Level 1") == 16 || PlayerPrefs.GetInt ("Choose Level 1") == 17 || PlayerPrefs.GetInt ("Choose Level 1") == 18 || PlayerPrefs.GetInt ("Choose Level 1") == 19  ) {
				if (other.gameObject.tag == "Enemy Car") {
					enemyCarPushSteps++;
				}
			}
		} else if (PlayerPrefs.GetInt ("Choose Car 1") == 2) {  // For 2
			if (PlayerPrefs.GetInt ("Choose Level 1") == 0 || PlayerPrefs.GetInt ("Choose Level 1") == 1 || PlayerPrefs.GetInt ("Choose Level 1") == 2 || PlayerPrefs.GetInt ("Choose Level 1") == 3 || PlayerPrefs.GetInt ("Choose Level 1") == 4 || PlayerPrefs.GetInt ("Choose Level 1") == 5 || PlayerPrefs.GetInt ("Choose Level 1") == 6 || PlayerPrefs.GetInt ("Choose Level 1") == 7 || PlayerPrefs.GetInt ("Choose Level 1") == 8 || PlayerPrefs.GetInt ("Choose Level 1") == 9 || PlayerPrefs.GetInt ("Choose Level 1") == 10 || PlayerPrefs.GetInt ("Choose Level 1") == 11 || PlayerPrefs.GetInt ("Choose Level 1") == 12 || PlayerPrefs.GetInt ("Choose Level 1") == 13 || PlayerPrefs.GetInt ("Choose Level 1") == 14 || PlayerPrefs.GetInt ("Choose Level 1") == 15 || PlayerPrefs.GetInt ("Choose Level 1") == 16 || PlayerPrefs.GetInt ("Choose Level 1") == 17 || PlayerPrefs.GetInt ("Choose Level 1") == 18 || PlayerPrefs.GetInt ("Choose Level 1") == 19 || PlayerPrefs.GetInt ("Choose Level 1") == 20 || PlayerPrefs.GetInt ("Choose Level 1") == 21 || PlayerPrefs.GetInt ("Choose Level 1") == 22 || PlayerPrefs.GetInt ("Choose Level 1") == 23 || PlayerPrefs.GetInt ("Choose Level 1") == 24 || PlayerPrefs.GetInt ("Choose Level 1") == 25 || PlayerPrefs.GetInt ("Choose Level 1") == 26 || PlayerPrefs.GetInt ("Choose Level 1") == 27 || PlayerPrefs.GetInt ("Choose Level 1") == 28 || PlayerPrefs.GetInt ("Choose Level 1") == 29 ) {
				if (other.gameObject.tag == "Enemy Car") {
					enemyCarPushSteps++;
				}
			}
		} else if (PlayerPrefs.GetInt ("Choose Car 1") == 3) { // For 3
			if (PlayerPrefs.GetInt ("Choose Level 1") == 0 || PlayerPrefs.GetInt ("Choose Level 1") == 1 || PlayerPrefs.GetInt ("Choose Level 1") == 2 || PlayerPrefs.GetInt ("Choose Level 1") == 3 || PlayerPrefs.GetInt ("Choose Level 1") == 4 || PlayerPrefs.GetInt ("Choose Level 1") == 5 || PlayerPrefs.GetInt ("Choose Level 1") == 6 || PlayerPrefs.GetInt ("Choose Level 1") == 7 || PlayerPrefs.GetInt ("Choose Level 1") == 8 || PlayerPrefs.GetInt ("Choose Level 1") == 9 || PlayerPrefs.GetInt ("Choose Level 1") == 10 || PlayerPrefs.GetInt ("Choose Level 1") == 11 || PlayerPrefs.GetInt ("Choose Level 1") == 12 || PlayerPrefs.GetInt ("Choose Level 1") == 13 || PlayerPrefs.GetInt ("Choose Level 1") == 14 || PlayerPrefs.GetInt ("Choose Level 1") == 15 || PlayerPrefs.GetInt ("Choose Level 1") == 16 || PlayerPrefs.GetInt ("Choose Level 1") == 17 || PlayerPrefs.GetInt ("Choose Level 1") == 18 || PlayerPrefs.GetInt ("Choose Level 1") == 19 || PlayerPrefs.GetInt ("Choose Level 1") == 20 || PlayerPrefs.GetInt ("Choose Level 1") == 21 || PlayerPrefs.GetInt ("Choose Level 1") == 22 || PlayerPrefs.GetInt ("Choose Level 1") == 23 || PlayerPrefs.GetInt ("Choose Level 1") == 24 || PlayerPrefs.GetInt ("Choose Level 1") == 25 || PlayerPrefs.GetInt ("Choose Level 1") == 26 || PlayerPrefs.GetInt ("Choose Level 1") == 27 || PlayerPrefs.GetInt ("Choose Level 1") == 28 || PlayerPrefs.GetInt ("Choose Level 1") == 29 || PlayerPrefs.GetInt ("Choose Level 1") == 30 || PlayerPrefs.GetInt ("Choose Level 1") == 31 || PlayerPrefs.GetInt ("Choose Level 1") == 32 || PlayerPrefs.GetInt ("Choose Level 1") == 33 || PlayerPrefs.GetInt ("Choose Level 1") == 34 || PlayerPrefs.GetInt ("Choose Level 1") == 35 || PlayerPrefs.GetInt ("Choose Level 1") == 36 || PlayerPrefs.GetInt ("Choose Level 1") == 37 || PlayerPrefs.GetInt ("Choose Level 1") == 38 || PlayerPrefs.GetInt ("Choose Level 1") == 39 ) {
				if (other.gameObject.tag == "Enemy Car") {
					enemyCarPushSteps++;
				}
			}
		} else {
			if (other.gameObject.tag == "Enemy Car") {
				enemyCarPushSteps++;
			}
		}
	}
	//Game Crush Completes
	void GameCrush() {
		// The flag makes the crash sequence run only once, whichever path reaches it first.
		if (IsGameFinish == false) {
			IsGameFinish = true;
			levelComplete.enabled = false;
			Instantiate (effect, carBlast.transform.position, carBlast.transform.rotation);
			Instantiate(Resources.Load("TirePop"), carBlast.transform.position , Quaternion.identity);
			
			// Freezing X and Z stops the wreck from sliding, while Y stays free so it can still
			// settle.
			rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			
			mainCanvas.enabled = false;
			
			
			roundRunning = false;
			// Three seconds later the crash alert shows and the siren, area and engine sounds
			// stop. Two seconds after that, Show_I is called on the ADs object.
			StartCoroutine("crashalert");
		}
	}
	
	IEnumerator crashalert(){
		
		yield return new WaitForSeconds(3.0f);
		
		crashAlert.enabled = true;
		SirenStopMethod();
		PlayAreaSoundOff();
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().StopCarEngineSound();
		
		
		
		yield return new WaitForSeconds(2.0F);
		GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().Show_I ();
		
		roundRunning = false;
	}
	
	/// <summary>
	/// Shows the busted canvas, hides the main canvas, freezes the car, scores the stars and keeps
	/// the best star count for the level, then slows time and schedules the completion screen.
	/// </summary>
	public void LevelComplete(){
		
		
		int starValue = 0;
		
		busted.enabled = true;
		
		mainCanvas.enabled = false;

		rb.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
		
		// Stars come from remaining seconds: up to 15 gives 1 star, including zero or less, above
		// 15 up to 80 gives 2, and anything else gives 3.
		if (TotalTime <= 15){
			PlayerPrefs.SetInt("Star_Count" , 1);
			Star[0].enabled = true;
			Star[1].enabled = false;
			Star[2].enabled = false;
			starValue = 1;
		}
		else if (TotalTime > 10 && TotalTime <= 80){
			PlayerPrefs.SetInt("Star_Count" , 2);
			Star[0].enabled = false;
			Star[1].enabled = true;
			Star[2].enabled = false;
			starValue = 2;
		}
		else {
			PlayerPrefs.SetInt("Star_Count" , 3);
			Star[0].enabled = false;
			Star[1].enabled = false;
			Star[2].enabled = true;
			starValue = 3;
		}
		
		
		
		
		// The key uses the saved level index, so level 4 gives "Level_4_Star". A missing key reads
		// as 0, so any first win is saved.
		string starKey = "Level_" + PlayerPrefs.GetInt ("Choose Level 1") + "_Star";
		int savedStars = PlayerPrefs.GetInt (starKey);
		
		if (starValue > savedStars) {
			PlayerPrefs.SetInt(starKey , starValue);
		}
		
		// At a time scale of 0.25, the one-second wait in LevelCompleteCanvas takes four real
		// seconds.
		Time.timeScale = 0.25F;
		roundRunning = false;
		StartCoroutine("LevelCompleteCanvas");
	}
	
	IEnumerator LevelCompleteCanvas(){
		yield return new WaitForSeconds(1.0f);
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().StopCarEngineSound();
		
		// CLEAR_LEVEL holds the highest cleared level index plus one. Finishing level 2 raises it
		// to 3 unless it is already higher.
		if (PlayerPrefs.GetInt ("Choose Level 1") + 1 > PlayerPrefs.GetInt ("CLEAR_LEVEL")) {
			PlayerPrefs.SetInt ("CLEAR_LEVEL" , (PlayerPrefs.GetInt("Choose Level 1")) +1);
		}
		
		// The reward grows with the level: index 2 pays (2 + 1) × 500 = 1500, which is added to
		// the saved REWARD total.
		int REWARD = (PlayerPrefs.GetInt ("Choose Level 1") + 1) * 500;
		RewardTXT.text = string.Empty + REWARD;
		PlayerPrefs.SetInt("REWARD", PlayerPrefs.GetInt("REWARD")+ REWARD);
		levelComplete.enabled = true;
		SirenStopMethod();
		PlayAreaSoundOff();
		
		yield return new WaitForSeconds(2.0F);
		GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().Show_I ();
		
		roundRunning = false;
	}
	
	//Complete Canvas
	public void CompleteNext() {
		// Advances the saved level by one, up to 49, so finishing level 49 replays 49. The time
		// scale goes back to 1 after the slow-motion finish.
		int level = PlayerPrefs.GetInt ("Choose Level 1");
		
		if (level < 49) {
			PlayerPrefs.SetInt("Choose Level 1", PlayerPrefs.GetInt("Choose Level 1") + 1);
		}
		
		Application.LoadLevel("Play Area");
		Time.timeScale = 1.0F;
	}
	
	public void CompleteTryAgain() {
		buttonmethod();
		Application.LoadLevel("Play Area");
	}
	
	//Lost Canvas
	public void InCharAnim() {
		CharAnim = true;
		Bk.enabled = true;
		roundRunning = false;
		StartCoroutine("CharAnimStop");
	}
	
	IEnumerator CharAnimStop() {
		yield return new WaitForSeconds(2f);
		CharAnim = false;
		gameOver.enabled = true;
		SirenStopMethod();
		PlayAreaSoundOff();
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().StopCarEngineSound();
		
		yield return new WaitForSeconds(2.0F);
		GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().Show_I ();
		
		roundRunning = false;
	}
	
	public void FailTryagain() {
		buttonmethod();
		Application.LoadLevel("Play Area");
		
	}
	
	public void FailNext() {
		buttonmethod();
		Application.LoadLevel("Play Area");
	}
	
	public void FailBack() {
		buttonmethod();
		gameOver.enabled = false;
		mainCanvas.enabled = true;
		levelComplete.enabled = false;
		// Clearing the constraints undoes the X/Z freeze from a pedestrian hit or crash.
		// roundRunning stays false, so the timer and checks do not resume.
		rb.constraints = RigidbodyConstraints.None;
		
	}
	
	//Pause Menu
	public void Pause() {
		// A time scale of 0 stops physics and every coroutine waiting on WaitForSeconds, including
		// the boost and end-state timers, until Play sets it back to 1.
		buttonmethod();
		SirenStopMethod();
		PlayAreaSoundOff();
		
		pause.enabled = true;
		Time.timeScale = 0.0F;
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().StopCarEngineSound();
		
	}
	
	public void Play() {
		// Restarts the siren only if the saved SirenActive is 1, so a siren turned off before
		// pausing stays off.
		if (PlayerPrefs.GetInt ("SirenActive") == 1) {
			GameObject.Find("SOUND").GetComponent<SoundManager>().PoliceSirenStart();
		} else if (PlayerPrefs.GetInt ("SirenActive") == 0) {
			SirenStopMethod();
		}
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().StartCarEngineSound();
		
		
		pause.enabled = false;
		PlayAreaSoundOn();
		Time.timeScale = 1.0F;
	}
	
	public void SirenOff() {
		// Saving 0 tells Play to keep the siren silent after a pause; the icons swap and every
		// object in white is turned off.
		PlayerPrefs.SetInt ("SirenActive" , 0);
		sirenOn.enabled = false;
		sirenOff.enabled = true;
		SirenStopMethod();
		
		foreach (GameObject lights in white) {
			lights.SetActive(false);
		}
	}
	
	public void SirenOn() {
		// Saving 1 tells Play to restart the siren after a pause; the icons swap and every object
		// in white is turned on.
		PlayerPrefs.SetInt ("SirenActive" , 1);
		sirenOn.enabled = true;
		sirenOff.enabled = false;
		
		GameObject.Find("SOUND").GetComponent<SoundManager>().PoliceSirenStart();
		
		foreach (GameObject lights in white) {
			Debug.Log (lights);
			lights.SetActive(true);
		}
	}
}
