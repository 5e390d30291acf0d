/*
 * At start, randomly switches on each assigned particle object, and lifts each one it switches on
 * by a random 0 to 1.5 units.
 */
using UnityEngine;
using System;

[System.Serializable]
public class flareParticleScript : MonoBehaviour
{
  public GameObject[] myParticle;
public flareParticleScript()
{
}

public virtual void Start () {
  //roll particle

  for(var i=0; i<myParticle.Length; i++)
  {
    // Range(0,100) gives 0 to 99, and values above 30 are 69 of them, so each particle is on about
    // 69% of the time.
    if(UnityEngine.Random.Range(0,100)>30)
    {
      myParticle[i].SetActive(true);
      myParticle[i].transform.localPosition=new Vector3(myParticle[i].transform.localPosition.x, myParticle[i].transform.localPosition.y+UnityEngine.Random.Range(0,1.5f), myParticle[i].transform.localPosition.z);
    }
    else
      myParticle[i].SetActive(false);
  }
}

public virtual void Update () {
}
}
