using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour {
	public GameObject Loading;
	public string NextSceenName;  								//Scene name that Load after user used the Play button
	public string RateUsLink; 									//Use to link the user to the RATE US
	public string MoreGameLink;               					//Use to link the user to the MORE GAMES

	// Use this for initialization
	void Start () {
		// Resets the clock because a previous scene may have paused or slowed time, and that scale
		// persists across scene loads.
		Time.timeScale = 1f;
		AdManager.instence.InitialAds ();   					//Initial the Ads system
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		// The loading panel is optional; a missing reference just skips the toggle.
		if (Loading) {
			Loading.SetActive (false);
		}
	}
	void Update(){
		if (Input.GetKeyDown (KeyCode.Escape))
			Application.Quit ();
	}
	public void PlayBtn(){
		AdManager.instence.ShowChartBoost ();
		if (Loading) {
			// Shown before the load call so the panel is active while the next scene loads.
			Loading.SetActive (true);
		}
		Application.LoadLevel (NextSceenName);  				//Load the next scene
	}

	public void RateUs(){
		Application.OpenURL (RateUsLink);                       //Open the RATE US Link
	}

	public void MoreGame(){
		Application.OpenURL (MoreGameLink);                     //Open the MORE GAMES Link
	}
}
