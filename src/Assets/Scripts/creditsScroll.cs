using UnityEngine;
using System;

// laesst "CreditsText" nach oben laufen, mainMenuScript.BUTTON_Credits setzt yPos zurueck
[System.Serializable]
public class creditsScroll : MonoBehaviour
{
  public  float         yPos=-26;
  private float         speed=30;    // Pixel pro Sekunde

  private RectTransform myRect;


public virtual void Start () {
  myRect=(RectTransform)this.GetComponent(typeof(RectTransform));
}

public virtual void Update () {
  yPos+=speed*Time.deltaTime;

  Vector2 pos=myRect.anchoredPosition;
  pos.y=yPos;
  myRect.anchoredPosition=pos;
}
}
