/*
 * Stores the picked mode under the Mod key that later scenes read, then loads the next scene; back
 * shows an ad first.
 */
using UnityEngine;

public class ModSelection : MonoBehaviour {

	public string NextSceen, BackSceen;
	
	void Start()
	{
		AdManager.instence.InitialAds();
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	public void ModBtn(int Mod)
	{
		PlayerPrefs.SetInt("Mod",Mod);
		Application.LoadLevel(NextSceen);
	}

	public void BackBtn()
	{
		AdManager.instence.ShowUnityAd();
		Application.LoadLevel(BackSceen);
	}
}
