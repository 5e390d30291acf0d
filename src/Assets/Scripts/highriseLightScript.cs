/*
 * Hides a renderer at start. When SetLight is run as a coroutine, it turns the renderer on or off
 * after a random delay.
 */
using UnityEngine;
using System;
using System.Collections;

[System.Serializable]
public class highriseLightScript : MonoBehaviour
{
  private Renderer myRenderer;

public highriseLightScript()
{
}



public virtual void Start () {
  myRenderer = (Renderer)this.GetComponent(typeof(Renderer));
  myRenderer.enabled=false;
}



public virtual IEnumerator SetLight (bool b) {
  // The integer Range gives a whole-second wait of 0 to 3 seconds, so lights switched together
  // change at different times.
  yield return new WaitForSeconds(UnityEngine.Random.Range(0,4));
  myRenderer.enabled=b;
}
}
