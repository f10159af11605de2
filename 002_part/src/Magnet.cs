/*
 * Pulls a pickup toward the Player object while the magnet power is on and the pickup is inside a
 * malan-tagged trigger. It removes the pickup half a second after it touches the player.
 */
using System;
using System.Collections;
using UnityEngine;

[Serializable]
public class Magnet : MonoBehaviour
{
	public GameObject Player;

	[NonSerialized]
	public static bool magnet;

	[NonSerialized]
	public static bool cekim;

	public virtual void Awake()
	{
		cekim = false;
	}

	public virtual void Update()
	{
		Player = GameObject.Find("Player");
		// cekim is static, so one pickup leaving a malan area stops the pull for every pickup.
		if (magnet && cekim) transform.position = Vector3.Slerp(transform.position, Player.transform.position, 0.12f);
	}

	/// <summary>
	/// Unity runs this as a coroutine, so the 0.5 second wait delays the removal.
	/// </summary>
	public virtual IEnumerator OnTriggerEnter(Collider coll)
	{
		if (coll.tag == "Player")
		{
			yield return new WaitForSeconds(0.5f);
			Destroy(gameObject);
		}
		if (coll.tag == "malan") cekim = true;
	}

	public virtual void OnTriggerExit(Collider coll)
	{
		if (coll.tag == "malan") cekim = false;
	}
}
