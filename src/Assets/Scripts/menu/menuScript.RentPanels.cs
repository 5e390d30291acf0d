/*
 * Refreshes two detail panels for a selected objectScript room, and handles two buttons that move
 * the camera to the person attached to a room. Each Update method returns early unless its panel
 * root in guiObjects is active and its selection field is set. It then writes the title, the
 * condition percentage and bar, the consumption icons, the four balken_ fields and the sign
 * colours. A chain of branches then picks a single message view. Construction, renovation and
 * unreachable-cell views call RenderGuiCharacter(0), and every other view calls
 * RenderGuiCharacter(1).
 */
using UnityEngine;
using UnityEngine.UI;
public partial class menuScript : MonoBehaviour {
	public virtual void Update_Panel_RoomEigener (){
	  // c stays true for the whole method, so every ==c comparison tests for true and every
	  // SetActive(c) shows an object.
	  bool c= true;
		if(guiObjects[72].activeSelf==false)return;
		if((selected_Update_Panel_RoomEigener==null))return;
		objectScript a= selected_Update_Panel_RoomEigener;
		guiObjects[223].GetComponent<Text>().text=((string)("••• ")+mS_.RoomName(a.typ,c));
		a.ColorizeRoom(7);
		a.ActivateDistanceQuad();
		// The label and the bar share one condition value: RoundToInt gives the text and the 0.01
		// factor gives the fill. For example, 73.6 shows as "74%" with fill 0.736, and 100 fills
		// the bar completely.
		guiObjects[140].GetComponent<Text>().text=(Mathf.RoundToInt(a.GetZustand()).ToString()+"%");
		guiObjects[141].GetComponent<Image>().fillAmount=(a.GetZustand()*0.01f);
		// Each consumption icon is shown only while its consumption value is positive, so zero or
		// a negative value hides it.
		if((a.stromVerbrauch>0))guiObjects[306].SetActive(c); else guiObjects[306].SetActive(false);
		if((a.wasserVerbrauch>0))guiObjects[307].SetActive(c); else guiObjects[307].SetActive(false);
		if((a.multimediaVerbrauch>0))guiObjects[308].SetActive(c); else guiObjects[308].SetActive(false);
		// Mathf.Abs makes each balken_ value non-negative before the clamp, so only the upper
		// bound of 1 can change it. A value of -2.5 becomes 2.5 and is then stored as 1.
		balken_qualitaet= Mathf.Abs(a.GetQuality());
		if(!(balken_qualitaet>=-1))balken_qualitaet=-1;
		if(!(balken_qualitaet<=1))balken_qualitaet=1;
		balken_laerm= Mathf.Abs(a.GetLaerm());
		if(!(balken_laerm>=-1))balken_laerm=-1;
		if(!(balken_laerm<=1))balken_laerm=1;
		balken_schmutz= Mathf.Abs(a.GetSchmutz());
		if(!(balken_schmutz>=-1))balken_schmutz=-1;
		if(!(balken_schmutz<=1))balken_schmutz=1;
		balken_sicherheit= Mathf.Abs(a.GetSicherheit());
		if(!(balken_sicherheit>=-1))balken_sicherheit=-1;
		if(!(balken_sicherheit<=1))balken_sicherheit=1;
		// colors[4] marks a strictly positive value and colors[5] marks zero or below. Note that
		// schmutz drives image 162 and sicherheit drives image 161, not the reverse.
		if(!(a.qualitaet<=0))(guiObjects[159].GetComponent<Image>()).color=colors[4]; else (guiObjects[159].GetComponent<Image>()).color=colors[5];
		if(!(a.laerm<=0))(guiObjects[160].GetComponent<Image>()).color=colors[4]; else (guiObjects[160].GetComponent<Image>()).color=colors[5];
		if(!(a.schmutz<=0))(guiObjects[162].GetComponent<Image>()).color=colors[4]; else (guiObjects[162].GetComponent<Image>()).color=colors[5];
		if(!(a.sicherheit<=0))(guiObjects[161].GetComponent<Image>()).color=colors[4]; else (guiObjects[161].GetComponent<Image>()).color=colors[5];
		// The result of CalcUnterhaltungskosten is cast to long before GetMoney formats it, which
		// drops any fractional part.
		guiObjects[76].GetComponent<Text>().text=((string)("$")+mS_.GetMoney((long)a.CalcUnterhaltungskosten()));
		// Button 150 is interactable only while isOnRenovierung is set.
		if(a.isOnRenovierung==c)guiObjects[150].GetComponent<Button>().interactable=true; else guiObjects[150].GetComponent<Button>().interactable=false;
		// constructTimer is tested before isOnRenovierung here, so a room with both set shows the
		// text at index 160. Update_Panel_RoomMiete tests them in the reverse order.
		if(!(a.constructTimer<=0)){
		  RenderGuiCharacter(0);
			// Every SetActive in these branches is guarded by an activeSelf check, so an object is
			// toggled only when its state actually differs.
			if(guiObjects[74].activeSelf==false)guiObjects[74].SetActive(c);
			guiObjects[151].GetComponent<Text>().text=tS_.text[160];
			if(guiObjects[119].activeSelf==c)guiObjects[119].SetActive(false);
			// Object 153 follows zahlung in every blocked view as well: it is visible only when
			// zahlung is positive.
			if((a.zahlung>0)){if(guiObjects[153].activeSelf==false)guiObjects[153].SetActive(c);} else {if(guiObjects[153].activeSelf==c)guiObjects[153].SetActive(false);}
		}

		else if((a.isOnRenovierung==c)){
		  RenderGuiCharacter(0);
			if(guiObjects[74].activeSelf==false)guiObjects[74].SetActive(c);
			// The renovation text is the string at index 233, then a blank line, then the
			// renovation cost formatted with a dollar sign.
			guiObjects[151].GetComponent<Text>().text=(((string)(tS_.text[233])+"\n\n $")+mS_.GetMoney((long)a.CalcRenovierungskosten()));
			if(guiObjects[119].activeSelf==c)guiObjects[119].SetActive(false);
			if((a.zahlung>0)){if(guiObjects[153].activeSelf==false)guiObjects[153].SetActive(c);} else {if(guiObjects[153].activeSelf==c)guiObjects[153].SetActive(false);}
		}

		else if(mapScript_.mapErreichbarkeit[a.GetX(),a.GetY()]==false){
		  RenderGuiCharacter(0);
			if(guiObjects[74].activeSelf==false)guiObjects[74].SetActive(c);
			guiObjects[151].GetComponent<Text>().text=tS_.text[332];
			if(guiObjects[119].activeSelf==c)guiObjects[119].SetActive(false);
			if((a.zahlung>0)){if(guiObjects[153].activeSelf==false)guiObjects[153].SetActive(c);} else {if(guiObjects[153].activeSelf==c)guiObjects[153].SetActive(false);}
		}

		else {
			if(guiObjects[74].activeSelf==c)guiObjects[74].SetActive(false);
			string b ;
			// In the normal view, a positive zahlung selects template 234 and fills it from
			// kunden, umsatz, kundenGestern and umsatzGestern. For example, with kunden 12, <NUM1>
			// becomes GetMoney(12).
			if((a.zahlung>0)){
			  RenderGuiCharacter(1);
				if(guiObjects[153].activeSelf==false)guiObjects[153].SetActive(c);
				if(guiObjects[119].activeSelf==false)guiObjects[119].SetActive(c);
				b=tS_.text[234];
				b=b.Replace("<NUM1>",mS_.GetMoney((long)a.kunden));
				b=b.Replace("<NUM2>",mS_.GetMoney((long)a.umsatz));
				b=b.Replace("<NUM3>",mS_.GetMoney((long)a.kundenGestern));
				b=b.Replace("<NUM4>",mS_.GetMoney((long)a.umsatzGestern));
				guiObjects[152].GetComponent<Text>().text=b;
				// isParking appends GetBeschwerdeText with mode 1 below the counts.
				if(a.isParking==c)guiObjects[152].GetComponent<Text>().text+="\n"+GetBeschwerdeText(a,1);
				if((a.isHotel==c)){
				  // For a hotel, the counts written above are cleared. The text is rebuilt from a
				  // dirty-state line or an occupancy line, followed by GetBeschwerdeText with mode
				  // 2.
				  guiObjects[152].GetComponent<Text>().text=string.Empty;
					if((a.hotelSchmutzig==c))guiObjects[152].GetComponent<Text>().text+="\n"+tS_.text[376]; else {
						// The (bool) cast uses Unity's object truth test, which is false for an
						// unassigned or destroyed object. So text 322 appears only when myMieter
						// is present, and text 321 appears otherwise.
						if((bool)a.myMieter)guiObjects[152].GetComponent<Text>().text+="\n"+tS_.text[322]; else guiObjects[152].GetComponent<Text>().text+="\n"+tS_.text[321];
					}
					guiObjects[152].GetComponent<Text>().text+="\n"+GetBeschwerdeText(a,2);
				}
			}

			else {
			  RenderGuiCharacter(1);
				if(guiObjects[153].activeSelf==c)guiObjects[153].SetActive(false);
				if(guiObjects[119].activeSelf==false)guiObjects[119].SetActive(c);
				// Rooms with any of these five flags show the two customer counts from template
				// 240. Bank, conference room and medical centre then each replace the text with
				// the counts plus their own line. If several flags are set, the last matching line
				// wins.
				if((a.isWaschsalon==c) || (a.isMedicalCenter==c) || (a.isKlo==c) || (a.isBank==c) || (a.isKonferenzraum==c)){
				  b=tS_.text[240];
					b=b.Replace("<NUM1>",mS_.GetMoney((long)a.kunden));
					b=b.Replace("<NUM2>",mS_.GetMoney((long)a.kundenGestern));
					guiObjects[152].GetComponent<Text>().text=b;
					if((a.isBank==c))guiObjects[152].GetComponent<Text>().text=(b+"\n\n")+tS_.text[402];
					if((a.isKonferenzraum==c))guiObjects[152].GetComponent<Text>().text=(b+"\n\n")+tS_.text[403];
					if((a.isMedicalCenter==c))guiObjects[152].GetComponent<Text>().text=(b+"\n\n")+tS_.text[409];
				} else {
					// Only one text is kept: each matching flag overwrites the previous one, so
					// the last flag in this list that is set decides the text. When no flag
					// matches, object 152 keeps whatever text it already had.
					if((a.isSecurity==c))guiObjects[152].GetComponent<Text>().text=tS_.text[241];
					if((a.isRecycling==c))guiObjects[152].GetComponent<Text>().text=tS_.text[242];
					if((a.isBrandschutz==c))guiObjects[152].GetComponent<Text>().text=tS_.text[274];
					if((a.isLaermschutz==c))guiObjects[152].GetComponent<Text>().text=tS_.text[275];
					if((a.isMiscQuality==c))guiObjects[152].GetComponent<Text>().text=tS_.text[276];
					if((a.isMiscClean==c))guiObjects[152].GetComponent<Text>().text=tS_.text[277];
					if((a.isMiscSecurity==c))guiObjects[152].GetComponent<Text>().text=tS_.text[278];
					if((a.isFeuerwehr==c))guiObjects[152].GetComponent<Text>().text=tS_.text[279];
					if((a.isInstandhaltung==c))guiObjects[152].GetComponent<Text>().text=tS_.text[280];
					if((a.isBunker==c))guiObjects[152].GetComponent<Text>().text=tS_.text[282];
					if((a.isHotelreinigung==c))guiObjects[152].GetComponent<Text>().text=tS_.text[373];
					if((a.isLagerraum==c))guiObjects[152].GetComponent<Text>().text=tS_.text[377];
					if((a.isServer==c))guiObjects[152].GetComponent<Text>().text=tS_.text[378];
					if((a.isUBahn==c))guiObjects[152].GetComponent<Text>().text=tS_.text[382];
					if((a.isStrom==c))guiObjects[152].GetComponent<Text>().text=tS_.text[388];
					if((a.isWasser==c))guiObjects[152].GetComponent<Text>().text=tS_.text[389];
					if((a.isMultimedia==c))guiObjects[152].GetComponent<Text>().text=tS_.text[390];
				}
			}
		}
	}

	public virtual void BUTTON_RoomMiete_SelectMieter (){
		// The button does nothing unless panel 33 is active and both the selected room and its
		// myMieterScript_ exist.
		if(guiObjects[33].activeSelf==false)return;
		if((selected_Update_Panel_RoomMiete==null))return;
		if((selected_Update_Panel_RoomMiete.myMieterScript_==null))return;
		// A person tagged "CharOutside" is not followed. The ShowPersonNichtInTower coroutine runs
		// instead, and otherwise the camera jumps to the character before Select_Person selects
		// it.
		if(selected_Update_Panel_RoomMiete.myMieterScript_.tag==("CharOutside")){StartCoroutine(ShowPersonNichtInTower());} else {
		  cameraScript_.JumpToChar(selected_Update_Panel_RoomMiete.myMieterScript_);
			Select_Person(selected_Update_Panel_RoomMiete.myMieterScript_);
		}
	}

	public virtual void BUTTON_RoomMiete_SelectEigentuemer (){
		// This method follows the same steps as BUTTON_RoomMiete_SelectMieter, but it is gated by
		// panel 264 and reads selected_Update_Panel_RoomEigentumswohnung.
		if(guiObjects[264].activeSelf==false)return;
		if((selected_Update_Panel_RoomEigentumswohnung==null))return;
		if((selected_Update_Panel_RoomEigentumswohnung.myMieterScript_==null))return;
		if(selected_Update_Panel_RoomEigentumswohnung.myMieterScript_.tag==("CharOutside")){StartCoroutine(ShowPersonNichtInTower());} else {
		  cameraScript_.JumpToChar(selected_Update_Panel_RoomEigentumswohnung.myMieterScript_);
			Select_Person(selected_Update_Panel_RoomEigentumswohnung.myMieterScript_);
		}
	}

	public virtual void Update_Panel_RoomMiete (){
	  bool c= true;
		if(guiObjects[33].activeSelf==false)return;
		if((selected_Update_Panel_RoomMiete==null))return;
		objectScript a= selected_Update_Panel_RoomMiete;
		guiObjects[224].GetComponent<Text>().text=((string)("••• ")+mS_.RoomName(a.typ,c));
		a.ColorizeRoom(7);
		// Buttons 67 and 254 are interactable only while myMieter is assigned.
		if((a.myMieter==null))(guiObjects[67].GetComponent<Button>()).interactable=false; else (guiObjects[67].GetComponent<Button>()).interactable=c;
		if((a.myMieter==null))(guiObjects[254].GetComponent<Button>()).interactable=false; else (guiObjects[254].GetComponent<Button>()).interactable=c;
		// When myMieter is present, myMieterScript_ must be non-null, because its myName is read
		// without a check. Otherwise the text at index 320 is shown.
		if(((bool)a.myMieter))guiObjects[255].GetComponent<Text>().text=a.myMieterScript_.myName; else guiObjects[255].GetComponent<Text>().text=tS_.text[320];
		guiObjects[64].GetComponent<Text>().text=a.tageMieter.ToString();
		guiObjects[142].GetComponent<Text>().text=(Mathf.RoundToInt(a.GetZustand()).ToString()+"%");
		guiObjects[143].GetComponent<Image>().fillAmount=(a.GetZustand()*0.01f);
		if((a.stromVerbrauch>0))guiObjects[309].SetActive(c); else guiObjects[309].SetActive(false);
		if((a.wasserVerbrauch>0))guiObjects[310].SetActive(c); else guiObjects[310].SetActive(false);
		if((a.multimediaVerbrauch>0))guiObjects[311].SetActive(c); else guiObjects[311].SetActive(false);
		balken_qualitaet= Mathf.Abs(a.GetQuality());
		if(!(balken_qualitaet>=-1))balken_qualitaet=-1;
		if(!(balken_qualitaet<=1))balken_qualitaet=1;
		balken_laerm= Mathf.Abs(a.GetLaerm());
		if(!(balken_laerm>=-1))balken_laerm=-1;
		if(!(balken_laerm<=1))balken_laerm=1;
		balken_schmutz= Mathf.Abs(a.GetSchmutz());
		if(!(balken_schmutz>=-1))balken_schmutz=-1;
		if(!(balken_schmutz<=1))balken_schmutz=1;
		balken_sicherheit= Mathf.Abs(a.GetSicherheit());
		if(!(balken_sicherheit>=-1))balken_sicherheit=-1;
		if(!(balken_sicherheit<=1))balken_sicherheit=1;
		if(!(a.qualitaet<=0))(guiObjects[154].GetComponent<Image>()).color=colors[4]; else (guiObjects[154].GetComponent<Image>()).color=colors[5];
		if(!(a.laerm<=0))(guiObjects[155].GetComponent<Image>()).color=colors[4]; else (guiObjects[155].GetComponent<Image>()).color=colors[5];
		if(!(a.schmutz<=0))(guiObjects[157].GetComponent<Image>()).color=colors[4]; else (guiObjects[157].GetComponent<Image>()).color=colors[5];
		if(!(a.sicherheit<=0))(guiObjects[156].GetComponent<Image>()).color=colors[4]; else (guiObjects[156].GetComponent<Image>()).color=colors[5];
		if(a.isOnRenovierung==c)(guiObjects[149].GetComponent<Button>()).interactable=c; else (guiObjects[149].GetComponent<Button>()).interactable=false;
		// Renovation is tested first here, so a room under renovation shows the cost text even if
		// constructTimer is still positive.
		if((a.isOnRenovierung==c)){
		  RenderGuiCharacter(0);
			if(guiObjects[69].activeSelf==false)guiObjects[69].SetActive(c);
			guiObjects[148].GetComponent<Text>().text=(((string)(tS_.text[233])+"\n\n $")+mS_.GetMoney((long)a.CalcRenovierungskosten()));
			if(guiObjects[118].activeSelf==c)guiObjects[118].SetActive(false);
		}

		else if(!(a.constructTimer<=0)){
		  RenderGuiCharacter(0);
			if(guiObjects[69].activeSelf==false)guiObjects[69].SetActive(c);
			guiObjects[148].GetComponent<Text>().text=tS_.text[160];
			if(guiObjects[118].activeSelf==c)guiObjects[118].SetActive(false);
		}

		else if(mapScript_.mapErreichbarkeit[a.GetX(),a.GetY()]==false){
		  RenderGuiCharacter(0);
			if(guiObjects[69].activeSelf==false)guiObjects[69].SetActive(c);
			guiObjects[148].GetComponent<Text>().text=tS_.text[332];
			if(guiObjects[118].activeSelf==c)guiObjects[118].SetActive(false);
		}

		else if((a.myMieter==null)){
		  RenderGuiCharacter(1);
			if(guiObjects[69].activeSelf==false)guiObjects[69].SetActive(c);
			guiObjects[148].GetComponent<Text>().text=tS_.text[161];
			if((a.auszugsgrundTextzeile!=-1))guiObjects[148].GetComponent<Text>().text+=((string)("\n\n")+tS_.text[419]+"\n")+tS_.text[a.auszugsgrundTextzeile];
			if(guiObjects[118].activeSelf==c)guiObjects[118].SetActive(false);
		}

		else {
			if(guiObjects[69].activeSelf==c)guiObjects[69].SetActive(false);
			RenderGuiCharacter(1);
			if(guiObjects[118].activeSelf==false)guiObjects[118].SetActive(c);
			// The sprite index is offset by 4 from GetUnzufriedenheitStatus. A status of 2 selects
			// guiTextures[6], so the status must stay within the range that guiTextures covers.
			guiObjects[222].GetComponent<Image>().sprite=guiTextures[4+a.GetUnzufriedenheitStatus()];
			string b = GetBeschwerdeText(a,4);
			guiObjects[66].GetComponent<Text>().text=b;
			// If GetBeschwerdeText with mode 4 returns an empty string, a single bullet line with
			// text 159 is shown instead.
			if(b.Length<=0)guiObjects[66].GetComponent<Text>().text="\n• "+tS_.text[159];
		}
	}

}
