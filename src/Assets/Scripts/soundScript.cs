using System;
using UnityEngine;
using UnityScript.Lang;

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
		GameObject gameObject = GameObject.Find("Main");
		settings_ = (settingsScript)gameObject.GetComponent(typeof(settingsScript));
		mS_ = (mainScript)gameObject.GetComponent(typeof(mainScript));
		audio_source = (AudioSource)((Component)this).GetComponent(typeof(AudioSource));
		orgVolume = audio_source.volume;
	}

	public virtual void Update()
	{
		UpdateSound();
	}

	public virtual void UpdateSound()
	{
		bool flag = true;
		if (!(bool)(UnityEngine.Object)audio_source)
		{
			audio_source = (AudioSource)((Component)this).GetComponent(typeof(AudioSource));
			return;
		}
		float num = 1f;
		if ((bool)(UnityEngine.Object)settings_)
		{
			num = orgVolume * settings_.volumeSound;
			if (mS_.speed <= 0 && muteOnPause == flag)
			{
				num = 0;
			}
			audio_source.mute = settings_.soundDisabled;
			audio_source.volume = num;
		}
	}

	public virtual void Main()
	{
	}
}
