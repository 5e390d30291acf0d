/*
 * Copies a UI Toggle's state into mapScript's mapLiftClose grid every frame. It writes a block
 * mySize wide and myHeight high, starting at myPosX, myPosY; a toggle that is off marks the cells
 * closed.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[System.Serializable]
public class liftToggleScript : MonoBehaviour
{
  public mainScript mS_;
  public mapScript mapScript_;
 
  public objectScript objectScript_;

  public Int32 myPosX=-1;
  public Int32 myPosY=-1;

public liftToggleScript()
{
}

public virtual void Start () {
}

public virtual void Update () {
  for(var x=0; x<objectScript_.mySize; x++)
  {
    for(var y=0; y<objectScript_.myHeight; y++)
    {
      // myPosX and myPosY start at -1 and must be set to a real cell before the first Update.
      mapScript_.mapLiftClose[myPosX+x, myPosY+y]=!((Toggle) this.GetComponent(typeof(Toggle))).isOn;
    }
  }

}
}
