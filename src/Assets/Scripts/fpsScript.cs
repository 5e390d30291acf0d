using System;
using UnityEngine;

[System.Serializable]
public class fpsScript : MonoBehaviour
{
  public  float updateInterval=0.5f;

  private float accum=0; // FPS accumulated over the interval
  private Int32 frames=0; // Frames drawn over the interval
  private float timeleft; // Left time for current interval

  public string fpsString = "";


public fpsScript()
{
}

public virtual void Start () {
  timeleft = updateInterval;
}

public virtual void Update () {
  timeleft -= Time.deltaTime;
  // Averages the per-frame rate. For 30 frames of 1/60 s at timeScale 1, accum is 1800, and
  // 1800/30 gives "60 FPS".
  accum    += Time.timeScale/Time.deltaTime;
  frames++;

  // Interval ended - update GUI text and start new interval
  if( timeleft <= 0.0f )
  {
    fpsString=Mathf.RoundToInt(accum/frames).ToString()+" FPS";
    timeleft = updateInterval;
    accum    = 0.0f;
    frames   = 0;
  }
}
}
