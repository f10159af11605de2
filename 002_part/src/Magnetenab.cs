/*
 * Hides this object's sprite and plays its audio when the player enters its trigger; the object
 * itself stays.
 */
using System;
using UnityEngine;

[Serializable]
public class Magnetenab : MonoBehaviour
{
	public SpriteRenderer sren;

	public virtual void Awake()
	{
		sren = (SpriteRenderer)gameObject.GetComponent(typeof(SpriteRenderer));
	}

	public virtual void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player")
		{
			sren.enabled = false;
			audio.Play();
		}
	}
}
