using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour {

	public static AdManager instence;
	bool isInitial;

	void Awake ()
	{
		// Only the first instance becomes the shared one, and it is kept across scene loads.
		if(instence==null)
		{
			instence=this;
			DontDestroyOnLoad(gameObject);
		}
	}

	// Every scene calls this in Start; the ad networks are prepared only once.
	public void InitialAds()
	{
		if(!isInitial)
		{
			isInitial=true;
			Chartboost.Start();
			Advertisement.Initialize();
		}
	}

	public void ShowInterstitial()
	{
		Chartboost.ShowInterstitial();
	}

	public void ShowUnityAd()
	{
		Advertisement.Show();
	}

	public void ShowChartBoost()
	{
		Chartboost.ShowMoreApps();
	}
}
