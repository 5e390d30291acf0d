/*
 * Calls UpdateMe on the lightScript of the same object every frame, passing Time.deltaTime; that
 * component must be present.
 */
using UnityEngine;
using System;

[System.Serializable]
public class lightUpdateScript : MonoBehaviour
{
  private lightScript myLight;

public lightUpdateScript()
{
}



public virtual void Start () {
    myLight     =(lightScript)this.GetComponent(typeof(lightScript));
}

public virtual void Update () {
    myLight.UpdateMe(Time.deltaTime);
}
}
