/*
 * Steps through the tutorial pages held in textScript.tutorial. The step index selects the page
 * text, the arrow to show and whether the next button is visible, so arrows and nextButton need an
 * entry for every page. guiObjects holds the page text, the counter text, the next button and the
 * tutorial panel at indices 0 to 3.
 */
using UnityScript.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using I = System.Int32;
using B = System.Boolean;
using GameObject = UnityEngine.GameObject;

[System.Serializable]
public class tutorialScript : MonoBehaviour
{
	private mainScript mS_;
	private textScript tS_;
	public GameObject[] guiObjects;
	public GameObject[] arrows;
	public B[] nextButton;
	public int step;

	public virtual System.Collections.IEnumerator Start()
	{
		this.mS_ = (mainScript)GetComponent(typeof(mainScript)as System.Type);
		this.tS_ = (textScript)GetComponent(typeof(textScript)as System.Type);
		// Waits one frame so the sibling components' Start methods, which load the language texts,
		// have run before the first page is shown.
		yield
		return null;
		SetTutorialText();
	}

	public virtual void BUTTON_Next()
	{
		this.step++;
		// Clamped to the last page, so pressing next there just redraws it.
		if (this.step > this.tS_.tutorial.Length - 1) this.step = this.tS_.tutorial.Length - 1;
		SetTutorialText();
	}

	public virtual void BUTTON_Back()
	{
		this.step--;
		if (this.step < 0) this.step = 0;
		SetTutorialText();
	}

	public virtual void BUTTON_Close_Tutorial()
	{
		this.guiObjects[3].SetActive(false);
	}

	public virtual void SetTutorialText()
	{
		if (!tS_) return;
		((Text)this.guiObjects[0].GetComponent(typeof(Text)as System.Type)).text = this.tS_.tutorial[this.step];
		((Text)this.guiObjects[1].GetComponent(typeof(Text)as System.Type)).text = (step + 1).ToString() + " / " + this.tS_.tutorial.Length.ToString();
		int i;
		// All arrows are hidden first so that only the current step's arrow stays visible.
		for (i = 0; i < arrows.Length; i++) if ((bool)arrows[i]) arrows[i].SetActive(false);
		if ((bool)arrows[this.step]) arrows[this.step].SetActive(true);
		this.guiObjects[2].SetActive(nextButton[this.step]);
	}

	/// <summary>
	/// Advances only when the reported action matches the current step and the tutorial panel is
	/// still open.
	/// </summary>
	public virtual void Action(I i)
	{
		if (i == this.step)
		{
			if (!this.guiObjects[3].activeSelf) return;
			BUTTON_Next();
		}
	}
}
