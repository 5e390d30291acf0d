/*
 * Shows or hides a fire escape's graphics, and its ladder part, from what is in the map cells
 * beside the owning building. Start climbs two levels up the hierarchy to find the owner's
 * objectScript, then hides the graphics. Update checks again every 0.1 seconds against the owner's
 * mapScript_ grid. It uses the owner's x column and the escape's own row, rounded from its height.
 */
using UnityEngine;
using System;

[System.Serializable]
public class feuerleiterScript : MonoBehaviour
{
    private GameObject myParentObject;
    private objectScript myParentObjectS_;
    private GameObject myGFX;
    private GameObject myLeiterGFX;
    public  bool right;
    public  float myTimer=0;

public feuerleiterScript()
{
}

public virtual void Start () {
  if(!this.transform.parent)
    return;

  if(!this.transform.parent.transform.parent)
    return;

  myParentObject  =this.transform.parent.transform.parent.gameObject;
  if(myParentObject)
    myParentObjectS_=(objectScript)myParentObject.GetComponent(typeof(objectScript));

  myGFX           =this.transform.Find("GFX").gameObject;
  if(myGFX)
    myLeiterGFX     =myGFX.transform.Find("Leiter").gameObject;
  Disable(myGFX);
}


public virtual void Update () {
  // The timer limits the grid checks to one every 0.1 seconds; the frames in between do nothing.
  myTimer+=Time.deltaTime;

  if(myTimer<0.1f)
    return;
  myTimer=0;

  if(!myParentObjectS_)
    return;

  if(!myParentObjectS_.mapScript_)
    return;

  int x = myParentObjectS_.GetX();
  int y = GetY();

  // On row 11 the escape is always hidden.
  if(y==11)
  {
    Disable(myGFX);
    return;
  }

  if(right==false)
  {
    // The left side looks at column x-1 and the right side at x+mySize, both on row y-1. Any cell
    // that is not LEER hides the whole escape.
    if(myParentObjectS_.mapScript_.mapTyp[x-1,y-1]!=menuScript.LEER)
    {
      Disable(myGFX);
      return;
    }
  }
  else if(myParentObjectS_.mapScript_.mapTyp[x+myParentObjectS_.mySize,y-1]!=menuScript.LEER)
  {
    Disable(myGFX);
    return;
  }
  Enable(myGFX);

  if(myLeiterGFX)
  {
    if(right==false)
    {
      // The ladder is hidden when the owner's cell on row y+1 is LEER or the outer cell there is a
      // BRUECKE. The right side uses the owner's last column, x+mySize-1, and the cell past it.
      if(myParentObjectS_.mapScript_.mapTyp[x,y+1]==menuScript.LEER || myParentObjectS_.mapScript_.mapTyp[x-1,y+1]==menuScript.BRUECKE)
        Disable(myLeiterGFX);
      else
        Enable(myLeiterGFX);
    }
    else
    {
      if(myParentObjectS_.mapScript_.mapTyp[x+myParentObjectS_.mySize-1,y+1]==menuScript.LEER || myParentObjectS_.mapScript_.mapTyp[x+myParentObjectS_.mySize,y+1]==menuScript.BRUECKE)
        Disable(myLeiterGFX);
      else
        Enable(myLeiterGFX);
    }
  }
}

public virtual void Enable(GameObject g) {
  if(g && !g.activeSelf)
    g.SetActive(true);
}

public virtual void Disable(GameObject g) {
  if(g && g.activeSelf==true)
    g.SetActive(false);
}

public virtual Int32 GetX() {
  return Mathf.RoundToInt(this.transform.position.x);
}

public virtual Int32 GetY() {
  // The row is the world height divided by yOffset, then rounded. For example, y=22 with yOffset 2
  // gives row 11.
  return Mathf.RoundToInt(this.transform.position.y/myParentObjectS_.mS_.init_.yOffset);
}
}
