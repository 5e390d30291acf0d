/*
 * Swims a fish along its facing direction at a speed scaled by game speed, and turns it 180
 * degrees whenever it gets farther than maxDistance from where it started.
 */
using UnityEngine;
using System;

[System.Serializable]
public class fishScript : MonoBehaviour
{
  public mainScript mS_;
  public float speed=1;
  public float maxDistance=3;
  private Vector3 orgPosition;
public fishScript()
{
}

public virtual void Start () {
  mS_=(mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
  orgPosition=transform.position;
}

public virtual void Update () {
  // Fish on layer 10 do not move.
  if(this.gameObject.layer==10)
    return;

  transform.Translate(Vector3.forward*Time.deltaTime*speed*mS_.speed);
  if(Mathf.Abs(Vector3.Distance(orgPosition, transform.position))>maxDistance)
  {
    transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y+180 , transform.eulerAngles.z);
    // After turning, this extra step at speed+1 moves the fish back toward its start point.
    transform.Translate(Vector3.forward*Time.deltaTime*(speed+1)*mS_.speed); 
  }
}
}
