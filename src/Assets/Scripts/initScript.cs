using UnityEngine;

[System.Serializable]
public class initScript : MonoBehaviour
{
		//Debugmodus
		public bool debug;
		
		/// <summary>
		/// Values set in the Unity Inspector override these field defaults.
		/// </summary>
		public float yOffset = 2f;
		
		public int yGround = 9;
		
	// ++++++++++++++
	public virtual void Awake ()
	{
		//sollte dafür sorgen, dass die Anzahl der Frames pro Sekunde nach dem Starten des Spiels erhöht wird	
		Application.targetFrameRate = 60;
	}
		
	// ++++++++++++++
	public virtual void Start ()
	{
	}
	
	// ++++++++++++++
	public virtual void Update ()
	{
	}
}
