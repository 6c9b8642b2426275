/*
 * Player's counterpart to EnemyHit: on trigger contact while health remains, each
 * Projectile2-layer collider within 0.3 units gets HitReceve with DamigAmount and a random effect
 * from Hit, which is set in the Inspector.
 */
using UnityEngine;

public class PlayerHit : MonoBehaviour {

	public int DamigAmount;
	public GameObject[] Hit;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Attack(Collider col)
	{
		Collider[] c = Physics.OverlapSphere(col.bounds.center,0.3f,LayerMask.GetMask("Projectile2"));
		
		foreach(Collider g in c)
		{
			g.gameObject.SendMessage("HitReceve",DamigAmount);
			Instantiate(Hit[Random.RandomRange(0,Hit.Length)],g.bounds.center, Quaternion.identity);
		}
	}

	void OnTriggerEnter(Collider other)
	{
		if(GamePlay.instence.Health>0)
		{
			Attack(other);
		}
	}
}
