/*
 * Controls the player's animations and takes damage for it. GamePlay's buttons call Punch, Kick
 * and Kick2, and each starts only when no other attack or Die is playing and health remains, then
 * returns to Idle after a delay. In the main menu a random kick plays every two seconds instead.
 * Damage lands on GamePlay's shared Health.
 */
using UnityEngine;

public class Player : MonoBehaviour {

	[HideInInspector]public Animation PlayerAnim;
	[HideInInspector]public GameObject PlayerObj;
	
	public bool isMainMenu;

	public static Player instence;
	void Awake()
	{
		if(instence==null)
		{
			instence=this;
		}
	}

	// Use this for initialization
	void Start () {
		PlayerAnim=transform.GetComponent<Animation>();
		PlayerAnim["Idle"].speed=1.4f;
		PlayerObj=transform.gameObject;
		if(isMainMenu)
		{
			PlayerAnim["Idle"].speed=1.0f;
			Invoke("Playanimation",2.0f);
		}
	}
	
	public Animation[] attacks;
	void Playanimation(){
		
		// The pick is bounded by the attacks array's length, so that array needs four entries for
		// all four kicks to be reachable; with fewer entries the higher cases never run.
		switch(Random.Range(0,attacks.Length)){
			
		case 0:
			PlayerAnim.CrossFade("Kick1");
			break;
			
		case 1:
			PlayerAnim.CrossFade("Kick2");
			break;
			
		case 2:
			PlayerAnim.CrossFade("Kick3");
			break;
			
		case 3:
			PlayerAnim.CrossFade("Kick4");
			break;
		}
		Invoke("Playanimation",2.0f);	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Punch()
	{
		 if(!PlayerAnim.IsPlaying("Punch") &&!PlayerAnim.IsPlaying("Kick1") && !PlayerAnim.IsPlaying("Kick2")
			&&!PlayerAnim.IsPlaying("Die") &&GamePlay.instence.Health>0)
			{
				PlayerAnim.CrossFade("Punch");
				PlayerAnim["Punch"].speed=1.4f;
				Invoke("ResetAnim",0.5f);
			}
		
	}
	
	public void Kick()
	{
		 if(!PlayerAnim.IsPlaying("Punch") &&!PlayerAnim.IsPlaying("Kick1") && !PlayerAnim.IsPlaying("Kick2")
		 	&&!PlayerAnim.IsPlaying("Die") && GamePlay.instence.Health>0)
			{
				
				PlayerAnim.CrossFade("Kick1");
				PlayerAnim["Kick1"].speed=1.4f;
				Invoke("ResetAnim",1.05f);
			}
		
	}
	
	public void Kick2()
	{
		 if(!PlayerAnim.IsPlaying("Punch") &&!PlayerAnim.IsPlaying("Kick1") && !PlayerAnim.IsPlaying("Kick2")
			&&!PlayerAnim.IsPlaying("Die") && GamePlay.instence.Health>0)
			{
				
				PlayerAnim.CrossFade("Kick2");
				PlayerAnim["Kick2"].speed=1.4f;
				Invoke("ResetAnim",1.05f);
			}
		
	}
	void ResetAnim()
	{
		PlayerAnim.CrossFade("Idle");
		PlayerAnim["Idle"].speed=1.4f;
	}

	public void HitReceve(int DamageAmount)
	{
		// Damage still applies at exactly zero health, so Health can go below zero;
		// GamePlay.LateUpdate treats any value at or under zero as failure.
		if(GamePlay.instence.Health>=0)
		{
			GamePlay.instence.Health-=DamageAmount;
			GamePlay.instence.HitSound.Play();
		}
		
	}

	void diedanim() {
		transform.position=new Vector3(transform.position.x,-0.92f,transform.position.z);
	}

	void Died() {
		GamePlay.instence.LevelFail.SetActive(true);
		Time.timeScale=0.00008f;
	}
}
