/*
 * Removes this object once it collides with, or enters the trigger of, an object named
 * DestroyLine.
 */
using System;
using UnityEngine;

[Serializable]
public class Destroy : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision collision)
	{
		if (collision.gameObject.name == "DestroyLine") Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider trigger)
	{
		if (trigger.gameObject.name == "DestroyLine") Destroy(gameObject);
	}
}
