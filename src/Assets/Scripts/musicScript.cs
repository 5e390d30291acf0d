/*
 * Plays a random clip from songs through musicAudio and, each frame, copies mute and volume from
 * the settingsScript on the same object. After RandomSong has run once, a finished clip starts
 * another random one.
 */
using UnityEngine;
using System;

[System.Serializable]
public class musicScript : MonoBehaviour
{
  public  AudioClip[]    songs;
  public  AudioSource    musicAudio;

  private settingsScript settings_;
  private bool           musicLaeuft=false;


public virtual void Start () {
  settings_=(settingsScript)this.GetComponent(typeof(settingsScript));
}

public virtual void Update () {
  if(!musicAudio)
    return;

  if(settings_)
  {
    musicAudio.mute  =settings_.musicDisabled;
    musicAudio.volume=settings_.volumeMusic;
  }

  // Song zu Ende: naechster
  if(musicLaeuft==true && musicAudio.clip && !musicAudio.isPlaying)
    RandomSong();
}

// spielt einen zufaelligen Song
public virtual void RandomSong () {
  // The integer Range leaves out its upper bound, so any index from 0 to songs.Length-1 can come.
  musicAudio.clip=songs[UnityEngine.Random.Range(0,songs.Length)];
  musicAudio.Play();
  musicLaeuft=true;
}
}
