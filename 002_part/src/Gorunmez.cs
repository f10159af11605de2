/*
 * Spawns gelenobje 30 units above the player at a random x from -9 to 9 every gelissure seconds.
 * Star waits and then sets y; Update spawns once, clears y and restarts Star.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Gorunmez : MonoBehaviour
{
	private bool y;

	public GameObject gelenobje;

	public int gelissure;

	public Transform playert;

	public virtual void Start()
	{
		StartCoroutine(Star());
	}

	public virtual void Update()
	{
		int xpos = UnityEngine.Random.Range(-9, 10);
		if (y)
		{
			Instantiate(gelenobje, new Vector3(xpos, playert.position.y + 30, 0.1f), Quaternion.identity);
			y = false;
			StartCoroutine(Star());
		}
	}

	public virtual IEnumerator Star()
	{
		if (!y)
		{
			yield return new WaitForSeconds(gelissure);
			y = true;
		}
	}
}
