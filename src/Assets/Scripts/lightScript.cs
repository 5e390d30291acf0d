/*
 * Turns a light sprite on at night or when alwaysOn is set, turns it to face the camera, and can
 * blink it by switching its scale. UpdateMe is called from outside with a time step. Start must
 * run first, because it caches Main's mainScript, the camera, the renderer, the original scale and
 * the root's objectScript.
 */
using UnityEngine;
using System;

[System.Serializable]
public class lightScript : MonoBehaviour
{
  private GameObject       main_;
  private mainScript    mS_;
  private GameObject camera_;
  public  bool         alwaysOn=false;
  public  bool         lookToCamera=true;
  public  float        blinkTime;
  public  bool         blinkRandom;
  private float        blinkTimer = 0;
  private Vector3      orgScale;
  private Renderer     myRenderer;
  public bool disableWhenCharInRoom=false;

  private objectScript myObjectScript_;


public virtual void Start () {
  if(!main_)
    main_ =GameObject.Find("Main");

  if(!mS_)
    mS_=(mainScript)main_.GetComponent(typeof(mainScript));

  camera_ = GameObject.Find("Camera");
  myRenderer  =(Renderer)this.GetComponent(typeof(Renderer));
  orgScale    =this.transform.localScale;

  myObjectScript_=(objectScript)this.transform.root.GetComponent(typeof(objectScript));
  this.gameObject.tag="Light";
}

public virtual void UpdateMe (float time_) {
  // A light that is on but off-screen is skipped. A light that is off still runs, so it can switch
  // on.
  if(myRenderer.enabled==true && myRenderer.isVisible==false)
    return;

  // A light with disableWhenCharInRoom set is hidden while its room has any used slots.
  if(myObjectScript_ && myObjectScript_.usedSlots>0 && disableWhenCharInRoom==true)
  {
    if(myRenderer.enabled==true)
      myRenderer.enabled=false;
    return;
  }
  if(mS_.IsNight()==true || alwaysOn==true)
  {
    if(myRenderer.enabled==false)
      myRenderer.enabled=true;
  }
  else if(myRenderer.enabled==true)
    myRenderer.enabled=false;

  if(myRenderer.isVisible==true)  
  {
    if(lookToCamera==true)
      this.transform.LookAt(camera_.transform);
  
    if(blinkTime>0)
    {
      // Only a roll of 9 out of 0 to 9 passes, so one call in ten sets the timer full and the
      // light toggles at once.
      if(blinkRandom==true && UnityEngine.Random.Range(0,10)>8)
        blinkTimer=blinkTime;
      
      blinkTimer+=time_;
          if(blinkTimer>blinkTime)
          {
            blinkTimer=0;
            // Each time blinkTimer goes past blinkTime, the scale switches between zero and the
            // scale saved at start.
            if(this.transform.localScale.x>0)
          this.transform.localScale=new Vector3(0,0,0);
        else
          this.transform.localScale=orgScale;
          }
    }
  }
}
}
