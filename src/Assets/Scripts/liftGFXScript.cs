/*
 * Each frame, shows or hides the lift's top and bottom graphics, each with its _trans partner,
 * depending on whether the transport map cell above or below the lift's cell is LEER.
 */
using UnityEngine;

//Klasse, die für die Grafik des Aufzugs zuständig ist
[System.Serializable]
public class liftGFXScript : MonoBehaviour
{
	//Nötige Variablen
	private GameObject main_;
	private mainScript mS_;
	
	//GameObject gibt an, was geschlossen/geöffnet werden soll
	public GameObject top;
	public GameObject down;
	
	
	public GameObject top_trans;
	public GameObject down_trans;

	public objectScript objectScript_;

	// ++++++++++++++
	public virtual void Start ()
	{
		FindScript ();
	}
		
	// ++++++++++++++
	public virtual void FindScript ()
	{
		if (!main_)
			main_ = GameObject.Find ("Main");
		if (!mS_)
			mS_ = (mainScript)main_.GetComponent (typeof(mainScript));	
		if (!objectScript_) {
			objectScript_ = (objectScript)GetComponent (typeof(objectScript));
		}
	}
	
	//Open/Close Gfx vom Aufzug passend machen
	// ++++++++++++++
	public virtual void Update ()
	{
		// Keeps calling FindScript until both references are found, so nothing is drawn before
		// then.
		if (!mS_||!objectScript_) {
		FindScript ();
		} else {
			// Cell above (y + 1) is LEER: show the top pieces, otherwise hide them.
			if (mS_.mapScript_.mapTypTransport [objectScript_.GetX (), objectScript_.GetY () + 1] == menuScript.LEER) {
				top.SetActive(true);
				top_trans.SetActive(true);
			}else {
				top.SetActive(false);
				top_trans.SetActive(false);
			}
			// Same check one cell below (y - 1) for the bottom pieces.
			if (mS_.mapScript_.mapTypTransport [objectScript_.GetX (), objectScript_.GetY () - 1] == menuScript.LEER) {
				down.SetActive(true);
				down_trans.SetActive(true);
			}else {
				down.SetActive(false);
				down_trans.SetActive(false);
			}
		}
	}
}
