using System;
using UnityEngine;

[Serializable]
public class Soundmanager : MonoBehaviour
{
	private AudioSource[] allAudioSources;

	public virtual void Update()
	{
		// Every audio source is found and set each frame, so sources created later follow the
		// setting too.
		allAudioSources = FindObjectsOfType(typeof(AudioSource)) as AudioSource[];
		// A "sound" value of 1 mutes and 0 unmutes; any other value leaves mute unchanged.
		if (PlayerPrefs.GetInt("sound") == 1)
		{
			int index = 0;
			AudioSource[] sources = allAudioSources;
			for (int count = sources.Length; index < count; index++) sources[index].mute = true;
		}
		if (PlayerPrefs.GetInt("sound") == 0)
		{
			int index = 0;
			AudioSource[] sources = allAudioSources;
			for (int count = sources.Length; index < count; index++) sources[index].mute = false;
		}
	}
}
