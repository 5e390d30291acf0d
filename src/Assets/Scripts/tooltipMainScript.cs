using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Boo.Lang;
using Boo.Lang.Runtime;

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
		bool flag = true;
		if (tooltipOn == flag)
		{
			tooltipOn = false;
			return;
		}
		tooltipTimer = 0;
		if (picKey.activeSelf == flag)
		{
			picKey.SetActive(false);
		}
		tooltipMain.SetActive(false);
	}

	public virtual void Tooltip(string c)
	{
		tooltipTimer += UnityEngine.Time.deltaTime;
		tooltipOn = true;
		if (!(tooltipTimer <= 0.5f))
		{
			UpdateTooltip(c);
		}
	}

	public virtual void Shortcut(string c)
	{
		bool flag = true;
		if (Extensions.get_length(c) > 0)
		{
			if (!picKey.activeSelf)
			{
				picKey.SetActive(true);
			}
			((Text)txtKey.GetComponent(typeof(Text))).text = c;
		}
		else if (picKey.activeSelf == flag)
		{
			picKey.SetActive(false);
		}
	}

	public virtual void UpdateTooltip(string tooltipString)
	{
		tooltipMain.SetActive(true);
		((Text)tooltipText.GetComponent(typeof(Text))).text = RuntimeServices.op_Addition(RuntimeServices.op_Addition("\n ", tooltipString), " \n");
		float num = Input.mousePosition.x;
		float num2 = Input.mousePosition.y;
		int num3 = (int)((RectTransform)tooltipPanel.GetComponent(typeof(RectTransform))).rect.width;
		int num4 = (int)((RectTransform)tooltipPanel.GetComponent(typeof(RectTransform))).rect.height;
		num3 = (int)(num3 * settings_.guiScale);
		num4 = (int)(num4 * settings_.guiScale);
		num = Input.mousePosition.x + num3 * 0.5f;
		if (!(Input.mousePosition.x <= Screen.width * 0.5f))
		{
			num -= num3;
		}
		else
		{
			num += num3 * 0.2f;
		}
		num /= settings_.guiScale;
		num2 = Input.mousePosition.y + num4 * 0.5f;
		if (!(Input.mousePosition.y <= Screen.height * 0.5f))
		{
			num2 -= num4;
		}
		else
		{
			num2 += num4 * 0.2f;
		}
		num2 /= settings_.guiScale;
		((RectTransform)tooltipMain.GetComponent(typeof(RectTransform))).anchoredPosition = new UnityEngine.Vector2(num, num2);
	}

	public virtual void Main()
	{
	}
}
