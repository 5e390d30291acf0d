/*
 * Shows one shared tooltip panel beside the mouse for any number of tooltipScript callers. A
 * caller must call Tooltip every frame while hovered, which adds to the hover timer and sets
 * tooltipOn. If no call arrived since the last Update, Update resets the timer and hides the panel
 * and key picture. Shortcut shows or hides the key hint.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Boo.Lang;

[Serializable]
public class tooltipMainScript : MonoBehaviour
{
	[HideInInspector]
	public mainScript mS_;

	[HideInInspector]
	public textScript tS_;

	[HideInInspector]
	public settingsScript settings_;

	public GameObject tooltipMain;

	public GameObject tooltipText;

	public GameObject tooltipPanel;

	public GameObject picKey;

	public GameObject txtKey;

	private bool tooltipOn;

	/// <summary>
	/// Continuous hover time in seconds. It is reset whenever a frame passes without a Tooltip
	/// call.
	/// </summary>
	private float tooltipTimer;

	public tooltipMainScript()
	{
	}

	public virtual void Start()
	{
		mS_ = (mainScript)((Component)this).GetComponent(typeof(mainScript));
		tS_ = (textScript)((Component)this).GetComponent(typeof(textScript));
		settings_ = (settingsScript)((Component)this).GetComponent(typeof(settingsScript));
	}

	public virtual void Update()
	{
		// A Tooltip call since the last Update keeps the panel visible, and the flag is consumed
		// here.
		if (tooltipOn)
		{
			tooltipOn = false;
			return;
		}
		tooltipTimer = 0;
		if (picKey.activeSelf)
		{
			picKey.SetActive(false);
		}
		tooltipMain.SetActive(false);
	}

	public virtual void Tooltip(string c)
	{
		tooltipTimer += UnityEngine.Time.deltaTime;
		tooltipOn = true;
		// The panel appears only after more than half a second of continuous hover.
		if (!(tooltipTimer <= 0.5f))
		{
			UpdateTooltip(c);
		}
	}

	public virtual void Shortcut(string c)
	{
		// An empty c hides the key picture.
		if (c.Length > 0)
		{
			if (!picKey.activeSelf)
			{
				picKey.SetActive(true);
			}
			((Text)txtKey.GetComponent(typeof(Text))).text = c;
		}
		else if (picKey.activeSelf)
		{
			picKey.SetActive(false);
		}
	}

	public virtual void UpdateTooltip(string tooltipString)
	{
		tooltipMain.SetActive(true);
		((Text)tooltipText.GetComponent(typeof(Text))).text = "\n " + tooltipString + " \n";
		float posX = Input.mousePosition.x;
		float posY = Input.mousePosition.y;
		// The panel size is multiplied by guiScale before the offset math below.
		int width = (int)((RectTransform)tooltipPanel.GetComponent(typeof(RectTransform))).rect.width;
		int height = (int)((RectTransform)tooltipPanel.GetComponent(typeof(RectTransform))).rect.height;
		width = (int)(width * settings_.guiScale);
		height = (int)(height * settings_.guiScale);
		// On the left half of the screen, the panel is placed to the right of the cursor. With
		// width 200 and mouse x 100 on a 1000-wide screen, x is 100+100+40 = 240. On the right
		// half it shifts left by the width.
		posX = Input.mousePosition.x + width * 0.5f;
		if (!(Input.mousePosition.x <= Screen.width * 0.5f))
		{
			posX -= width;
		}
		else
		{
			posX += width * 0.2f;
		}
		// Dividing by guiScale undoes the scaling applied to the panel size above; the same is
		// done for y.
		posX /= settings_.guiScale;
		posY = Input.mousePosition.y + height * 0.5f;
		if (!(Input.mousePosition.y <= Screen.height * 0.5f))
		{
			posY -= height;
		}
		else
		{
			posY += height * 0.2f;
		}
		posY /= settings_.guiScale;
		((RectTransform)tooltipMain.GetComponent(typeof(RectTransform))).anchoredPosition = new UnityEngine.Vector2(posX, posY);
	}
}
