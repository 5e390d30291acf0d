/*
 * Holds an animation name for a slot, defaulting to "Idle".
 */
using System;
using UnityEngine;
using UnityScript.Lang;

[Serializable]
public class slotScript : MonoBehaviour
{
	public string myAnimation;

	public slotScript()
	{
		myAnimation = "Idle";
	}
}
