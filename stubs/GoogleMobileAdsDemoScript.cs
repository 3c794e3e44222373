// Stand-in for the mobile ad service's script on the "ADs" object: it shows no ads, it prints what
// an ad would show, and the two links open a store address. Like SOUND, one is kept across scenes.
using System;
using UnityEngine;

public class GoogleMobileAdsDemoScript : MonoBehaviour
{
	static GoogleMobileAdsDemoScript kept;
	public bool banner;

	void Awake()
	{
		if (kept && kept != this)
		{
			Destroy(gameObject);
			return;
		}
		kept = this;
		DontDestroyOnLoad(gameObject);
	}

	public void ShowBannerAds()
	{
		banner = true;
		Console.WriteLine("Ad: banner shown");
	}

	public void HideBannerAds()
	{
		banner = false;
		Console.WriteLine("Ad: banner hidden");
	}

	public void Show_I() => Console.WriteLine("Ad: interstitial shown");
	public void RateUsLink() => Application.OpenURL("https://play.google.com/store/apps/details");
	public void MoreGamesLink() => Application.OpenURL("https://play.google.com/store/apps/developer");
}
