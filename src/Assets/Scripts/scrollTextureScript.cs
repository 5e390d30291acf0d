/*
 * Scrolls the texture of this object's renderer material at speedX and speedY texture units per
 * second, but only while the renderer is visible to a camera. Start caches the material and
 * renderer, and Update fetches the material again if it is missing.
 */
using System;

[Serializable]
public class scrollTextureScript : UnityEngine.MonoBehaviour
{
	private UnityEngine.Material myMaterial;

	private UnityEngine.Renderer myRenderer;

	public float speedX;

	public float speedY;

	public scrollTextureScript()
	{
	}

	public virtual void Start()
	{
		myMaterial = gameObject.GetComponent<UnityEngine.Renderer>().material;
		myRenderer = gameObject.GetComponent<UnityEngine.Renderer>();
	}

	public virtual void Update()
	{
		if (myRenderer.isVisible)
		{
			if (!myMaterial)
			{
				myMaterial = gameObject.GetComponent<UnityEngine.Renderer>().material;
			}
			UnityEngine.Vector2 mainTextureOffset = myMaterial.mainTextureOffset;
			// Scaling by deltaTime keeps the speed frame-rate independent; for example, speedX 0.5
			// moves the offset half a texture width each second.
			mainTextureOffset.x += UnityEngine.Time.deltaTime * speedX;
			mainTextureOffset.y += UnityEngine.Time.deltaTime * speedY;
			myMaterial.mainTextureOffset = mainTextureOffset;
		}
	}
}
