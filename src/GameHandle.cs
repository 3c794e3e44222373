/*
 * Sets up a level scene from two saved choices. CarManage keeps only the player car whose index
 * matches "Choose Car 1", and ChooseTheftCar shows one of five theft cars picked from the level
 * index in "Choose Level 1". Start hides all five theft cars first, then lets ChooseTheftCar turn
 * exactly one back on.
 */
using UnityEngine;

public class GameHandle : MonoBehaviour
{
	/// <summary>
	/// Player car objects; only the one at the saved car index stays active.
	/// </summary>
	public GameObject[] CARS;
	/// <summary>
	/// Needs at least five entries, because Start and ChooseTheftCar address indices 0–4 directly.
	/// </summary>
	public GameObject[] TheftCar;

	private void Start()
	{
		this.CarManage();
		this.TheftCar[0].SetActive(false);
		this.TheftCar[1].SetActive(false);
		this.TheftCar[2].SetActive(false);
		this.TheftCar[3].SetActive(false);
		this.TheftCar[4].SetActive(false);
		this.ChooseTheftCar();
	}

	private void Update()
	{
	}

	private void CarManage()
	{
		// A missing key reads as 0, which keeps the first car. An index outside the array matches
		// no slot, so every car is deactivated.
		int chosenCar = PlayerPrefs.GetInt("Choose Car 1");
		for (int i = 0; i < this.CARS.Length; i++)
		{
			if (chosenCar != i)
			{
				// Only deactivates; the chosen car keeps whatever active state it already had in
				// the scene.
				this.CARS[i].SetActive(false);
			}
		}
	}

	/// <summary>
	/// Maps the saved zero-based level index to a theft car in bands of ten: 0–9 activates
	/// TheftCar[0], 10–19 activates [1], 20–29 activates [2] and 30–39 activates [3]. Every other
	/// value, including 40–49 and negatives, activates [4]. Example: Level_25 stores 24, which
	/// falls in the third band and activates TheftCar[2].
	/// </summary>
	public void ChooseTheftCar()
	{
		if (PlayerPrefs.GetInt("Choose Level 1") == 0 || PlayerPrefs.GetInt("Choose Level 1") == 1 || PlayerPrefs.GetInt("Choose Level 1") == 2 || PlayerPrefs.GetInt("Choose Level 1") == 3 || PlayerPrefs.GetInt("Choose Level 1") == 4 || PlayerPrefs.GetInt("Choose Level 1") == 5 || PlayerPrefs.GetInt("Choose Level 1") == 6 || PlayerPrefs.GetInt("Choose Level 1") == 7 || PlayerPrefs.GetInt("Choose Level 1") == 8 || PlayerPrefs.GetInt("Choose Level 1") == 9)
		{
			this.TheftCar[0].SetActive(true);
			this.TheftCar[1].SetActive(false);
			this.TheftCar[2].SetActive(false);
			this.TheftCar[3].SetActive(false);
			this.TheftCar[4].SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Choose Level 1") == 10 || PlayerPrefs.GetInt("Choose Level 1") == 11 || PlayerPrefs.GetInt("Choose Level 1") == 12 || PlayerPrefs.GetInt("Choose Level 1") == 13 || PlayerPrefs.GetInt("Choose Level 1") == 14 || PlayerPrefs.GetInt("Choose Level 1") == 15 || PlayerPrefs.GetInt("Choose Level 1") == 16 || PlayerPrefs.GetInt("Choose Level 1") == 17 || PlayerPrefs.GetInt("Choose Level 1") == 18 || PlayerPrefs.GetInt("Choose Level 1") == 19)
		{
			this.TheftCar[0].SetActive(false);
			this.TheftCar[1].SetActive(true);
			this.TheftCar[2].SetActive(false);
			this.TheftCar[3].SetActive(false);
			this.TheftCar[4].SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Choose Level 1") == 20 || PlayerPrefs.GetInt("Choose Level 1") == 21 || PlayerPrefs.GetInt("Choose Level 1") == 22 || PlayerPrefs.GetInt("Choose Level 1") == 23 || PlayerPrefs.GetInt("Choose Level 1") == 24 || PlayerPrefs.GetInt("Choose Level 1") == 25 || PlayerPrefs.GetInt("Choose Level 1") == 26 || PlayerPrefs.GetInt("Choose Level 1") == 27 || PlayerPrefs.GetInt("Choose Level 1") == 28 || PlayerPrefs.GetInt("Choose Level 1") == 29)
		{
			this.TheftCar[0].SetActive(false);
			this.TheftCar[1].SetActive(false);
			this.TheftCar[2].SetActive(true);
			this.TheftCar[3].SetActive(false);
			this.TheftCar[4].SetActive(false);
		}
		else if (PlayerPrefs.GetInt("Choose Level 1") == 30 || PlayerPrefs.GetInt("Choose Level 1") == 31 || PlayerPrefs.GetInt("Choose Level 1") == 32 || PlayerPrefs.GetInt("Choose Level 1") == 33 || PlayerPrefs.GetInt("Choose Level 1") == 34 || PlayerPrefs.GetInt("Choose Level 1") == 35 || PlayerPrefs.GetInt("Choose Level 1") == 36 || PlayerPrefs.GetInt("Choose Level 1") == 37 || PlayerPrefs.GetInt("Choose Level 1") == 38 || PlayerPrefs.GetInt("Choose Level 1") == 39)
		{
			this.TheftCar[0].SetActive(false);
			this.TheftCar[1].SetActive(false);
			this.TheftCar[2].SetActive(false);
			this.TheftCar[3].SetActive(true);
			this.TheftCar[4].SetActive(false);
		}
		else
		{
			this.TheftCar[0].SetActive(false);
			this.TheftCar[1].SetActive(false);
			this.TheftCar[2].SetActive(false);
			this.TheftCar[3].SetActive(false);
			this.TheftCar[4].SetActive(true);
		}
	}
}
