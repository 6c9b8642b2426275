/*
 * Sets up the level select screen for the mode saved under Mod. It shows that mode's panel, locks
 * all of its level buttons, then unlocks those from 0 up to the mode's saved LevelN progress.
 * Picking a level stores it as CLevel for the gameplay scene, and back returns to the previous
 * scene.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class LevelSelection : MonoBehaviour {

	public string NextSceenName;
	public string BackSceenName;
	public GameObject Mod1,Mod2,Mod3;
	public GameObject Loading;
	public List<Button> Mod1TotalLevels =new List<Button>();
	public List<Image> Mod1TotalLevelsLock =new List<Image>();
	public List<Button> Mod2TotalLevels =new List<Button>();
	public List<Image> Mod2TotalLevelsLock =new List<Image>();
	public List<Button> Mod3TotalLevels =new List<Button>();
	public List<Image> Mod3TotalLevelsLock =new List<Image>();
	
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		AdManager.instence.InitialAds();
		// Loading is optional; the null check lets the screen run without a loading overlay.
		if(Loading)
		{
			Loading.SetActive(false);
		}
		// A Mod value other than 0, 1 or 2 falls to default and shows no panel.
		switch(PlayerPrefs.GetInt("Mod"))
		{
		default:
			break;
			
		case 0:
			Mod1.SetActive(true);
			if(Mod1TotalLevels.Count>0)
			{
				foreach(Button g in Mod1TotalLevels)
				{
					g.interactable=false;
				}
				foreach(Image i in Mod1TotalLevelsLock)
				{
					i.transform.gameObject.SetActive(true);
				}
				// The bound is inclusive, so a saved Level1 of 0 unlocks one level and a value of
				// 2 unlocks three; the button and lock lists must each have more entries than that
				// value.
				for(int i=0;i<=PlayerPrefs.GetInt("Level1");i++)
				{
					Mod1TotalLevels[i].interactable=true;
					Mod1TotalLevelsLock[i].transform.gameObject.SetActive(false);
				}
			}
			break;
		
		case 1:
			Mod2.SetActive(true);
			if(Mod2TotalLevels.Count>0)
			{
				foreach(Button g in Mod2TotalLevels)
				{
					g.interactable=false;
				}
				foreach(Image i in Mod2TotalLevelsLock)
				{
					i.transform.gameObject.SetActive(true);
				}
				for(int i=0;i<=PlayerPrefs.GetInt("Level2");i++)
				{
					Mod2TotalLevels[i].interactable=true;
					Mod2TotalLevelsLock[i].transform.gameObject.SetActive(false);
				}
			}
			break;
		
		case 2:
			Mod3.SetActive(true);
			if(Mod3TotalLevels.Count>0)
			{		
				foreach(Button g in Mod3TotalLevels)
				{
					g.interactable=false;
				}
				foreach(Image i in Mod3TotalLevelsLock)
				{
					i.transform.gameObject.SetActive(true);
				}
				for(int i=0;i<=PlayerPrefs.GetInt("Level3");i++)
				{
					Mod3TotalLevels[i].interactable=true;
					Mod3TotalLevelsLock[i].transform.gameObject.SetActive(false);
				}
			}
			break;
		}
	}

	public void LevelBtn(int LevelNumber)
	{
		if(Loading)
		{
			Loading.SetActive(true);
		}
		// CLevel is written before the scene loads because GamePlay.Start reads it to pick the
		// level.
		PlayerPrefs.SetInt("CLevel",LevelNumber);
		AdManager.instence.ShowInterstitial();
		Application.LoadLevel(NextSceenName);
	}
	
	public void BackBtn()
	{
		AdManager.instence.ShowUnityAd();
		if(Loading)
		{
			Loading.SetActive(true);
		}
		Application.LoadLevel(BackSceenName);
	}
}
