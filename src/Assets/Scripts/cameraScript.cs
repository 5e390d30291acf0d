using UnityEngine;
using System;

[System.Serializable]
public class cameraScript : MonoBehaviour
{
  private float        erdbebenStaerke=0.3f;   // Wackeln beim Erdbeben
  private float        rumbleStaerke=0.1f;     // Wackeln beim Abriss
  private float        rumbleTime=0.5f;

  private float        shakeTimer=0;
  private float        shakeStaerke=0;
  private Vector3      shakeOffset=new Vector3(0,0,0);
  private etagenInfoScript etagenInfo_;                  // Etagenanzeige neben der Kamera
  private Vector3      lastPosition;

public virtual void Start () {
  etagenInfo_=(etagenInfoScript)UnityEngine.Object.FindObjectOfType(typeof(etagenInfoScript));
  lastPosition=this.transform.position;
}

public virtual void Update () {
  // Wackeln vom letzten Frame zuruecknehmen
  this.transform.position-=shakeOffset;
  shakeOffset=new Vector3(0,0,0);

  // Kamera bewegt: Etagenanzeige einblenden; sie folgt der Kamera
  if(this.transform.position!=lastPosition)
    etagenInfo_.Activate();
  lastPosition=this.transform.position;
  etagenInfo_.FollowCam();

  if(shakeTimer<=0)
    return;

  shakeTimer-=Time.deltaTime;
  shakeOffset=new Vector3(UnityEngine.Random.Range(-shakeStaerke,shakeStaerke), UnityEngine.Random.Range(-shakeStaerke,shakeStaerke), 0);
  this.transform.position+=shakeOffset;
}

// Kamera auf die Mitte eines Raums setzen (Zoom bleibt)
public virtual void JumpToRoom (objectScript oS_) {
  if(!oS_)
    return;

  Vector3 v3=oS_.gameObject.transform.position;
  shakeOffset=new Vector3(0,0,0);
  this.transform.position=new Vector3(v3.x+oS_.mySize*0.5f-0.5f, v3.y, this.transform.position.z);
}

// Kamera auf eine Person setzen (Zoom bleibt)
public virtual void JumpToChar (charScript cS_) {
  if(!cS_)
    return;

  Vector3 v3=cS_.gameObject.transform.position;
  shakeOffset=new Vector3(0,0,0);
  this.transform.position=new Vector3(v3.x, v3.y, this.transform.position.z);
}

// wird jeden Frame waehrend des Erdbebens aufgerufen
public virtual void PlayErdbeben () {
  shakeStaerke=erdbebenStaerke;
  if(shakeTimer<0.1f)
    shakeTimer=0.1f;
}

// kurzes Wackeln beim Abriss
public virtual void PlayRumble () {
  if(shakeTimer<=0 || shakeStaerke<rumbleStaerke)
    shakeStaerke=rumbleStaerke;
  if(shakeTimer<rumbleTime)
    shakeTimer=rumbleTime;
}
}
