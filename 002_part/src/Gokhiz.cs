/*
 * Moves the object down at 10 units per second, drifting left while Goktasi.xs is set and right
 * otherwise.
 */
using System;
using UnityEngine;

[Serializable]
public class Gokhiz : MonoBehaviour
{
	public virtual void Update()
	{
		if (Goktasi.xs) transform.Translate(-5 * Time.deltaTime, -10 * Time.deltaTime, 0);
		if (!Goktasi.xs) transform.Translate(5 * Time.deltaTime, -10 * Time.deltaTime, 0);
	}
}
