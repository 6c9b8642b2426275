/*
 * Drives one enemy that chases the Player-tagged object over the nav mesh and, within 4.3 units,
 * plays random kick or punch animations; hits lower its health from 20 until it dies, counts a
 * kill in GamePlay and destroys itself after two seconds.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour {

	// Use this for initialization
	public int Health;
	bool isLive=true;
	UnityEngine.AI.NavMeshAgent navAgnt;
	GameObject Player;
	bool isCall;
	bool call2;
	Animation EnemyAnim;


	void Start () {
		Health=20;
		navAgnt=transform.GetComponent<UnityEngine.AI.NavMeshAgent>();
		Player=GameObject.FindWithTag("Player");
		EnemyAnim=transform.GetComponent<Animation>();
	}
	
	// Update is called once per frame
	void Update () {

		float dist = Vector3.Distance(transform.position, Player.transform.position);
		if(isLive)
		{
			navAgnt.SetDestination(Player.transform.position);
		}
		else 
		{
			navAgnt.Stop();
		}

		if(isLive && dist<4.3f)
		{
			// call2 is never cleared, so this branch fires once; later attacks come from the
			// isCall branch, which Attack toggles back, giving about one attack per second.
			if(!call2)
			{
				call2=!call2;
				Attack();
				Invoke("Attack",1.0f);
			}

			if(!isCall)
			{
				isCall=!isCall;
				
				Invoke("Attack",1.0f);
			
			}
		}
	}

	void Attack()
	{
		if(isLive)
		{
			switch(Random.Range(0,2))
			{
			
				case 0:

					EnemyAnim.CrossFade("kicking");
					EnemyAnim["kicking"].speed=1.4f;
				break;
			
				case 1:
					EnemyAnim.CrossFade("punching");
					EnemyAnim["punching"].speed=1.2f;
				break;
			}
		}
		isCall=!isCall;
	}

	public void HitReceve(int DamageAmount)
	{
		if(Health>=DamageAmount)
		{
			Health-=DamageAmount;
			GamePlay.instence.HitSound.Play();
		}
		else if(isLive)
		{
			isLive=!isLive;
			GamePlay.instence.DieSound.Play();
			EnemyAnim.CrossFade("Death");
			GamePlay.instence.TempKills++;
			Invoke("Remove",2.0f);
		}
	}

	void Remove()
	{
		Destroy(this.gameObject);
	}
}
