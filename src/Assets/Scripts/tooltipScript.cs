/*
 * Gives its object a hover tooltip. Start adds a newTooltip component, and Update reads its on
 * flag each frame. While the flag is set, Update sends the shortcut text and the tooltip string to
 * the tooltipMainScript on "Main".
 */
using System;
using UnityEngine;
using Boo.Lang;

[Serializable]
public class tooltipScript : MonoBehaviour
{
	private tooltipMainScript tmS_;

	private newTooltip mouseOver_;

	public int textID;

	public string textArray;

	public string c;

	public int shortcut;

	public tooltipScript()
	{
		textArray = string.Empty;
		shortcut = -1;
	}

	public virtual void Start()
	{
		GameObject main = GameObject.Find("Main");
		if ((bool)(UnityEngine.Object)main)
		{
			tmS_ = (tooltipMainScript)main.GetComponent(typeof(tooltipMainScript));
		}
		((Component)this).gameObject.AddComponent(typeof(newTooltip));
		mouseOver_ = (newTooltip)((Component)this).GetComponent(typeof(newTooltip));
	}

	public virtual void Update()
	{
		if (mouseOver_.on)
		{
			tmS_.Shortcut(SetShortcut());
			// With textArray empty, c is used as it was set. Otherwise c is reloaded each hovered
			// frame from the "text" or "rooms" array at textID.
			if (textArray.Length <= 0)
			{
				if (c.Length > 0)
				{
					tmS_.Tooltip(c);
				}
			}
			else
			{
				SetText();
				if (c.Length > 0)
				{
					tmS_.Tooltip(c);
				}
			}
		}
	}

	public virtual void SetText()
	{
		if (textArray == "text")
		{
			c = tmS_.tS_.text[textID];
		}
		else if (textArray == "rooms")
		{
			c = tmS_.tS_.rooms[textID];
		}
		c = c.Replace("<br>", "\n");
	}

	public virtual string SetShortcut()
	{
		string result;
		// A negative shortcut gives an empty string, which hides the key hint.
		if (shortcut <= -1)
		{
			result = string.Empty;
		}
		else
		{
			string text = tmS_.tS_.keys[shortcut];
			text = text.Replace("<br>", "\n");
			result = text;
		}
		return result;
	}
}
