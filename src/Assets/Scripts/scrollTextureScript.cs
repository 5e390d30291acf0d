using System;
using Boo.Lang;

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
		myMaterial = ((UnityEngine.Component)this).gameObject.GetComponent<UnityEngine.Renderer>().material;
		myRenderer = ((UnityEngine.Component)this).gameObject.GetComponent<UnityEngine.Renderer>();
	}

	public virtual void Update()
	{
		bool flag = true;
		if (myRenderer.isVisible == flag)
		{
			if (!((UnityEngine.Object)myMaterial))
			{
				myMaterial = ((UnityEngine.Component)this).gameObject.GetComponent<UnityEngine.Renderer>().material;
			}
			float num = myMaterial.mainTextureOffset.x + UnityEngine.Time.deltaTime * speedX;
			UnityEngine.Vector2 mainTextureOffset = myMaterial.mainTextureOffset;
			float num2;
			UnityEngine.Vector2 vector;
			float num3;
			mainTextureOffset.x = num3 = num;
			UnityEngine.Vector2 vector2;
			myMaterial.mainTextureOffset = vector2 = mainTextureOffset;
			num2 = myMaterial.mainTextureOffset.y + UnityEngine.Time.deltaTime * speedY;
			vector = myMaterial.mainTextureOffset;
			float num4;
			vector.y = num4 = num2;
			UnityEngine.Vector2 vector3;
			myMaterial.mainTextureOffset = vector3 = vector;
		}
	}

	public virtual void Main()
	{
	}
}
