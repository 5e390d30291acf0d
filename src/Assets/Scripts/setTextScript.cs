/*
 * Fills a UI Text component with a localized string chosen by textArray and textID from the
 * textScript on "Main". It rewrites the text only when the settings language differs from the one
 * it last wrote for. Awake calls Update directly, so the text can be set before the first frame.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public class setTextScript : MonoBehaviour
{
	public int textID;

	public string textArray;

	private mainScript mS_;

	private textScript tS_;

	private Text textComp;

	private settingsScript settingS_;

	/// <summary>
	/// Holds the language the current text was built for. The starting value of -1 matches no
	/// language, so the first successful Update always writes.
	/// </summary>
	private int language;

	public setTextScript()
	{
		textArray = "text";
		language = -1;
	}

	public virtual void Awake()
	{
		textComp = (Text)((Component)this).GetComponent(typeof(Text));
		Update();
	}

	public virtual void FindScripts()
	{
		GameObject main = GameObject.Find("Main");
		if ((bool)(UnityEngine.Object)main)
		{
			mS_ = (mainScript)main.GetComponent(typeof(mainScript));
			tS_ = (textScript)main.GetComponent(typeof(textScript));
			settingS_ = (settingsScript)main.GetComponent(typeof(settingsScript));
		}
	}

	public virtual void Update()
	{
		if (!(bool)(UnityEngine.Object)mS_)
		{
			FindScripts();
		}
		if (language == settingS_.language)
		{
			return;
		}
		// Until textScript has loaded its strings, Update returns without recording the language,
		// so it tries again next frame.
		if (Extensions.get_length(tS_.text) <= 0)
		{
			return;
		}
		if (!(bool)(UnityEngine.Object)textComp)
		{
			textComp = (Text)((Component)this).GetComponent(typeof(Text));
		}
		RemoveText();
		// If textArray names none of the arrays below, the label is left empty.
		string text = string.Empty;
		if (textArray == "text")
		{
			text = tS_.text[textID];
		}
		else if (textArray == "rooms")
		{
			text = tS_.rooms[textID];
		}
		else if (textArray == "skills")
		{
			text = tS_.skills[textID];
		}
		else if (textArray == "credits")
		{
			text = tS_.credits[textID];
		}
		else if (textArray == "tutorial")
		{
			text = tS_.tutorial[textID];
		}
		// Markers in the source strings become line breaks, and "</>" becomes a hyphen followed by
		// a break.
		text = text.Replace("<br>", "\n");
		text = text.Replace("</>", "-\n");
		textComp.text = text;
		// The language is recorded only after a write, so any early return above leads to a retry.
		language = settingS_.language;
	}

	public virtual void RemoveText()
	{
		if (textID < 0)
		{
			return;
		}
		if ((bool)(UnityEngine.Object)textComp)
		{
			textComp.text = string.Empty;
		}
	}
}
