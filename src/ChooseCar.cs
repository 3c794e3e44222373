/*
 * Drives a car-selection screen that shows one of five car objects at a time and saves the chosen
 * index (0–4) under "Choose Car 1" in PlayerPrefs. The left and right arrows wrap around at both
 * ends. Every frame it shows the coin balance from "REWARD" and shows or hides the lock, bar and
 * price depending on the current car's "BUY_CAR_n" key. BuyClick spends coins to unlock a car, and
 * NEXT moves on only for car 1 or a bought car. crtCar and the active entry of changeCar must stay
 * in step, because the arrows read the active flags while locking and buying read crtCar.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class ChooseCar : MonoBehaviour {
	/// <summary>
	/// Needs at least five entries, and index i holds car number i+1.
	/// </summary>
	public GameObject[] changeCar;
	public Button Next;
	
	public Text CoinTXT;
	
	public RawImage Bar;
	public RawImage Lock;
	public Text Car_Price_Txt;
	
	/// <summary>
	/// Car number from 1 to 5, one more than its changeCar index and than the value saved under
	/// "Choose Car 1"; for example, crtCar 3 is saved as 2.
	/// </summary>
	int crtCar=1;
	
	/// <summary>
	/// Prices in coins. Car 1 has no price and no lock branch, so it is always usable.
	/// </summary>
	int Car_2_Price=1000;
	int Car_3_Price=3000;
	int Car_4_Price=6000;
	int Car_5_Price=10000;

	void Start () 
	{
		// Resets the saved choice to the first car each time the screen opens, matching crtCar's
		// starting value of 1.
		PlayerPrefs.SetInt("Choose Car 1",0);
		changeCar[0].SetActive(true);
		changeCar[1].SetActive(false);
		changeCar[2].SetActive(false);
		changeCar[3].SetActive(false);
		changeCar[4].SetActive(false);
		
		Bar.enabled = false;
	
		// GameObject.Find returns null if no object is named ADs, and the next line then throws.
		GameObject.Find ("ADs").GetComponent<GoogleMobileAdsDemoScript>().ShowBannerAds();	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Refreshing every frame lets a purchase made in BuyClick appear on the next frame without
		// any explicit update.
		CoinTXT.text = "$ " + PlayerPrefs.GetInt("REWARD");

		LockCheckByMe();
		
		
	}

	/// <summary>
	/// Waits 0.1 s, then stops the splash sound when "PlayArea_Sound" is 0 and plays it for any
	/// other value.
	/// </summary>
	IEnumerator SoundCheck()
	{
		yield return new WaitForSeconds(0.1f);
		if(PlayerPrefs.GetInt("PlayArea_Sound")==0)
		{
			GameObject.Find ("SOUND").GetComponent<SoundManager>().SplashAreaStop();
		}

		else
		{
			GameObject.Find ("SOUND").GetComponent<SoundManager>().SplashAreaPlay();
		}
	}
	/// <summary>
	/// A car counts as bought when its BUY_CAR_n value is nonzero. Unset keys read as 0, so cars
	/// 2–5 start locked. For example, crtCar 4 with BUY_CAR_4 unset shows the lock, the bar and
	/// "6000".
	/// </summary>
	void LockCheckByMe()
	{
		if(crtCar==1)
		{
			Lock.enabled=false;
			Car_Price_Txt.enabled = false;
			Bar.enabled = false;
		}

		else if(crtCar==2)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_2")==0)  //Locked
			{
				Lock.enabled=true;
				Bar.enabled = true;
				Car_Price_Txt.enabled = true;
				Car_Price_Txt.text = "" + Car_2_Price;
			}
			
			else
			{
				Lock.enabled=false;
				Bar.enabled = false;
				Car_Price_Txt.enabled = false;
			}												
		}

		else if(crtCar==3)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_3")==0)  //Locked
			{
				Lock.enabled=true;
				Bar.enabled = true;
				Car_Price_Txt.enabled = true;
				Car_Price_Txt.text = "" + Car_3_Price;
			}
			
			else
			{
				Lock.enabled=false;
				Bar.enabled = false;
				Car_Price_Txt.enabled = false;
				
			}												
		}

		else if(crtCar==4)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_4")==0)  //Locked
			{
				Lock.enabled=true;
				Bar.enabled = true;
				Car_Price_Txt.enabled = true;
				Car_Price_Txt.text = "" + Car_4_Price;
			}
			
			else
			{
				Lock.enabled=false;
				Bar.enabled = false;
				Car_Price_Txt.enabled = false;
				
			}												
		}

		else if(crtCar==5)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_5")==0)  //Locked
			{
				Lock.enabled=true;
				Bar.enabled = true;
				Car_Price_Txt.enabled = true;
				Car_Price_Txt.text = "" + Car_5_Price;
			}
			
			else
			{
				Lock.enabled=false;
				Bar.enabled = false;
				Car_Price_Txt.enabled = false;
				
			}												
		}
	
	}
	
	public void buttonmethod()
	{
		GameObject.Find ("SOUND").GetComponent<SoundManager>().buttonplay();
	}
	
	public void Rightarrow()
	{
		buttonmethod();
		// Checks the active flags from index 0 upward and activates the next one, so the last car
		// wraps to the first. For example, if index 2 is active, index 3 becomes active, 3 is
		// stored and crtCar becomes 4.
		if(changeCar[0].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",1);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(true);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(false);
			crtCar=2;
		}
		
		else if(changeCar[1].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",2);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(true);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(false);
			crtCar=3;
		}

		else if(changeCar[2].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",3);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(true);
			changeCar[4].SetActive(false);
			crtCar=4;
		}

		else if(changeCar[3].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",4);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(true);
			crtCar=5;
		}

		else if(changeCar[4].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",0);
			
			changeCar[0].SetActive(true);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(false);
			crtCar=1;
		}
	}
	
	public void Leftarrow()
	{
		buttonmethod();
		// Mirrors Rightarrow by checking from the last index downward, so the first car wraps to
		// the last (stores 4, crtCar 5).
		if(changeCar[4].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",3);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(true);
			changeCar[4].SetActive(false);
			crtCar=4;
		}
		
		else if(changeCar[3].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",2);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(true);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(false);
			crtCar=3;
		}

		else if(changeCar[2].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",1);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(true);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(false);
			crtCar=2;
		}

		else if(changeCar[1].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",0);
			
			changeCar[0].SetActive(true);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(false);
			crtCar=1;
		}								

		else if(changeCar[0].active)
		{
			PlayerPrefs.SetInt("Choose Car 1",4);
			
			changeCar[0].SetActive(false);
			changeCar[1].SetActive(false);
			changeCar[2].SetActive(false);
			changeCar[3].SetActive(false);
			changeCar[4].SetActive(true);
			crtCar=5;
		}
	}
	
	/// <summary>
	/// Buys only when the car is still locked and REWARD covers the price; otherwise nothing
	/// happens. For example, a balance of 2500 buys car 2 and leaves 1500, but car 3 at 3000 is
	/// refused. The 100 it stores only needs to be nonzero for LockCheckByMe and NEXT.
	/// </summary>
	public void BuyClick()
	{
		if(crtCar==2)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_2")==0 && PlayerPrefs.GetInt("REWARD")>=Car_2_Price)
			{
				PlayerPrefs.SetInt("REWARD",PlayerPrefs.GetInt("REWARD")-Car_2_Price);
				PlayerPrefs.SetInt("BUY_CAR_2",100);
			}							
		}

		else if(crtCar==3)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_3")==0 && PlayerPrefs.GetInt("REWARD")>=Car_3_Price)
			{
				PlayerPrefs.SetInt("REWARD",PlayerPrefs.GetInt("REWARD")-Car_3_Price);
				PlayerPrefs.SetInt("BUY_CAR_3",100);
			}									
		}

		else if(crtCar==4)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_4")==0 && PlayerPrefs.GetInt("REWARD")>=Car_4_Price)
			{
				PlayerPrefs.SetInt("REWARD",PlayerPrefs.GetInt("REWARD")-Car_4_Price);
				PlayerPrefs.SetInt("BUY_CAR_4",100);
			}									
		}

		else if(crtCar==5)
		{
			if(PlayerPrefs.GetInt("BUY_CAR_5")==0 && PlayerPrefs.GetInt("REWARD")>=Car_5_Price)
			{
				PlayerPrefs.SetInt("REWARD",PlayerPrefs.GetInt("REWARD")-Car_5_Price);
				PlayerPrefs.SetInt("BUY_CAR_5",100);
			}									
		}
	}

	public void Back()
	{
		buttonmethod();
		// Needs an object named "ADs" just as Start does, and runs before the "Splash" scene
		// loads.
		GameObject.Find ("ADs").GetComponent<GoogleMobileAdsDemoScript>().Show_I();		
		Application.LoadLevel("Splash");
	}
	
	/// <summary>
	/// The click sound plays even when the car is locked; in that case the method returns and the
	/// screen stays as it is.
	/// </summary>
	public void NEXT()
	{
		buttonmethod();
	   
		if(crtCar==2 && PlayerPrefs.GetInt("BUY_CAR_2")==0)  //Locked
		{
			return;
		}

		if(crtCar==3 && PlayerPrefs.GetInt("BUY_CAR_3")==0)  //Locked
		{
			return;
		}

		if(crtCar==4 && PlayerPrefs.GetInt("BUY_CAR_4")==0)  //Locked
		{
			return;
		}

		if(crtCar==5 && PlayerPrefs.GetInt("BUY_CAR_5")==0)  //Locked
		{
			return;
		}

		// Reached only for car 1 or a bought car.
		Application.LoadLevel("Choose Level");
	}
}
