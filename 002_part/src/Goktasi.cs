/*
 * Spawns a meteor 30 units above the player at a random x, first after 2 seconds plus a 10 to 19
 * second wait, then after each further wait. xs records the side it appeared on, for Gokhiz.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Goktasi : MonoBehaviour
{
	public int sn;

	public GameObject goktasi;

	public bool g;

	public Transform playert;

	[NonSerialized]
	public static bool xs;

	public virtual void Start()
	{
		StartCoroutine(go());
	}

	public virtual void Update()
	{
		sn = UnityEngine.Random.Range(10, 20);
		int xpos = UnityEngine.Random.Range(-9, 10);
		if (g)
		{
			Instantiate(goktasi, new Vector3(xpos, playert.position.y + 30, 2), Quaternion.identity);
			if (xpos > 0) xs = true;
			// At xpos 0, xs keeps its previous value.
			if (xpos < 0) xs = false;
			g = false;
			StartCoroutine(gok());
		}
	}

	/// <summary>
	/// Reads sn when it starts, so the wait uses that frame's roll.
	/// </summary>
	public virtual IEnumerator gok()
	{
		if (!g)
		{
			yield return new WaitForSeconds(sn);
			g = true;
		}
	}

	public virtual IEnumerator go()
	{
		yield return new WaitForSeconds(2);
		StartCoroutine(gok());
	}
}
