/*
 * Loads the interface text for one language through the sibling loadTextFiles component. Each
 * LoadTextXX method only passes a two-letter code to LoadTextRAW, which builds the per-language
 * paths and first loads the language-independent credits and ambience files.
 * settingsScript.SetLanguage calls into this class, and tutorialScript reads the tutorial array.
 * GetCharName also uses the loader's random name lists.
 */
using UnityScript.Lang;
using System;
using System.Runtime.CompilerServices;
using Boo.Lang;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

[System.Serializable]
public class textScript : MonoBehaviour
{
	private mainScript mS_;
	private loadTextFiles ltS_;
	public System.String[] text;
	public System.String[] rooms;
	public System.String[] credits;
	public System.String[] scenario;
	public System.String[] skills;
	public System.String[] ambience;
	public System.String[] keys;
	public System.String[] tutorial;

	public virtual void Start()
	{
		LoadScripts();
	}

	public virtual void LoadScripts()
	{
		// Fetched lazily, so the loaders work even when another component's Start calls them
		// before this Start has run.
		if (!mS_) mS_ = (mainScript)GetComponent(typeof(mainScript)as System.Type);
		if (!ltS_) ltS_ = (loadTextFiles)GetComponent(typeof(loadTextFiles)as System.Type);
	}

	public virtual void LoadTextGerman()
	{
		LoadTextRAW("GE");
	}

	public virtual void LoadTextEnglisch()
	{
		LoadTextRAW("EN");
	}

	public virtual void LoadTextItalien()
	{
		LoadTextRAW("IT");
	}

	public virtual void LoadTextTurkey()
	{
		LoadTextRAW("TU");
	}

	public virtual void LoadTextFrench()
	{
		LoadTextRAW("FR");
	}

	public virtual void LoadTextCzech()
	{
		LoadTextRAW("CZ");
	}

	public virtual void LoadTextPolish()
	{
		LoadTextRAW("PL");
	}

	public virtual void LoadTextRussia()
	{
		LoadTextRAW("RU");
	}

	public virtual void LoadTextPortuguese()
	{
		LoadTextRAW("PT");
	}

	public virtual void LoadTextJapanese()
	{
		LoadTextRAW("JA");
	}

	public virtual void LoadTextSpain()
	{
		LoadTextRAW("ES");
	}

	public virtual void LoadTextChina()
	{
		LoadTextRAW("CN");
	}

	public virtual void LoadTextUngarn()
	{
		LoadTextRAW("HU");
	}

	public virtual void LoadTextHolland()
	{
		LoadTextRAW("NL");
	}

	public virtual void LoadTextKorea()
	{
		LoadTextRAW("KO");
	}

	public virtual void LoadTextBrazil()
	{
		LoadTextRAW("BR");
	}

	public virtual void LoadTextChinaTraditional()
	{
		LoadTextRAW("CT");
	}

	public virtual void LoadTextBulgarian()
	{
		LoadTextRAW("BG");
	}

	/// <summary>
	/// Paths follow "&lt;code&gt;/&lt;Kind&gt;_&lt;code&gt;.txt"; for "GE" the texts come from
	/// "GE/Text_GE.txt".
	/// </summary>
	public virtual void LoadTextRAW(System.String lang)
	{
		LoadScripts();
		MussNichtUebersetztWerden();
		ltS_.LoadTexts(lang + "/Text_" + lang + ".txt");
		ltS_.LoadRooms(lang + "/Rooms_" + lang + ".txt");
		ltS_.LoadScenario(lang + "/Scenario_" + lang + ".txt");
		ltS_.LoadSkills(lang + "/Skills_" + lang + ".txt");
		ltS_.LoadKeys(lang + "/Keys_" + lang + ".txt");
		ltS_.LoadTutorial(lang + "/Tutorial_" + lang + ".txt");
	}

	/// <summary>
	///
	/// zB. Credits (werden nicht, bzw. muessen dann manuell ueberetzt werden)
	///
	/// </summary>
	public virtual void MussNichtUebersetztWerden()
	{
		LoadScripts();
		ltS_.LoadCredits("Credits.txt");
		ltS_.LoadAmbience("Ambience.txt");
	}

	/// <summary>
	/// The first name depends on the flag, but the second name is always drawn from the male list,
	/// giving "&lt;male or female name&gt; &lt;male name&gt;".
	/// </summary>
	public virtual System.String GetCharName(bool male)
	{
		string charName = string.Empty;
		if (male) charName = ltS_.GetRandomMaleName();
		else charName = ltS_.GetRandomFemaleName();
		charName = charName + (" " + ltS_.GetRandomMaleName());
		return charName;
	}
}
