/*
 * Makes the attached camera render into a RenderTexture sized to Screen.width by Screen.height and
 * shows that texture on targetRenderer's material. Start builds it once, and CreateRenderTexture
 * can be called again to rebuild it at the current screen size.
 */
using System;
using UnityEngine;

// "CameraBackground": rendert in eine RenderTexture in Bildschirmgroesse, die "BackgroundPlane" zeigt
[System.Serializable]
public class renderTextureScript : MonoBehaviour
{
	public Renderer targetRenderer;	// Renderer von "BackgroundPlane"

	private RenderTexture renderTexture_;

	public virtual void Start()
	{
		CreateRenderTexture();
	}

	public virtual void CreateRenderTexture()
	{
		Camera cam_ = (Camera)GetComponent(typeof(Camera));
		if (renderTexture_)
		{
			// The camera is unhooked before the old texture is released and destroyed, so it no
			// longer renders into it.
			cam_.targetTexture = null;
			renderTexture_.Release();
			Destroy(renderTexture_);
		}
		renderTexture_ = new RenderTexture(Screen.width, Screen.height, 24);
		cam_.targetTexture = renderTexture_;
		if ((bool)targetRenderer) targetRenderer.material.mainTexture = renderTexture_;
	}

	public virtual void OnDestroy()
	{
		if (renderTexture_)
		{
			renderTexture_.Release();
			Destroy(renderTexture_);
		}
	}
}
