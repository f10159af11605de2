/*
 * Every frame it mutes all AudioSources in the scene when the sound preference is 1 and unmutes
 * them when it is 0; other values leave them unchanged.
 */
using System;
using UnityEngine;

[Serializable]
public class Soundmanager : MonoBehaviour
{
	private AudioSource[] allAudioSources;

	public virtual void Update()
	{
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			foreach (AudioSource source in allAudioSources) source.mute = true;
		}
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			foreach (AudioSource source in allAudioSources) source.mute = false;
		}
	}
}
