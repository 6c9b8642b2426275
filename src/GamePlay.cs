/*
 * Runs a fight level and holds the state that other scripts reach through the static instence,
 * such as player Health, TempKills and sounds. Start activates the environment and the level
 * picked by the saved Mod and CLevel keys. Update completes the level when TempKills reaches that
 * level's LevelsKills entry, and LateUpdate fails it when Health falls to zero. The remaining
 * public methods serve UI buttons.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class GamePlay : MonoBehaviour {

	public AudioSource HitSound,DieSound;
	public List<GameObject>	EnemyPrefabs=new List<GameObject>();
	public List<GameObject>	EnvList=new List<GameObject>();
	public List<GameObject>	Levels=new List<GameObject>();
	public List<int> LevelsKills=new List<int>();
	
	[HideInInspector]public bool EnemyRight;
	public GameObject RightPos,LeftPos;
	public GameObject[] Hit;

	public static GamePlay instence;

	public GameObject RightMove,LeftMove;
	[HideInInspector]public bool isPause;
	[HideInInspector]public bool isMissionFail;
	[HideInInspector]public bool isMissionComplete;
	public GameObject LevelComplete,LevelFail,PauseP;
	[HideInInspector]public int TempKills;
	public Slider HealthSlider;
	public float Health;

	bool Right; 

	void Awake ()
	{
		// Only the first instance becomes instence; a later copy keeps running but is not
		// reachable through it.
		if(instence==null)
		{
			instence=this;
		}
	}

	// Use this for initialization
	void Start () {
		AdManager.instence.InitialAds();
			// Mod indexes EnvList and CLevel indexes Levels, so both lists need an entry for every
			// value those keys can hold.
			EnvList[PlayerPrefs.GetInt("Mod")].SetActive(true);
		Time.timeScale=1;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Levels[PlayerPrefs.GetInt("CLevel")].SetActive(true);
	}

	public void NextEnemy()
	{
		if(EnemyRight)
		{
			
			Instantiate(EnemyPrefabs[Random.Range(0,EnemyPrefabs.Count)], RightPos.transform.position,RightPos.transform.rotation);
			RightMove.SetActive(true);
			EnemyRight=!EnemyRight;
		}
		else
		{
			
			Instantiate(EnemyPrefabs[Random.Range(0,EnemyPrefabs.Count)], LeftPos.transform.position,LeftPos.transform.rotation);
			LeftMove.SetActive(true);
			EnemyRight=!EnemyRight;
		}
		
	}
	// Update is called once per frame
	void Update () {
	
		if(isPause)
		{
			PauseP.SetActive(true);
			// Time is slowed to a crawl rather than stopped, and PauseP stays shown until Resume
			// hides it and restores normal speed.
			Time.timeScale=0.0008f;
		}

		// The count must equal the target exactly; isMissionComplete stops CompleteFn from being
		// scheduled again on later frames.
		if(TempKills == LevelsKills[PlayerPrefs.GetInt("CLevel")] && !isMissionComplete)
		{
			isMissionComplete=true;
			Invoke("CompleteFn",2);
		}

	}

	void LateUpdate()
	{
		// isMissionFail makes the failure sound, ad and panel happen once, while the slider is
		// refreshed every frame either way.
		if(Health<=0 && !isMissionFail)
		{
			instence.DieSound.Play();
			isMissionFail=true;
			AdManager.instence.ShowInterstitial();
			LevelFail.SetActive(true);
			Time.timeScale=0.008f;
		}
		
		HealthSlider.value=Health;
	}
	void CompleteFn()
	{
		LevelComplete.SetActive(true);
		AdManager.instence.ShowInterstitial();
		
		switch(PlayerPrefs.GetInt("Mod"))
		{
		case 0:
			// A level is unlocked only when the finished level is the highest one unlocked for
			// this mode, capped at 6. For example, Level1 2 with CLevel 2 raises Level1 to 3,
			// while replaying CLevel 1 changes nothing.
			if(PlayerPrefs.GetInt("CLevel")==PlayerPrefs.GetInt("Level1") && PlayerPrefs.GetInt("Level1")<6)
			{
				PlayerPrefs.SetInt("Level1",PlayerPrefs.GetInt("Level1")+1);
			}
			break;
		case 1:
			if(PlayerPrefs.GetInt("CLevel")==PlayerPrefs.GetInt("Level2")&& PlayerPrefs.GetInt("Level2")<6)
			{
				PlayerPrefs.SetInt("Level2",PlayerPrefs.GetInt("Level2")+1);
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("CLevel")==PlayerPrefs.GetInt("Level3")&& PlayerPrefs.GetInt("Level3")<6)
			{
				PlayerPrefs.SetInt("Level3",PlayerPrefs.GetInt("Level3")+1);
			}
			break;
		}
		Time.timeScale=0.008f;
	}

	public void Punch()
	{
		Player.instence.Punch();
	}

	public void Kick()
	{
		Player.instence.Kick();
	}

	public void Kick2()
	{
		Player.instence.Kick2();
	}

	public void Move()
	{
		if(!Right)
		{
			Right=!Right;
			Player.instence.PlayerObj.transform.Rotate(new Vector3(0,180,0));
		}
		else 
		{
			Right=!Right;
			Player.instence.PlayerObj.transform.Rotate(new Vector3(0,-180,0));
		}
	}

	public void Home()
	{
		AdManager.instence.ShowUnityAd();
		Application.LoadLevel(1);
	}
	
	public void PauseFn()
	{
		isPause=!isPause;
	}

	public void Resume()
	{
		isPause=!isPause;
		if(PauseP.activeSelf)
		{
			PauseP.SetActive(false);
		}
		Time.timeScale=1f;
	}

	public void Next()
	{
		AdManager.instence.ShowInterstitial();
		
		switch(PlayerPrefs.GetInt("Mod"))
		{
		
		case 0:
			// CLevel advances only while it is below the mode's unlocked level, then the scene
			// reloads and Start reads the new CLevel.
			if(PlayerPrefs.GetInt("CLevel")<PlayerPrefs.GetInt("Level1"))
			{
				PlayerPrefs.SetInt("CLevel",PlayerPrefs.GetInt("CLevel")+1);
			}
			break;
		case 1:
			if(PlayerPrefs.GetInt("CLevel")<PlayerPrefs.GetInt("Level2"))
			{
				PlayerPrefs.SetInt("CLevel",PlayerPrefs.GetInt("CLevel")+1);
			}
			break;
		case 2:
			if(PlayerPrefs.GetInt("CLevel")<PlayerPrefs.GetInt("Level3"))
			{
				PlayerPrefs.SetInt("CLevel",PlayerPrefs.GetInt("CLevel")+1);
			}
			break;
		}
		Application.LoadLevel(Application.loadedLevel);
	}

	public void Restart()
	{
		AdManager.instence.ShowInterstitial();
		Application.LoadLevel(Application.loadedLevel);
	}
}
