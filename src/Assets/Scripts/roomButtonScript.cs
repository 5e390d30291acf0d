using UnityEngine;
using UnityEngine.UI;

// Eintrag der Raumliste: zeigt seinen Raum, springt beim Klick hin
[System.Serializable]
public class roomButtonScript : MonoBehaviour
{
	public mainScript mS_;

	public objectScript objectScript_;

	public virtual void Update()
	{
		if (!objectScript_)
		{
			// Raum wurde abgerissen
			Destroy(gameObject);
			return;
		}
		((Text)GetComponentInChildren(typeof(Text))).text = objectScript_.myName.Length > 0 ? objectScript_.myName : mS_.RoomName(objectScript_.typ, true);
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
		// Pick works on mousePos, so the room's cell is written there to select it as if clicked.
		menuS_.mousePos.x = objectScript_.GetX();
		menuS_.mousePos.y = objectScript_.GetY();
		menuS_.Pick(true);
	}
}
