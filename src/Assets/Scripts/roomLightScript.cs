using UnityEngine;
using System;

// Licht eines Raums (Kind "Light"), objectScript ruft UpdateMe alle 0-2 Sekunden
[System.Serializable]
public class roomLightScript : MonoBehaviour
{
  private mainScript    mS_;
  private Renderer      myRenderer;


public virtual void UpdateMe () {
  if(!mS_)
    mS_=(mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
  if(!myRenderer)
    myRenderer=(Renderer)this.GetComponent(typeof(Renderer));

  // nachts an, tagsueber aus
  if(mS_.IsNight()==true)
  {
    if(myRenderer.enabled==false)
      myRenderer.enabled=true;
  }
  else if(myRenderer.enabled==true)
    myRenderer.enabled=false;
}
}
