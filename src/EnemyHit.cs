/*
 * Deals enemy damage on trigger contact: while GamePlay's player health is above zero, each
 * Projectile1-layer collider near the contact gets a HitReceve of DamigAmount and a random hit
 * effect.
 */
using UnityEngine;
using System.Collections.Generic;

public class EnemyHit : MonoBehaviour {

	public int DamigAmount;
	List<GameObject>Hit=new List<GameObject>();

	// Use this for initialization
	void Start () {
		DamigAmount = 5;
		// Needs GamePlay.instence to be set and its Hit array to hold at least two entries.
		Hit.Add(GamePlay.instence.Hit[0]);
		Hit.Add(GamePlay.instence.Hit[1]);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void Attack(Collider col)
	{
		Collider[] c = Physics.OverlapSphere(col.bounds.center,0.3f,LayerMask.GetMask("Projectile1"));
		
		foreach(Collider g in c)
		{
			Debug.Log(g.name);
			g.gameObject.SendMessage("HitReceve",DamigAmount);
			Instantiate(Hit[Random.RandomRange(0,Hit.Count)],g.bounds.center, Quaternion.identity);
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
