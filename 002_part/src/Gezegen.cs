/*
 * Spawns a random planet prefab 40 units above the player after every second Player.gezegen
 * signal, counted in ks.
 */
using System;
using UnityEngine;

[Serializable]
public class Gezegen : MonoBehaviour
{
	public GameObject[] gezegenler;

	public Transform Playert;

	public int ks;

	public virtual void Update()
	{
		int index = UnityEngine.Random.Range(0, gezegenler.Length);
		// The int Range excludes 5, so xpos is -5..4 and the spawn x runs -10..8.
		int xpos = UnityEngine.Random.Range(-5, 5);
		if (Player.gezegen)
		{
			ks = ks + 1;
			Player.gezegen = false;
		}
		if (ks >= 2)
		{
			Instantiate(gezegenler[index], new Vector3(xpos * 2, Playert.position.y + 40, 10), Quaternion.identity);
			ks = 0;
		}
	}
}
