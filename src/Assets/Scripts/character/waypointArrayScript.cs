using UnityEngine;
using System.Collections;

// Wegpunkte einer Treppe: 0 unten ... 3 oben (charScript.FindWay)
[System.Serializable]
public class waypointArrayScript : MonoBehaviour
{
	/// <summary>
	/// Entries must stay ordered bottom to top; reordering changes the route taken.
	/// </summary>
	public GameObject[] waypoints;
}
