/*
 * Drives one button in a skill tree. It shows the skill's cost, locks the button until a
 * prerequisite skill is owned, marks owned skills, colors the arrows leading from it, and buys the
 * skill on click. Start finds mainScript, textScript and menuScript on "Main" and the child
 * objects "Schloss", "Inactive" and "Stern". Update then refreshes the tooltip, lock, star and
 * arrows every frame from mS_.skills, the shared ownership flags indexed by skillID. BUTTON_Click
 * changes that state and mS_.skillpoints.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityScript.Lang;
using Boo.Lang;

[Serializable]
public partial class skillButtonScript : MonoBehaviour
{
	private mainScript mS_;

	private menuScript menuS_;

	private textScript tS_;

	private tooltipScript myTooltipS_;

	private GameObject mySchloss;

	private GameObject myInactive;

	private GameObject myStern;

	private Button myButton;

	/// <summary>
	/// Index into mS_.skills and tS_.skills.
	/// </summary>
	public int skillID;

	/// <summary>
	/// Cost in skill points. Values 1 to 4 pick a badge sprite; any other value keeps the sprite
	/// already on "Stufe".
	/// </summary>
	public int neededPoints;

	/// <summary>
	/// Prerequisite buttons. Owning the skill of any one of them unlocks this button, and an empty
	/// array means there is no prerequisite.
	/// </summary>
	public GameObject[] skillAbhaenging;

	public GameObject[] arrowsUnlock;

	public skillButtonScript()
	{
		neededPoints = 1;
	}

	public virtual void Start()
	{
		mS_ = (mainScript)GameObject.Find("Main").GetComponent(typeof(mainScript));
		tS_ = (textScript)GameObject.Find("Main").GetComponent(typeof(textScript));
		menuS_ = (menuScript)GameObject.Find("Main").GetComponent(typeof(menuScript));
		myTooltipS_ = (tooltipScript)((Component)this).GetComponent(typeof(tooltipScript));
		mySchloss = ((Component)((Component)this).transform.Find("Schloss")).gameObject;
		myInactive = ((Component)((Component)this).transform.Find("Inactive")).gameObject;
		myStern = ((Component)((Component)this).transform.Find("Stern")).gameObject;
		myButton = (Button)((Component)this).GetComponent(typeof(Button));
		SetNeededSkillPointsTexture();
		SetTooltip();
	}

	public virtual void Update()
	{
		SetTooltip();
		UpdateSchloss();
		UpdateStern();
		UpdateArrows();
	}

	public virtual void SetTooltip()
	{
		// The tooltip is built only once: if c already has text, the method returns. It also waits
		// until the skill names are loaded.
		if (Extensions.get_length(myTooltipS_.c) > 0)
		{
			return;
		}
		if (Extensions.get_length(tS_.skills) <= 0)
		{
			return;
		}
		// Joins the skill name, text entry 193, a space and the cost; a cost of 2 ends the string
		// with " 2".
		myTooltipS_.c = tS_.skills[skillID] + tS_.text[193] + " " + neededPoints.ToString();
	}

	public virtual void UpdateArrows()
	{
		for (int i = 0; i < Extensions.get_length(arrowsUnlock); i++)
		{
			if ((bool)(UnityEngine.Object)arrowsUnlock[i])
			{
				// Arrows use menu color 9 while this skill is owned and color 10 otherwise.
				if (mS_.skills[skillID])
				{
					((Graphic)(Image)arrowsUnlock[i].GetComponent(typeof(Image))).color = menuS_.colors[9];
				}
				else
				{
					((Graphic)(Image)arrowsUnlock[i].GetComponent(typeof(Image))).color = menuS_.colors[10];
				}
			}
		}
	}

	public virtual void UpdateSchloss()
	{
		if (Extensions.get_length(skillAbhaenging) <= 0)
		{
			mySchloss.SetActive(false);
			myInactive.SetActive(false);
			((Selectable)myButton).interactable = true;
		}
		else
		{
			for (int i = 0; i < Extensions.get_length(skillAbhaenging); i++)
			{
				// This local shadows the field and holds the prerequisite's index, not this
				// button's.
				int skillID = ((skillButtonScript)skillAbhaenging[i].GetComponent(typeof(skillButtonScript))).skillID;
				if (mS_.skills[skillID])
				{
					mySchloss.SetActive(false);
					myInactive.SetActive(false);
					((Selectable)myButton).interactable = true;
					return;
				}
			}
			// Reached only when no prerequisite skill is owned: the lock and overlay are shown and
			// the button is disabled.
			mySchloss.SetActive(true);
			myInactive.SetActive(true);
			((Selectable)myButton).interactable = false;
		}
	}

	public virtual void UpdateStern()
	{
		myStern.SetActive(mS_.skills[skillID]);
	}

	public virtual void SetNeededSkillPointsTexture()
	{
		GameObject gameObject = ((Component)((Component)this).transform.Find("Stufe")).gameObject;
		switch (neededPoints)
		{
		case 1:
			((Image)gameObject.GetComponent(typeof(Image))).sprite = menuS_.guiTextures[0];
			break;
		case 2:
			((Image)gameObject.GetComponent(typeof(Image))).sprite = menuS_.guiTextures[1];
			break;
		case 3:
			((Image)gameObject.GetComponent(typeof(Image))).sprite = menuS_.guiTextures[2];
			break;
		case 4:
			((Image)gameObject.GetComponent(typeof(Image))).sprite = menuS_.guiTextures[3];
			break;
		}
	}

	public virtual void BUTTON_Click()
	{
		menuS_.PlaySound(11, true);
		// For a skill already owned, only the click sound plays.
		if (mS_.skills[skillID])
		{
			return;
		}
		if (mS_.skillpoints < neededPoints)
		{
			// When there are too few points, GUI object 101 is shown instead of buying the skill.
			menuS_.guiObjects[101].SetActive(true);
		}
		else
		{
			mS_.skills[skillID] = true;
			menuS_.PlaySound(17, true);
			// For example, 3 points and a cost of 2 leave 1 point.
			mS_.skillpoints -= neededPoints;
		}
	}
}
