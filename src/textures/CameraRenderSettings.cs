using System;
using UnityEngine;

// eigenes Umgebungslicht fuer die Kamera "CameraSelect" (Markierung gewaehlter Raeume)
[Serializable]
public class CameraRenderSettings : MonoBehaviour
{
	public Color ambientLight;

	private Color orgAmbientLight;

	public virtual void OnPreRender()
	{
		orgAmbientLight = RenderSettings.ambientLight;
		RenderSettings.ambientLight = ambientLight;
	}

	public virtual void OnPostRender()
	{
		RenderSettings.ambientLight = orgAmbientLight;
	}
}
