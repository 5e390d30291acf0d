/*
 * Burns one building object for a random time, then demolishes it, and meanwhile may spread flames
 * to a neighbor. mS_, mapScript_ and objectScript_ must be assigned before Start. Start calls
 * InitFire, which parents the effect to the object, sizes it to mySize cells and checks the
 * sprinkler grid. Update advances the lifetime in step with game speed. When the lifetime runs
 * out, a non-floor object is demolished, a non-bridge one also gets a burnt remnant, and the fire
 * destroys itself; until then FeuerAusbreiten keeps trying to spread.
 */
using UnityEngine;
using System;

[System.Serializable]
public class fireScript : MonoBehaviour
{
  public  objectScript objectScript_;
  private ParticleSystem myParticle;
  [HideInInspector] public mainScript mS_;
  [HideInInspector] public mapScript mapScript_;

  private float lifeTimer = 0;
  private float lifeTimerNow = 0;
  private float tickTimer = 0;
  private float timeAusbreiten=0;

  public GameObject partSprenkler;
  private bool existSprenkler=false;

public fireScript()
{
}

public virtual void Start () {
  InitFire();
}

public virtual void Update () {
  lifeTimerNow+=Time.deltaTime*mS_.speed;
  if(lifeTimerNow>lifeTimer)
  {
    if(objectScript_.isFloor==false)
    {
      objectScript_.Demolish();
      if(objectScript_.isBruecke==false)
        objectScript_.CreateAbgebrannt();
    }
    UnityEngine.Object.Destroy(this.gameObject); 
    return;
  }
  FeuerAusbreiten();
}






public virtual void InitFire() {
  lifeTimer=UnityEngine.Random.Range(60f,90f);
  timeAusbreiten=UnityEngine.Random.Range(15f,30f);

  this.gameObject.name="Fire";
  this.gameObject.transform.parent=objectScript_.gameObject.transform;
  // This centers the effect across the object's cells. A size of 3 gives local x 1.0 and x scale
  // 3.
  this.gameObject.transform.localPosition=new Vector3(objectScript_.mySize*0.5f-0.5f, 0 ,0);
  this.gameObject.transform.localScale=new Vector3(objectScript_.mySize, 1 ,1);

  myParticle =(ParticleSystem) this.gameObject.transform.Find("CFX4 Fire").GetComponent(typeof(ParticleSystem));

  ParticleSystem.EmissionModule emission = myParticle.emission;
  // The emission rate is 60 particles per second per cell, cut to 20 below when sprinklers are
  // present.
  emission.rateOverTime=( new ParticleSystem.MinMaxCurve(objectScript_.mySize*60f)); 
  emission.rate=( new ParticleSystem.MinMaxCurve(objectScript_.mySize*60f)); 

  //unbedingt letztes!

  if(mapScript_.mapFeuerwehr[objectScript_.GetX(), objectScript_.GetY()]==false && mapScript_.mapFeuerwehr[objectScript_.GetX()+objectScript_.mySize, objectScript_.GetY()]==false)
  {
    // If neither the object's own cell nor the cell just past its right end is set in
    // mapFeuerwehr, the sprinkler particle is removed and the fire keeps its 60 to 90 second life.
    UnityEngine.Object.Destroy(partSprenkler);
    return;
  }

  existSprenkler=true;
  // With sprinklers the fire lasts 15 game-speed seconds, and existSprenkler stops all spreading.
  lifeTimer=15;

  emission = myParticle.emission;
  emission.rateOverTime=( new ParticleSystem.MinMaxCurve(objectScript_.mySize*20f)); 
  emission.rate=( new ParticleSystem.MinMaxCurve(objectScript_.mySize*20f)); 
}

public virtual void FeuerAusbreiten() {
  if(existSprenkler==true)
    return;

  // Spreading stops once fire_StundenAmBrennen is above 10.
  if(mS_.fire_StundenAmBrennen>10)
    return;

  // The timer runs at game speed. At speed 2, a 20-second spread delay passes after 10 real
  // seconds.
  tickTimer+=Time.deltaTime*mS_.speed;
  if(tickTimer>=timeAusbreiten)
  {
    tickTimer = 0;
    timeAusbreiten=UnityEngine.Random.Range(15f,30f);

    Debug.Log("FEUERAUSBREITEN!");

    // The integer Range gives 0 to 9. Values 0 to 4 try the left neighbor and 5 to 9 the right, so
    // each side has even odds.
    Int32 rndSeite = UnityEngine.Random.Range(0, 10);
    GameObject nachbar = null;

    int o_ID    =objectScript_.ID;
    int o_X     =objectScript_.GetX();
    int o_Y     =objectScript_.GetY();
    int o_Size  =objectScript_.mySize;

    if(rndSeite<5)
    {
      // A neighbor is set on fire only when that map cell holds a different ID. It is found by the
      // name "O_" plus that ID, and nothing happens if no object has that name.
      if(mapScript_.mapID[o_X-1,o_Y]!=o_ID)
      {
        nachbar = GameObject.Find("O_"+mapScript_.mapID[o_X-1,o_Y].ToString());
        if(nachbar)
        mS_.EVENT_CreateFire((objectScript)nachbar.GetComponent(typeof(objectScript)), false);
      }
    }
    else
    {
      if(mapScript_.mapID[o_X+o_Size,o_Y]!=o_ID)
      {
        nachbar = GameObject.Find("O_"+mapScript_.mapID[o_X+o_Size,o_Y].ToString());
        if(nachbar)
        mS_.EVENT_CreateFire((objectScript)nachbar.GetComponent(typeof(objectScript)), false);     
      }
    }
  }
}


}
