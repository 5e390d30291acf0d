using System;
using UnityEngine;

// eigenes Umgebungslicht fuer die Kamera "CameraSelect" (Markierung gewaehlter Raeume)
[Serializable]
public class CameraRenderSettings : MonoBehaviour
{
	/// <summary>
	/// When unset, it stays the default Color, with all channels 0.
	/// </summary>
	public Color ambientLight;
}
