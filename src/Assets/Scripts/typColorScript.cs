/*
 * Overlays a colored box on a placed room object to show its category, with visibility controlled
 * by a menu toggle. InitTypColor must be called with the room's objectScript. It finds the shared
 * scripts, sizes and places the overlay from the room's width and height, then picks a material by
 * category or destroys the overlay's game object. UpdateMe follows the toggle on GUI object 208
 * and relies on FindScripts having run first.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class typColorScript : MonoBehaviour
{
	private GameObject main_;

	private mainScript mS_;

	private menuScript menuS_;

	private Toggle typToggle;

	private MeshRenderer myMeshRenderer;

	/// <summary>
	/// Indexed by category in the order checked in InitTypColor. Index 6 is the highest used, so
	/// the array needs at least seven entries.
	/// </summary>
	public Material[] col_materials;

	public objectScript myObjectScript_;

	public typColorScript()
	{
	}

	public virtual void Start()
	{
		FindScripts();
	}

	/// <summary>
	/// Each reference is looked up only while it is still missing, so this method can be called
	/// repeatedly. menuS_ must be found before typToggle, because the toggle comes from its
	/// guiObjects.
	/// </summary>
	public virtual void FindScripts()
	{
		if (!(bool)(UnityEngine.Object)main_)
		{
			main_ = GameObject.Find("Main");
		}
		if (!(bool)(UnityEngine.Object)mS_)
		{
			mS_ = (mainScript)main_.GetComponent(typeof(mainScript));
		}
		if (!(bool)(UnityEngine.Object)menuS_)
		{
			menuS_ = (menuScript)main_.GetComponent(typeof(menuScript));
		}
		if (!(bool)(UnityEngine.Object)typToggle)
		{
			// GUI object 208 holds the toggle that controls visibility of every overlay.
			typToggle = (Toggle)menuS_.guiObjects[208].GetComponent(typeof(Toggle));
		}
		if (!(bool)(UnityEngine.Object)myMeshRenderer)
		{
			myMeshRenderer = (MeshRenderer)((Component)this).GetComponent(typeof(MeshRenderer));
		}
	}

	public virtual void InitTypColor(objectScript objScript_)
	{
		FindScripts();
		myObjectScript_ = objScript_;
		float num;
		UnityEngine.Vector3 localPosition;
		float num2;
		UnityEngine.Vector3 localPosition2;
		float num3;
		UnityEngine.Vector3 localPosition3;
		int num4;
		UnityEngine.Vector3 localScale;
		float num5;
		UnityEngine.Vector3 localScale2;
		int num6;
		UnityEngine.Vector3 localScale3;
		float num7;
		UnityEngine.Vector3 localPosition4;
		float num8;
		UnityEngine.Vector3 localPosition5;
		float num9;
		UnityEngine.Vector3 localPosition6;
		int num10;
		UnityEngine.Vector3 localScale4;
		float num11;
		UnityEngine.Vector3 localScale5;
		int num12;
		UnityEngine.Vector3 localScale6;
		// For a room one unit high, x centers the box on the room's width: mySize 3 gives 1.5 -
		// 0.5 = 1. y 0.475 and z -0.49 place it just in front of the room, and the scale is mySize
		// by 1.95 by 1.
		if (myObjectScript_.myHeight == 1)
		{
			num = (float)myObjectScript_.mySize * 0.5f - 0.5f;
			// Each component is set by copying the vector out of the Transform, changing one field
			// and writing the vector back, because the property returns a struct copy.
			localPosition = ((Component)this).transform.localPosition;
			float num13;
			localPosition.x = num13 = num;
			UnityEngine.Vector3 vector;
			((Component)this).transform.localPosition = vector = localPosition;
			num2 = 0.475f;
			localPosition2 = ((Component)this).transform.localPosition;
			float num14;
			localPosition2.y = num14 = num2;
			UnityEngine.Vector3 vector2;
			((Component)this).transform.localPosition = vector2 = localPosition2;
			num3 = -0.49f;
			localPosition3 = ((Component)this).transform.localPosition;
			float num15;
			localPosition3.z = num15 = num3;
			UnityEngine.Vector3 vector3;
			((Component)this).transform.localPosition = vector3 = localPosition3;
			num4 = myObjectScript_.mySize;
			localScale = ((Component)this).transform.localScale;
			float num16;
			localScale.x = num16 = num4;
			UnityEngine.Vector3 vector4;
			((Component)this).transform.localScale = vector4 = localScale;
			num5 = 1.95f;
			localScale2 = ((Component)this).transform.localScale;
			float num17;
			localScale2.y = num17 = num5;
			UnityEngine.Vector3 vector5;
			((Component)this).transform.localScale = vector5 = localScale2;
			num6 = 1;
			localScale3 = ((Component)this).transform.localScale;
			float num18;
			localScale3.z = num18 = num6;
			UnityEngine.Vector3 vector6;
			((Component)this).transform.localScale = vector6 = localScale3;
		}
		else if (myObjectScript_.myHeight == 2)
		{
			// A two-high room uses the same x, z and width, with y 1.475 and height 3.95. Any
			// other height leaves the transform unchanged.
			num7 = (float)myObjectScript_.mySize * 0.5f - 0.5f;
			localPosition4 = ((Component)this).transform.localPosition;
			float num19;
			localPosition4.x = num19 = num7;
			UnityEngine.Vector3 vector7;
			((Component)this).transform.localPosition = vector7 = localPosition4;
			num8 = 1.475f;
			localPosition5 = ((Component)this).transform.localPosition;
			float num20;
			localPosition5.y = num20 = num8;
			UnityEngine.Vector3 vector8;
			((Component)this).transform.localPosition = vector8 = localPosition5;
			num9 = -0.49f;
			localPosition6 = ((Component)this).transform.localPosition;
			float num21;
			localPosition6.z = num21 = num9;
			UnityEngine.Vector3 vector9;
			((Component)this).transform.localPosition = vector9 = localPosition6;
			num10 = myObjectScript_.mySize;
			localScale4 = ((Component)this).transform.localScale;
			float num22;
			localScale4.x = num22 = num10;
			UnityEngine.Vector3 vector10;
			((Component)this).transform.localScale = vector10 = localScale4;
			num11 = 3.95f;
			localScale5 = ((Component)this).transform.localScale;
			float num23;
			localScale5.y = num23 = num11;
			UnityEngine.Vector3 vector11;
			((Component)this).transform.localScale = vector11 = localScale5;
			num12 = 1;
			localScale6 = ((Component)this).transform.localScale;
			float num24;
			localScale6.z = num24 = num12;
			UnityEngine.Vector3 vector12;
			((Component)this).transform.localScale = vector12 = localScale6;
		}
		// The first matching flag wins in this order, so an object with several flags gets the
		// earliest one.
		if (myObjectScript_.isOffice)
		{
			((Renderer)myMeshRenderer).material = col_materials[3];
		}
		else if (myObjectScript_.isShop)
		{
			((Renderer)myMeshRenderer).material = col_materials[5];
		}
		else if (myObjectScript_.isHotel)
		{
			((Renderer)myMeshRenderer).material = col_materials[2];
		}
		else if (myObjectScript_.isRestaurant)
		{
			((Renderer)myMeshRenderer).material = col_materials[4];
		}
		else if (myObjectScript_.isWohnung)
		{
			((Renderer)myMeshRenderer).material = col_materials[6];
		}
		else if (myObjectScript_.IsAttraktion())
		{
			((Renderer)myMeshRenderer).material = col_materials[1];
		}
		else if (myObjectScript_.IsService())
		{
			((Renderer)myMeshRenderer).material = col_materials[0];
		}
		else
		{
			// An object in no category gets no overlay: the whole game object is removed.
			UnityEngine.Object.Destroy(((Component)this).gameObject);
		}
	}

	public virtual void UpdateMe()
	{
		// enabled is written only when its value would change.
		if (typToggle.isOn)
		{
			if (!((Renderer)myMeshRenderer).enabled)
			{
				((Renderer)myMeshRenderer).enabled = true;
			}
		}
		else if (((Renderer)myMeshRenderer).enabled)
		{
			((Renderer)myMeshRenderer).enabled = false;
		}
	}
}
