using UnityEngine;
using UnityEngine.UI;

// Eintrag der Raumliste: zeigt seinen Raum, springt beim Klick hin
[System.Serializable]
public class roomButtonScript : MonoBehaviour
{
	public mainScript mS_;

	public objectScript objectScript_;

	private Text myText;

	public virtual void Update()
	{
		if (!objectScript_)
		{
			// Raum wurde abgerissen
			Destroy(gameObject);
			return;
		}
		if (!myText)
		{
			Transform t = transform.Find("Text");
			if (t)
			{
				myText = (Text)t.GetComponent(typeof(Text));
			}
		}
		if (myText)
		{
			string name_ = mS_.RoomName(objectScript_.typ, true);
			if (objectScript_.myName.Length > 0)
			{
				name_ = objectScript_.myName;
			}
			if (myText.text != name_)
			{
				myText.text = name_;
			}
		}
	}

	// Button-Event: Kamera zum Raum, Raum auswaehlen
	public virtual void BUTTON_Click()
	{
		if (!objectScript_)
		{
			return;
		}
		menuScript menuS_ = mS_.menuScript_;
		menuS_.PlaySound(11, true);
		menuS_.cameraScript_.JumpToRoom(objectScript_);
		menuS_.mousePos.x = objectScript_.GetX();
		menuS_.mousePos.y = objectScript_.GetY();
		menuS_.Pick(true);
	}
}
