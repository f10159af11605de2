using System;
using UnityEngine;

/// <summary>
/// Removes this object once it touches the object named "DestroyLine", by collision or by trigger.
/// </summary>
[Serializable]
public class Destroy : MonoBehaviour
{
	public virtual void OnCollisionEnter(Collision colw)
	{
		if (colw.gameObject.name == "DestroyLine") Destroy(gameObject);
	}

	public virtual void OnTriggerEnter(Collider colq)
	{
		if (colq.gameObject.name == "DestroyLine") Destroy(gameObject);
	}
}
