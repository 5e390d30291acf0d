using UnityEngine;
using System.Collections;

// Sekunden seit der letzten Aktivierung (guiObjects[93], XP-Meldung)
[System.Serializable]
public class disableScript : MonoBehaviour {
	/// <summary>
	/// Reset to zero on every enable, so it only measures the current visible period.
	/// </summary>
	public float alive;

	public virtual void OnEnable(){ alive = 0; }
	public virtual void Update(){ alive += Time.deltaTime; }
}
