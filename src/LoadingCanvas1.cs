/*
 * Loads the "Play Area" scene in the background and holds its activation until a timed counter,
 * shown as an image fill and a percentage, reaches 100.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LoadingCanvas1 : MonoBehaviour
{
	public Image LevelSCR;
	private AsyncOperation ASY;
	private float COUNTER;
	public Text countertxt;
	void Start ()
	{
		Time.timeScale = 1;
		GameObject.Find ("ADs").GetComponent<GoogleMobileAdsDemoScript> ().HideBannerAds();

		ASY = Application.LoadLevelAsync ("Play Area");
		ASY.allowSceneActivation = false;
		StartCoroutine ("StartCounter");
	
	}
	IEnumerator StartCounter ()
	{
		while (true) {
			// One step every 0.1 seconds, so the bar fills in about ten seconds whatever the real
			// load progress is.
			yield return new WaitForSeconds (0.1f);
			COUNTER ++;
			LevelSCR.fillAmount = COUNTER / 100;
			countertxt.text = "" + COUNTER + "%";
			if (COUNTER >= 100) {
				StopCoroutine ("StartCounter");
				ASY.allowSceneActivation = true;
			}
	
		}
	}

}
