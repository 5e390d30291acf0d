/*
 * Keeps a UI button placed over one plot in the world. The button is found by the name
 * BUTTON_GRUND plus ID, and only IDs 1 to 6 do anything. The button is hidden while the plot's
 * renderer is off-screen, or when both neighboring entries in mS_.grundstuecke test true.
 * Otherwise, each frame projects a point at the plot's x and a fixed yPos height into screen
 * space, then copies it into the button's anchoredPosition.
 */
using UnityEngine;
using System;

[System.Serializable]
public class grundstueckScript : MonoBehaviour
{
  private  GameObject main_;
  private  mainScript mS_;
  private  MeshRenderer myRenderer;
  private  GameObject camera_;
  private  Camera cam_;
  public   GameObject myButton;
  public   Int32      ID;
  public   float         yPos=20;

public grundstueckScript()
{
}

public virtual void Start () {
  main_ =GameObject.Find("Main");
  camera_ = GameObject.Find("Camera");
  cam_    =(Camera)camera_.GetComponent(typeof(Camera));
  mS_     =(mainScript)main_.GetComponent(typeof(mainScript));
  myRenderer  =(MeshRenderer)this.GetComponent(typeof(MeshRenderer));
  FindMyButton();
}

public virtual void Update () {
  if(ID<1 || ID>6)
    return;

  FindMyButton();

  if(!myRenderer.isVisible)
  {
    HideButton();
    return;
  }

  // For ID 3 this checks entries 2 and 4, and the button stays up while either one is false.
  if(mS_.grundstuecke[ID-1] && mS_.grundstuecke[ID+1])
  {
    HideButton();
    return;
  }

  if(!myButton)
    return;

  if(!myButton.activeSelf)
    myButton.SetActive(true);

  // The screen position in pixels is used directly as the anchored position. x and y are written
  // in two separate steps.
  Vector3 screenPoint = cam_.WorldToScreenPoint(new Vector3(this.transform.position.x, yPos, 0));
  ((RectTransform) myButton.GetComponent(typeof(RectTransform))).anchoredPosition= new Vector2(screenPoint.x, ((RectTransform) myButton.GetComponent(typeof(RectTransform))).anchoredPosition.y);
  ((RectTransform) myButton.GetComponent(typeof(RectTransform))).anchoredPosition= new Vector2(((RectTransform) myButton.GetComponent(typeof(RectTransform))).anchoredPosition.x, screenPoint.y);
}

public virtual void HideButton() {
  if(!myButton)
    return;

  if(myButton.activeSelf==true)
    myButton.SetActive(false);
}


public virtual void FindMyButton() {
  if(ID<1 || ID>6)
    return;

  // The name is searched only while no button is stored. Update calls this every frame, so a
  // button that cannot be found is logged every frame.
  if(!myButton)
    myButton=GameObject.Find("BUTTON_GRUND"+ID.ToString());

  if(!myButton)
    Debug.Log("Grundstück-Button nicht gefunden: "+ID.ToString());

}
}
