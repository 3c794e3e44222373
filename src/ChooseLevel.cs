/*
 * Drives the level-select screen: on start it resets the saved level choice, locks or unlocks
 * level buttons from the saved clear count, shows each level's saved star texture and asks the ads
 * object for a banner. Next and Previous step a five-page panel through its animations, with
 * crtPage tracking which page is showing. Each Level_N handler plays the click sound, stores the
 * zero-based level index N−1 under "Choose Level 1" and loads the "Loading" scene. Scene lookups
 * are by object name, so objects called "SOUND" and "ADs" must exist.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChooseLevel : MonoBehaviour
{
	/// <summary>
	/// Buttons indexed like the levels; LockLevel sets interactable on indices 0–48.
	/// </summary>
	public Button[] LevelBT;
	/// <summary>
	/// Padlock overlays paired by index with LevelBT, enabled when the matching button is locked.
	/// </summary>
	public RawImage[] LevelLockImg;
	/// <summary>
	/// One star display per level, indices 0–49, filled by SetStar.
	/// </summary>
	public RawImage[] StarImg;
	/// <summary>
	/// Indexed directly by a level's stored star count, so it needs an entry for every count a
	/// level can save.
	/// </summary>
	public Texture[] StarSetTexture;
	/// <summary>
	/// Panel whose Animation component holds the page-turn clips played by Next and Previous.
	/// </summary>
	public GameObject panel1;
	public RawImage[] AllLevel;
	private int crtPage = 1;

	private void Start()
	{
		// Resets the selection that GameHandle later reads to index 0, the first level, before any
		// level button is pressed.
		PlayerPrefs.SetInt("Choose Level 1", 0);
		// crtPage is the page of ten levels on screen, from 1 (levels 1–10) to 5 (levels 41–50).
		// It must start at 1 to match the panel's initial position.
		this.crtPage = 1;
		this.LockLevel();
		this.SetStar();
		GameObject.Find("ADs").GetComponent<GoogleMobileAdsDemoScript>().ShowBannerAds();
	}

	private void Update()
	{
	}

	/// <summary>
	/// Reads star counts from keys Level_0_Star through Level_49_Star. A missing key reads as 0, so
	/// an unplayed level shows StarSetTexture[0]. Example: Level_4_Star = 2 sets StarImg[4] to
	/// StarSetTexture[2].
	/// </summary>
	private void SetStar()
	{
		for (int i = 0; i < 50; i++)
		{
			string key = "Level_" + i + "_Star";
			int stars = PlayerPrefs.GetInt(key);
			this.StarImg[i].texture = this.StarSetTexture[stars];
		}
	}

	/// <summary>
	/// Plays the click sound, then returns to the Choose Car scene.
	/// </summary>
	public void Back()
	{
		this.buttonmethod();
		Application.LoadLevel("Choose Car");
	}

	/// <summary>
	/// Unlocks the first CLEAR_LEVEL button slots and locks the rest. Example: CLEAR_LEVEL = 3
	/// makes indices 0–2 clickable with padlocks hidden, and indices 3–48 disabled with padlocks
	/// shown.
	/// </summary>
	private void LockLevel()
	{
		int clearedLevels = PlayerPrefs.GetInt("CLEAR_LEVEL");
		// A missing or zero count takes the else branch, which locks every slot in its loop, the
		// same result the first loop would give for 0.
		if (clearedLevels > 0)
		{
			for (int i = 0; i < 49; i++)
			{
				if (i < clearedLevels)
				{
					this.LevelBT[i].interactable = true;
					this.LevelLockImg[i].enabled = false;
				}
				else
				{
					this.LevelBT[i].interactable = false;
					this.LevelLockImg[i].enabled = true;
				}
			}
		}
		else
		{
			for (int j = 0; j < 49; j++)
			{
				this.LevelBT[j].interactable = false;
				this.LevelLockImg[j].enabled = true;
			}
		}
	}

	/// <summary>
	/// Shared click feedback for every button handler; it looks up the object named SOUND on each
	/// call and plays its button sound through SoundManager.
	/// </summary>
	public void buttonmethod()
	{
		GameObject.Find("SOUND").GetComponent<SoundManager>().buttonplay();
	}

	/// <summary>
	/// Advances one page, playing the clip named for the page being left. Example: on page 2 it
	/// plays 11_20_Next and moves to page 3. On page 5 no branch matches, so only the click sound
	/// plays and crtPage stays at 5.
	/// </summary>
	public void Next()
	{
		this.buttonmethod();
		if (this.crtPage == 1)
		{
			this.panel1.GetComponent<Animation>().Play("1_10_Next");
			this.crtPage = 2;
		}
		else if (this.crtPage == 2)
		{
			this.panel1.GetComponent<Animation>().Play("11_20_Next");
			this.crtPage = 3;
		}
		else if (this.crtPage == 3)
		{
			this.panel1.GetComponent<Animation>().Play("21_30_Next");
			this.crtPage = 4;
		}
		else if (this.crtPage == 4)
		{
			this.panel1.GetComponent<Animation>().Play("31_40_Next");
			this.crtPage = 5;
		}
	}

	/// <summary>
	/// Mirror of Next: plays the clip named for the page being left and steps back one page. On
	/// page 1 no branch matches, so the call only plays the click sound.
	/// </summary>
	public void Previous()
	{
		this.buttonmethod();
		if (this.crtPage == 2)
		{
			this.panel1.GetComponent<Animation>().Play("11_20_Prev");
			this.crtPage = 1;
		}
		else if (this.crtPage == 3)
		{
			this.panel1.GetComponent<Animation>().Play("21_30_Prev");
			this.crtPage = 2;
		}
		else if (this.crtPage == 4)
		{
			this.panel1.GetComponent<Animation>().Play("31_40_Prev");
			this.crtPage = 3;
		}
		else if (this.crtPage == 5)
		{
			this.panel1.GetComponent<Animation>().Play("41_50_Prev");
			this.crtPage = 4;
		}
	}

	/// <summary>
	/// Every Level_N handler follows this pattern and stores N−1. GameHandle.ChooseTheftCar groups
	/// that value in bands of ten to pick the target car.
	/// </summary>
	public void Level_1()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 0);
		Application.LoadLevel("Loading");
	}

	public void Level_2()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 1);
		Application.LoadLevel("Loading");
	}

	public void Level_3()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 2);
		Application.LoadLevel("Loading");
	}

	public void Level_4()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 3);
		Application.LoadLevel("Loading");
	}

	public void Level_5()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 4);
		Application.LoadLevel("Loading");
	}

	public void Level_6()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 5);
		Application.LoadLevel("Loading");
	}

	public void Level_7()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 6);
		Debug.Log("Level 7");
		Application.LoadLevel("Loading");
	}

	public void Level_8()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 7);
		Application.LoadLevel("Loading");
	}

	public void Level_9()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 8);
		Application.LoadLevel("Loading");
	}

	public void Level_10()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 9);
		Application.LoadLevel("Loading");
	}

	public void Level_11()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 10);
		Application.LoadLevel("Loading");
	}

	public void Level_12()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 11);
		Application.LoadLevel("Loading");
	}

	public void Level_13()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 12);
		Application.LoadLevel("Loading");
	}

	public void Level_14()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 13);
		Application.LoadLevel("Loading");
	}

	public void Level_15()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 14);
		Application.LoadLevel("Loading");
	}

	public void Level_16()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 15);
		Application.LoadLevel("Loading");
	}

	public void Level_17()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 16);
		Application.LoadLevel("Loading");
	}

	public void Level_18()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 17);
		Application.LoadLevel("Loading");
	}

	public void Level_19()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 18);
		Application.LoadLevel("Loading");
	}

	public void Level_20()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 19);
		Application.LoadLevel("Loading");
	}

	public void Level_21()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 20);
		Application.LoadLevel("Loading");
	}

	public void Level_22()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 21);
		Application.LoadLevel("Loading");
	}

	public void Level_23()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 22);
		Application.LoadLevel("Loading");
	}

	public void Level_24()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 23);
		Application.LoadLevel("Loading");
	}

	public void Level_25()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 24);
		Application.LoadLevel("Loading");
	}

	public void Level_26()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 25);
		Application.LoadLevel("Loading");
	}

	public void Level_27()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 26);
		Application.LoadLevel("Loading");
	}

	public void Level_28()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 27);
		Application.LoadLevel("Loading");
	}

	public void Level_29()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 28);
		Application.LoadLevel("Loading");
	}

	public void Level_30()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 29);
		Application.LoadLevel("Loading");
	}

	public void Level_31()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 30);
		Application.LoadLevel("Loading");
	}

	public void Level_32()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 31);
		Application.LoadLevel("Loading");
	}

	public void Level_33()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 32);
		Application.LoadLevel("Loading");
	}

	public void Level_34()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 33);
		Application.LoadLevel("Loading");
	}

	public void Level_35()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 34);
		Application.LoadLevel("Loading");
	}

	public void Level_36()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 35);
		Application.LoadLevel("Loading");
	}

	public void Level_37()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 36);
		Application.LoadLevel("Loading");
	}

	public void Level_38()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 37);
		Application.LoadLevel("Loading");
	}

	public void Level_39()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 38);
		Application.LoadLevel("Loading");
	}

	public void Level_40()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 39);
		Application.LoadLevel("Loading");
	}

	public void Level_41()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 40);
		Application.LoadLevel("Loading");
	}

	public void Level_42()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 41);
		Application.LoadLevel("Loading");
	}

	public void Level_43()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 42);
		Application.LoadLevel("Loading");
	}

	public void Level_44()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 43);
		Application.LoadLevel("Loading");
	}

	public void Level_45()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 44);
		Application.LoadLevel("Loading");
	}

	public void Level_46()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 45);
		Application.LoadLevel("Loading");
	}

	public void Level_47()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 46);
		Application.LoadLevel("Loading");
	}

	public void Level_48()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 47);
		Application.LoadLevel("Loading");
	}

	public void Level_49()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 48);
		Application.LoadLevel("Loading");
	}

	/// <summary>
	/// Last level, stored as 49. GameHandle sends every value from 40 upward to TheftCar[4].
	/// </summary>
	public void Level_50()
	{
		this.buttonmethod();
		PlayerPrefs.SetInt("Choose Level 1", 49);
		Application.LoadLevel("Loading");
	}
}
