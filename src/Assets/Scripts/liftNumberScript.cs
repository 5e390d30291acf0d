/*
 * Colors a lift floor indicator by choosing its material from the lift grids in mapScript, read at
 * the root object's cell. Start caches the renderer and the map. If the root has a child named
 * VisibleCheck, Start also caches that child's renderer, which Update uses to skip all work while
 * it is off-screen.
 */
using UnityEngine;
using System;

[System.Serializable]
public class liftNumberScript : MonoBehaviour
{
	public Material matUnselect;
	public Material matSelect;
	public Material matClose;
	public Material matWarteetage;
	private Renderer myRenderer;
	private mapScript mapScript_;

	//for invisible scripts
	private Renderer visibleCheckRenderer;


public liftNumberScript()
{
}

public virtual void Start () {
  myRenderer = (Renderer)this.gameObject.GetComponent(typeof(Renderer));
  mapScript_ = (mapScript)GameObject.Find("Main").GetComponent(typeof(mapScript));

	if(!visibleCheckRenderer)
	{
		Transform vCheck = this.transform.root.transform.Find("VisibleCheck");
		if(vCheck)
			visibleCheckRenderer=(Renderer)vCheck.gameObject.GetComponent(typeof(Renderer));
	}
}


/// <summary>
/// If there is no VisibleCheck renderer, the indicator is always treated as visible.
/// </summary>
public virtual Boolean IsVisible() {
	if(!visibleCheckRenderer)
		return true;

	return visibleCheckRenderer.isVisible;
}

public virtual void Update () {
	if(!IsVisible())
		return;

  int x= mapScript_.GetX(this.transform.root.transform.gameObject);
  int y= mapScript_.GetY(this.transform.root.transform.gameObject);
  // The grids are checked in priority order: waiting floor, closed, then called from outside or
  // inside. A cell that is both closed and called shows matClose.
  if(mapScript_.mapLiftWarteetage[x,y]==true)
    myRenderer.material=matWarteetage;
  else if(mapScript_.mapLiftClose[x,y]==true)
    myRenderer.material=matClose;
  else if(mapScript_.mapWaitForLift[x,y]==true || mapScript_.mapWaitForLiftInner[x,y]==true)
    myRenderer.material=matSelect;
  else
    myRenderer.material=matUnselect;


}
}
