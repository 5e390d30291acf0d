using UnityEngine;
using UnityEngine.UI;

// Eintrag der Personenliste: zeigt seine Person, springt beim Klick hin
[System.Serializable]
public class personenButtonScript : MonoBehaviour
{
	public mainScript mS_;

	public charScript charScript_;

	public virtual void Update()
	{
		// Destroyed persons test false here, so the entry removes itself instead of showing a
		// stale name.
		if (!charScript_)
		{
			// Person ist weg
			Destroy(gameObject);
			return;
		}
		((Text)GetComponentInChildren(typeof(Text))).text = charScript_.myName;
	}

	// Button-Event: Kamera zur Person, Person auswaehlen
	public virtual void BUTTON_Click()
	{
		if (!charScript_)
		{
			return;
		}
		menuScript menuS_ = mS_.menuScript_;
		// Persons outside the tower cannot be jumped to; a notice is shown instead.
		if (charScript_.tag == "CharOutside")
		{
			menuS_.StartCoroutine(menuS_.ShowPersonNichtInTower());
			return;
		}
		menuS_.cameraScript_.JumpToChar(charScript_);
		menuS_.Select_Person(charScript_);
	}
}
