/*
 * Stretches this object to exactly cover the main camera's view at the object's own depth, once on
 * Start. It centres the object between the screen's lower-left and upper-right world corners and
 * scales it to their width and height.
 */
using System;
using UnityEngine;

// "BackgroundPlane" (ein 1x1-Quad vor der Kamera) auf Bildschirmgroesse ziehen
[System.Serializable]
public class FillScreen : MonoBehaviour
{
	public virtual void Start()
	{
		UpdatePlane();
	}

	public virtual void UpdatePlane()
	{
		Camera cam_ = Camera.main;	// die Kamera, die die Plane zeigt
		float distance = Math.Abs(transform.position.z - cam_.transform.position.z);
		Vector3 links_unten = cam_.ScreenToWorldPoint(new Vector3(0, 0, distance));
		Vector3 rechts_oben = cam_.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, distance));

		transform.position = new Vector3((links_unten.x + rechts_oben.x) * 0.5f, (links_unten.y + rechts_oben.y) * 0.5f, transform.position.z);
		transform.localScale = new Vector3(Math.Abs(rechts_oben.x - links_unten.x), Math.Abs(rechts_oben.y - links_unten.y), 1);
	}
}
