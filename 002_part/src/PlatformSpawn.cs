/*
 * Spawns a random platform prefab 30 units above the player whenever Player.spawn is set, then
 * clears the flag.
 */
using System;
using UnityEngine;

[Serializable]
public class PlatformSpawn : MonoBehaviour
{
	public GameObject[] platforms;

	public Transform playert;

	[NonSerialized]
	public static bool snb;

	public virtual void Update()
	{
		int index = UnityEngine.Random.Range(0, platforms.Length);
		int xpos = UnityEngine.Random.Range(-9, 10);
		// x falls in -9..9, with -7 and 7 moved out to -8 and 8.
		if (xpos == -7) xpos = -8;
		if (xpos == 7) xpos = 8;
		if (Player.spawn)
		{
			Instantiate(platforms[index], new Vector3(xpos, playert.position.y + 30, 1.58746f), Quaternion.identity);
			Player.spawn = false;
		}
	}
}
