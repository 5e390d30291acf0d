/*
 * Opens and closes a door with animations when a character stands next to it. UpdateMe is called
 * from outside instead of Unity's Update, and Start must run first because it sets the fields
 * UpdateMe uses. Start finds the object named "Main", takes its mainScript and mapScript
 * components, and caches the door's "GFX" renderer and its Animation. Each UpdateMe call does four
 * things in order: it hides the door while its parent is under construction, matches the clip
 * speeds to the game speed, checks the map's person grid and then nearby characters. The closed
 * flag stores the last state played, so each open or close clip starts only once per change.
 */
using UnityEngine;
using System;

[System.Serializable]
public class doorScript : MonoBehaviour
{
  public bool right=false;
  public bool hideWhenConstruct=false;

  private bool    closed  = true;
  private mainScript mS_;
  private mapScript mapS_;
  private MeshRenderer  myRenderer;
  private Animation myAnimation;
  private objectScript myObjectS_;
  private int     oldSpeed;


public virtual void Start () {
  GameObject go=GameObject.Find("Main");
  mS_     =(mainScript)go.GetComponent(typeof(mainScript));
  mapS_   =(mapScript)go.GetComponent(typeof(mapScript));
  myRenderer  =(MeshRenderer)this.transform.Find("GFX").gameObject.GetComponent(typeof(MeshRenderer));
  myAnimation =(Animation)this.GetComponent(typeof(Animation));
  myAnimation.cullingType=AnimationCullingType.BasedOnRenderers;
}

public virtual void SetAnimationSpeed(float speed)
{
  myAnimation["doorR"].speed=speed;
  myAnimation["doorRclose"].speed=speed;
  myAnimation["doorL"].speed=speed;
  myAnimation["doorLclose"].speed=speed;
}

public virtual void UpdateMe () {
  if(!this.gameObject.activeSelf)
    return;

  //doors before rendering!
  if(hideWhenConstruct==true && myRenderer)
  {
    if(!myObjectS_)myObjectS_=(objectScript)this.transform.parent.GetComponent(typeof(objectScript));
    // While the parent object's constructTimer is above zero the door stays hidden. It shows again
    // once the timer reaches zero or below.
    if(myObjectS_.constructTimer>0)
    {
      if(myRenderer.enabled==true)myRenderer.enabled=false;
    }
    else
    {
      if(!myRenderer.enabled)myRenderer.enabled=true;
    }
  }

  if(!myRenderer)
  {
    Debug.Log(this.gameObject.transform.root.name);
    return;
  }

  if(myRenderer.isVisible==true)
  {
    // The game speed is cast to int before it is compared. For example, going from 2.2 to 2.9
    // keeps oldSpeed at 2, so SetAnimationSpeed is not called again.
    if(oldSpeed!=(int)mS_.speed)
    {
      oldSpeed=(int)mS_.speed;
      SetAnimationSpeed(oldSpeed);
    }
    // A clip that is still playing blocks any new choice, so an opening or closing door always
    // finishes first.
    if(myAnimation.isPlaying)
      return;

    // The door's cell in mapPerson is checked first, and the visible characters are scanned only
    // when it is set.
    if(mapS_.mapPerson[GetX(this.gameObject),GetY(this.gameObject)]==true)
    {
      for(int i=0;i<mapS_.arrCharsScriptsVisible.Length;i++)
      {
        // A character counts as near when its z is above -0.5 and it is less than 1 unit away on
        // both x and y. An x gap of 0.9 opens the door and 1.0 does not.
        if(mapS_.arrCharsScriptsVisible[i] && mapS_.arrCharsScriptsVisible[i].gameObject.transform.position.z>-0.5f &&
          Mathf.Abs(mapS_.arrCharsScriptsVisible[i].gameObject.transform.position.x-this.transform.position.x)<1 &&
          Mathf.Abs(mapS_.arrCharsScriptsVisible[i].gameObject.transform.position.y-this.transform.position.y)<1)
        {
          if(mapS_.arrCharsScriptsVisible[i].slotID==-1)
          {

            if(closed==true)
            {
              if(right==true)
                myAnimation.Play("doorR");
              else
                myAnimation.Play("doorL");

              closed=false;
            }
            // Returning here while a character is near skips the close step below, so an open door
            // stays open.
            return;
          }
        }
      }
    }


    //close door
    if(closed!=true)
    {
      // This is reached only when no nearby character with slotID -1 was found.
      closed=true;
      if(right==true)
        myAnimation.Play("doorRclose");
      else
        myAnimation.Play("doorLclose");
    }
  }
}

public int GetX(GameObject go)
{
  return mapS_.GetX(go);
}
public int GetY(GameObject go)
{
  return mapS_.GetY(go);
}

}
