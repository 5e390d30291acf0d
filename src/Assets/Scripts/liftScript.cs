using UnityEngine;
using System;

// Aufzugskabine (aus mapScript.liftPrefabs, Tag "Lift")
[System.Serializable]
public class liftScript : MonoBehaviour
{
  public  int     minY;
  public  int     maxY;
  public  int     liftTyp;
  public  int     personen;
  public  int     personenHeute;
  public  int     personenGestern;
  public  int     maxPersonen;
  public  float   speed;
  public  int     wait;
  public  float   waitTimer;
  public  string  myName="";


public virtual int GetX () {
  return 0;
}

public virtual bool IsFull () {
  return false;
}

public virtual void SetLayerRecursively (GameObject go, int layer) {
}
}
