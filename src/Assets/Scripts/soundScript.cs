/*
 * Keeps this object's AudioSource in step with the game's sound settings every frame. The editor
 * volume is captured once in Start and multiplied by volumeSound, so 0.8 and 0.5 give 0.4. The
 * soundDisabled setting mutes the source.
 */
using System;
using UnityEngine;

[Serializable]
public class soundScript : MonoBehaviour
{
	private mainScript mS_;

	private settingsScript settings_;

	private AudioSource audio_source;

	private float orgVolume;

	public bool muteOnPause;

	public soundScript()
	{
		muteOnPause = true;
	}

	public virtual void Start()
	{
		GameObject main = GameObject.Find("Main");
		settings_ = (settingsScript)main.GetComponent(typeof(settingsScript));
		mS_ = (mainScript)main.GetComponent(typeof(mainScript));
		audio_source = (AudioSource)GetComponent(typeof(AudioSource));
		orgVolume = audio_source.volume;
	}

	public virtual void Update()
	{
		UpdateSound();
	}

	public virtual void UpdateSound()
	{
		if (!audio_source)
		{
			audio_source = (AudioSource)GetComponent(typeof(AudioSource));
			// After fetching the source again, the method skips the rest of this frame.
			return;
		}
		float volume = 1f;
		if (settings_)
		{
			volume = orgVolume * settings_.volumeSound;
			// A game speed of zero or less silences the source when muteOnPause is set.
			if (mS_.speed <= 0 && muteOnPause == true)
			{
				volume = 0;
			}
			audio_source.mute = settings_.soundDisabled;
			audio_source.volume = volume;
		}
	}
}
