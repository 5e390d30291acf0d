using UnityEngine;

public partial class menuScript : MonoBehaviour {

	/// <summary>
	/// Refreshes the condo panel for the selected room. The status area checks its cases in order:
	/// construction first, then a cell that is not reachable on the map, then no tenant, then the
	/// buyback price.
	/// </summary>
	public void Update_Panel_RoomEigentumswohnung(){

		bool iTrue_ = true;

		if(!guiObjects[264].activeSelf) return;//Wenn das GUI-MenÃ¼ nicht aktiv ist direkt raus
		if(!selected_Update_Panel_RoomEigentumswohnung) return;//Wenn nichts ausgewÃ¤hlt ist, dann direkt raus

		//ÃœbernahmemSpeicher definieren
		objectScript oS_ = selected_Update_Panel_RoomEigentumswohnung;

		//Raumname wird gesetzt
		guiObjects[271].GetComponent<UnityEngine.UI.Text>().text = "••• "+mS_.RoomName(oS_.typ, true);
		
		//Raum wird farblich dargestellt:
		oS_.ColorizeRoom(7);
		
		//Schaltfelder aktivieren
		if(!oS_.myMieter) guiObjects[272].GetComponent<UnityEngine.UI.Button>().interactable = false;
		else guiObjects[272].GetComponent<UnityEngine.UI.Button>().interactable = true;

		// Both action buttons are usable only while a tenant is set.
		if(!oS_.myMieter) guiObjects[273].GetComponent<UnityEngine.UI.Button>().interactable = false;
		else guiObjects[273].GetComponent<UnityEngine.UI.Button>().interactable = true;

		// The sale price dropdown is editable only while no tenant is set, so the price is locked
		// once a tenant exists.
		if(!oS_.myMieter) guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().interactable = true;
		else guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().interactable = false;

		//Eigentuemerinformationen anzeigen
		if(oS_.myMieter) guiObjects[274].GetComponent<UnityEngine.UI.Text>().text = oS_.myMieterScript_.myName;
		else guiObjects[274].GetComponent<UnityEngine.UI.Text>().text = tS_.text[344];
		
		//Allgemeine Zustandsbalken aktualisieren
		guiObjects[275].GetComponent<UnityEngine.UI.Text>().text = Mathf.RoundToInt(oS_.GetZustand())+"%";
		// The condition is a percentage from 0 to 100 and fillAmount needs 0 to 1. A condition of
		// 85 shows "85%" and a fill of 0.85.
		guiObjects[276].GetComponent<UnityEngine.UI.Image>().fillAmount = oS_.GetZustand() * 0.01f;

		//Verbaucherinformationen anzeigen:
		if(oS_.stromVerbrauch>0) guiObjects[312].SetActive(true);
		else guiObjects[312].SetActive(false);

		if(oS_.wasserVerbrauch>0) guiObjects[313].SetActive(true);
		else guiObjects[313].SetActive(false);

		if(oS_.multimediaVerbrauch>0) guiObjects[314].SetActive(true);
		else guiObjects[314].SetActive(false);

		//Wohn-Detailwerte anzeigen
		balken_qualitaet = Mathf.Abs(oS_.GetQuality());
		// Mathf.Abs drops the sign, so each bar shows only a magnitude from 0 to 1. Whether the
		// value is good or bad is shown by the bar colour set below from the object's own field. A
		// quality of -0.4 fills the bar to 0.4.
		if(balken_qualitaet < -1) balken_qualitaet = -1;
		if(balken_qualitaet > 1) balken_qualitaet = 1;
		
		balken_laerm = Mathf.Abs(oS_.GetLaerm());
		if(balken_laerm < -1) balken_laerm = -1;
		if(balken_laerm > 1) balken_laerm = 1;

		balken_schmutz = Mathf.Abs(oS_.GetSchmutz());
		if(balken_schmutz < -1) balken_schmutz = -1;
		if(balken_schmutz > 1) balken_schmutz = 1;
		
		balken_sicherheit = Mathf.Abs(oS_.GetSicherheit());
		if(balken_sicherheit < -1) balken_sicherheit = -1;
		if(balken_sicherheit > 1) balken_sicherheit = 1;
		
		//farben der Balken setzen, [4] ist eine positive Farbe, [5] eine neagtive
		if(oS_.qualitaet > 0) guiObjects[266].GetComponent<UnityEngine.UI.Image>().color = colors[4]; else guiObjects[266].GetComponent<UnityEngine.UI.Image>().color = colors[5];
		if(oS_.laerm > 0) guiObjects[267].GetComponent<UnityEngine.UI.Image>().color = colors[4]; else guiObjects[267].GetComponent<UnityEngine.UI.Image>().color = colors[5];
		if(oS_.schmutz > 0) guiObjects[269].GetComponent<UnityEngine.UI.Image>().color = colors[4]; else guiObjects[269].GetComponent<UnityEngine.UI.Image>().color = colors[5];
		if(oS_.sicherheit > 0) guiObjects[268].GetComponent<UnityEngine.UI.Image>().color = colors[4]; else guiObjects[268].GetComponent<UnityEngine.UI.Image>().color = colors[5];

		//Je nach Status entweder Baustatus anzeigen, oder Mieterpanel, oder nichts. 
		if(oS_.constructTimer > 0){

			//3D-Bild aktualisieren, Null ist der ID fÃ¼r den Gui-Character

			RenderGuiCharacter(0);

			if(!guiObjects[277].activeSelf) guiObjects[277].SetActive(true);

			//Baustatus anzeigen
			guiObjects[279].GetComponent<UnityEngine.UI.Text>().text = tS_.text[160];

			//Button-Form-anzeiger umorganisieren
			if(guiObjects[278].activeSelf == iTrue_) guiObjects[278].SetActive(false);

		}

		else if(!mapScript_.mapErreichbarkeit[oS_.GetX(),oS_.GetY()]){
			
			//3D-Bild aktualisieren, Null ist der ID fÃ¼r den Gui-Character

			RenderGuiCharacter(0);

			// Reached only when there is no active construction. An unreachable cell hides the
			// tenant button the same way construction does.
			if(!guiObjects[277].activeSelf) guiObjects[277].SetActive(true);
			
			//Baustatus anzeigen
			guiObjects[279].GetComponent<UnityEngine.UI.Text>().text = tS_.text[332];
			
			//Button mieten/rauswerfen organisieren
			if(guiObjects[278].activeSelf == iTrue_) guiObjects[278].SetActive(false);
			
		}

		else if(!oS_.myMieter){
			
			//3D-Bild des GUI-Charakter aktualisieren, Modell 1 ist der für den leeren Room.

			RenderGuiCharacter(1);

			if(!guiObjects[277].activeSelf) guiObjects[277].SetActive(true);
			
			//Reuckkauf anzeigen
			guiObjects[279].GetComponent<UnityEngine.UI.Text>().text = tS_.text[345];
			
			//Button mieten/rauswerfen organisieren
			if(guiObjects[278].activeSelf == iTrue_) guiObjects[278].SetActive(false);
			
		}

		else{
			
			//3D-Bild aktualisieren, Modell 1 ist der für den leeren Room.
			
			if(!guiObjects[277].activeSelf) guiObjects[277].SetActive(true);

			// Unlike the three branches above, this one never touches guiObjects[278], so that
			// object keeps whatever state it had.
			RenderGuiCharacter(1);
			
			//Rueckkaufpreis anzeigen
			int iPreis_ = oS_.GetReuckkaufPreis();
			string sPreis_ = tS_.text[346];
			// <NUM> in the text is replaced with the formatted buyback price. If the text has no
			// placeholder, it is shown unchanged.
			sPreis_ = sPreis_.Replace("<NUM>",mS_.GetMoney(iPreis_));
			guiObjects[279].GetComponent<UnityEngine.UI.Text>().text = sPreis_;
		}
	}

	/// <summary>
	/// Builds one bullet line per set complaint flag, each prefixed by a newline, and stops adding
	/// once max lines are written. Order is fixed, so earlier flags win. With max 2 and noise, dirt
	/// and WC set, only noise and dirt appear. With max 0 or below, or no flags set, the result is
	/// an empty string.
	/// </summary>
	public string GetBeschwerdeText(objectScript script_, int max) {
		
		// Comparing with iTrue_ gives the same result as testing each flag directly.
		bool iTrue_ = true; //Hilfsmittel: Wird in den If-Abfragen ausgewertet ob eine Beschwerde vorliegt.
		
		//wird ausgegeben
		string sDebug = "";
		
		//wird gezählt, wieviele Beschwerden gefunden wurden
		int gefunden = 0;
		
		//Alle Beschwerden des Raumes werden angezeigt:

		//Lärm
		if(script_.beschwerde_laerm == iTrue_){
			if(max > gefunden){
				sDebug = sDebug + ("\n• "+tS_.text[154]);
				gefunden ++;
			}
		}
		
		//Schmutz
		if(script_.beschwerde_schmutz == iTrue_){
			if(max > gefunden){
				sDebug = sDebug + ("\n• "+tS_.text[155]);
				gefunden ++;
			}
		}
		
		//Sicherheit
		if(script_.beschwerde_sicherheit == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[156]);
				gefunden ++;
			}
		}
		
		//Wohnqualität
		if(script_.beschwerde_wohnqualitaet == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[157]);
				gefunden ++;
			}
		}
		
		//Eingeschränkte Funktion
		if(script_.beschwerde_wenigGaeste == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[158]);
				gefunden ++;
			}
		}

		//Eingeschränkte Funktion
		if(script_.beschwerde_zuVielPersonenaufkommen == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[235]);
				gefunden ++;
			}
		}

		//Mietpreis zu hoch
		if(script_.beschwerde_mietpreis == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[243]);
				gefunden ++;
			}
		}
		
		//WC besetzt
		if(script_.beschwerde_wc == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[244]);
				gefunden ++;
			}
		}
		
		//Medical besetzt
		if(script_.beschwerde_medical == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[245]);
				gefunden ++;
			}
		}
		
		//Restaurant besetzt
		if(script_.beschwerde_restaurant == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[246]);
				gefunden ++;
			}
		}
		
		//Waschsalon besetzt
		if(script_.beschwerde_waschsalon == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[247]);
				gefunden ++;
			}
		}
		//Lager besetzt
		if(script_.beschwerde_lagerraum == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[379]);
				gefunden ++;
			}
		}
		//Serverraum besetzt
		if(script_.beschwerde_serverraum == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[380]);
				gefunden ++;
			}
		}
		//Konferenzraum besetzt
		if(script_.beschwerde_konferenzraum == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[404]);
				gefunden ++;
			}
		}
		//Bank besetzt
		if(script_.beschwerde_bank == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[405]);
				gefunden ++;
			}
		}
		//Bunker besetzt
		if(script_.beschwerde_bunker == iTrue_){
			if(max > gefunden){
				
				sDebug = sDebug + ("\n• "+tS_.text[444]);
				gefunden ++;
			}
		}
		
		//Auswertung abgeschlossen, string übergeben
		return sDebug;
	}
	
	/// <summary>
	/// Maintenance shown is the per-floor cost times the floors served, counted inclusively. A lift
	/// from floor 2 to floor 5 costs 4 times the per-floor amount.
	/// </summary>
	public void Update_Panel_Lift(){
		
		// The title is found by child names "Window" and "Titel" under this root, so renaming them
		// in the scene breaks the lookup.
		if(!guiObjects[45].activeSelf) return;
		if(!selected_Update_Panel_Lift) return;
		
		//Speichermedium initialisieren, Variable einkÃ¼rzen
		
		objectScript oS_ = selected_Update_Panel_Lift;
		
		//Titel wird gesetzt

		guiObjects[45].transform.Find("Window").transform.Find("Titel").GetComponent<UnityEngine.UI.Text>().text = "••• "+mS_.RoomName(oS_.typ, true);
		
		
		//Wenn dieser Menupunkt gerade nicht ausgewÃ¤hlt ist, dann muss das System entweder ein Gebiet markieren, oder nicht
		if(guiObjects[50].GetComponent<UnityEngine.UI.Toggle>().isOn == false){
			
			// Area marking happens only while toggle 50 is off.
			MarkiereLift(oS_.GetX(),oS_.GetY(),colors[3]);
			
		}
		
		/*
		UNTERHALTUNGSKOSTEN WERDEN ERMITTELT
		*/
		int intEtage = (oS_.ErmittleLiftMaxEtage() - oS_.ErmittleLiftMinEtage()+1);
		
		//Soll-Zustand
		guiObjects[105].GetComponent<UnityEngine.UI.Text>().text = "$"+mS_.GetMoney(intEtage * oS_.CalcUnterhaltungskosten());

		// Without myLift, the load bar, the max persons and the passenger stats are not refreshed
		// and keep their previous values.
		if(oS_.myLift){

			//Tatsächl. aktueller Zustand

			float tempAuslastung = ((liftScript)oS_.myLift.GetComponent(typeof(liftScript))).speed/6f; //6unit = volles Speed

			guiObjects[292].GetComponent<UnityEngine.UI.Image>().fillAmount = tempAuslastung;

			// The three ranges cover every value without overlap: up to 0.39 is red, above that up
			// to 0.66 is yellow, and anything higher is green.
			if(tempAuslastung <= 0.39f) guiObjects[292].GetComponent<UnityEngine.UI.Image>().color = Color.red;
			if(tempAuslastung > 0.39f && tempAuslastung <= 0.66f) guiObjects[292].GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
			if(tempAuslastung > 0.66f) guiObjects[292].GetComponent<UnityEngine.UI.Image>().color = Color.green;
		}

		//maximale Personenzahl
		if(oS_.myLift) guiObjects[293].GetComponent<UnityEngine.UI.Text>().text = ""+ ((liftScript)oS_.myLift.GetComponent(typeof(liftScript))).maxPersonen;
		
		/*
		FahrgÃ¤ste-Statistik 
		*/
		if(oS_.myLift){
			
			//"Besuchszahlen w1, -w2" wird mit den tatsächlichen Zahlen befüllt
			string sBesuch = tS_.text[368];
			// <NUM1> becomes today's count and <NUM2> yesterday's count.
			sBesuch = sBesuch.Replace("<NUM1>",((liftScript)oS_.myLift.GetComponent(typeof(liftScript))).personenHeute.ToString());
			sBesuch = sBesuch.Replace("<NUM2>",((liftScript)oS_.myLift.GetComponent(typeof(liftScript))).personenGestern.ToString());
			//Wert in die Anzeige laden
			guiObjects[294].GetComponent<UnityEngine.UI.Text>().text = sBesuch;

			RenderGuiCharacter(0);
		}
	}

	public void Update_Panel_Treppe(){
		
		if(!guiObjects[295].activeSelf) return;
		if(!selected_Update_Panel_Treppe) return;
		
		//Speichermedium initialisieren
		
		objectScript oS_ = selected_Update_Panel_Treppe;
		
		//Titel
		guiObjects[295].transform.Find("Window").transform.Find("Titel").GetComponent<UnityEngine.UI.Text>().text = "••• "+mS_.RoomName(oS_.typ, true);
		
		//aktuellen Treppen-Umgebung markieren
		
		oS_.Select(colors[3]);
		
		
		//Auslastung darstellen
		
		float tempAuslastung = 0;
		
		// Only types 5, 70 and 36 set a load. Any other type leaves the fill at 0 and keeps the
		// previous bar colour.
		if(oS_.typ == 5){
			
			tempAuslastung = 1;
			
			//100%: Farbe rot
			guiObjects[298].GetComponent<UnityEngine.UI.Image>().color = Color.red;
			
		}
		
		if(oS_.typ == 70){
			
			tempAuslastung = 0.7f;
			
			//70%: Farbe gelb
			guiObjects[298].GetComponent<UnityEngine.UI.Image>().color = Color.yellow;
			
		}
		
		if(oS_.typ == 36){
			
			tempAuslastung = 0.5f;
			
			//50%: Farbe gruen
			guiObjects[298].GetComponent<UnityEngine.UI.Image>().color = Color.green;
			
			
		}
		//ausloastungsbalken befüllen
		guiObjects[298].GetComponent<UnityEngine.UI.Image>().fillAmount = tempAuslastung;
		
		/*
		UNTERHALTUNGSKOSTEN WERDEN ERMITTELT
		*/
		//Anzeigen: Unterhaltungskosten
		guiObjects[296].GetComponent<UnityEngine.UI.Text>().text = "$"+mS_.GetMoney(oS_.CalcUnterhaltungskosten());

		/*
		FahrgÃ¤ste-Statistik 
		*/
		
		//"Besuchszahlen w1, -w2" wird mit den tatsächlichen Zahlen befüllt
		string sBesuch = tS_.text[372];
		// Stairs keep their counts on the object itself, while lifts read theirs from liftScript.
		sBesuch = sBesuch.Replace("<NUM1>",oS_.personenHeute.ToString());
		sBesuch = sBesuch.Replace("<NUM2>",oS_.personenGestern.ToString());
		//Wert in die Anzeige laden
		guiObjects[297].GetComponent<UnityEngine.UI.Text>().text = sBesuch;

		RenderGuiCharacter(0);
	}

	/// <summary>
	/// The name is written only when the selection has a lift object carrying a liftScript.
	/// Otherwise the input is ignored.
	/// </summary>
	public void INPUTFIELD_Liftname(){
		if(!selected_Update_Panel_Lift) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		
		GameObject objAufzug = selected_Update_Panel_Lift.GetMyLift();
		liftScript liftScript_ = null;
		
		if(objAufzug) liftScript_ = (liftScript)objAufzug.GetComponent(typeof(liftScript));
		if(liftScript_) liftScript_.myName = guiObjects[49].GetComponent<UnityEngine.UI.InputField>().text;
	}

	public void INPUTFIELD_PersonName(){
		if(!selectedPerson_) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		
		//Namen werden geupdated
		selectedPerson_.myName = guiObjects[238].GetComponent<UnityEngine.UI.InputField>().text;
	}

	public void INPUTFIELD_RoomMieteName(){
		if(!selected_Update_Panel_RoomMiete) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		selected_Update_Panel_RoomMiete.myName = guiObjects[68].GetComponent<UnityEngine.UI.InputField>().text;
	}

	public void INPUTFIELD_RoomMieteEigener(){
		if(!selected_Update_Panel_RoomEigener) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		selected_Update_Panel_RoomEigener.myName = guiObjects[73].GetComponent<UnityEngine.UI.InputField>().text;
	}

	/// <summary>
	/// Any earlier wait floor is cleared first, so at most one stays set. Index 0 means the default
	/// and leaves none set. Index k maps to lowest floor plus k-1, so with lowest floor 3, index 2
	/// marks floor 4.
	/// </summary>
	public void DROPDOWN_Warteetage(){
		if(!selected_Update_Panel_Lift) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		
		//Alle vorherigen Einstellungen löschen
		selected_Update_Panel_Lift.ClearWarteEtage();
		
		int x = selected_Update_Panel_Lift.GetX();
		int y = selected_Update_Panel_Lift.GetY();
		
		//Abfrage vom Dropdownmenü
		int value = guiObjects[47].GetComponent<UnityEngine.UI.Dropdown>().value;
		
		//Abfrage: Wenn nicht Standard
		if(value > 0) mapScript_.mapLiftWarteetage[x,selected_Update_Panel_Lift.ErmittleLiftMinEtage()+(value-1)] = true;
	}

	/// <summary>
	/// The stored wait is the dropdown index plus 1, so index 0 gives 1 and the value never drops
	/// to 0.
	/// </summary>
	public void DROPDOWN_Wartezeit(){
		if(!selected_Update_Panel_Lift) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		
		GameObject obj = selected_Update_Panel_Lift.GetMyLift();
		if(!obj) return;//Kein Lift hinterlegt
		liftScript liftScript_ = (liftScript)obj.GetComponent(typeof(liftScript));
		if(!liftScript_ ) return;//Kein liftScript vorhanden
		
		//Abfrage vom Dropdownmenü
		liftScript_.wait = guiObjects[48].GetComponent<UnityEngine.UI.Dropdown>().value + 1;
	}

	/// <summary>
	/// Index 0 sets 75 %, index 1 sets 100 % and index 2 sets 125 % of the standard price,
	/// truncated to int. A standard price of 999 gives 749, 999 or 1248. Any other index leaves the
	/// price unchanged.
	/// </summary>
	public void DROPDOWN_SetVerkaufspreis(){

		if(!selected_Update_Panel_RoomEigentumswohnung) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus

		//Übernahmespeicher
		objectScript oS_ = selected_Update_Panel_RoomEigentumswohnung;

		int standardPreis = oS_.standardVerkaufspreis;

		//Abfrage vom Dropdownmenü
		int value = guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().value;

		//Ausführen
		if(value == 0) oS_.verkauf = (int)Mathf.Abs(standardPreis*0.75f);
		else if(value == 1) oS_.verkauf = Mathf.Abs(standardPreis);
		else if(value == 2) oS_.verkauf = (int)Mathf.Abs(standardPreis*1.25f);
	}

	public void DROPDOWN_SetMiete(){
		
		if(!selected_Update_Panel_RoomMiete) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		
		//Übernahmespeicher
		objectScript oS_ = selected_Update_Panel_RoomMiete;
		
		int standardPreis = oS_.standardMiete;
		
		//Abfrage vom Dropdownmenü
		int value = guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().value;
		
		//Ausführen
		if(value == 0) oS_.miete = (int)Mathf.Abs(standardPreis*0.75f);
		else if(value == 1) oS_.miete = Mathf.Abs(standardPreis);
		else if(value == 2) oS_.miete = (int)Mathf.Abs(standardPreis*1.25f);
	}

	public void DROPDOWN_SetPreis(){
		
		if(!selected_Update_Panel_RoomEigener) return;//Wenn niemand ausgewÃ¤hlt ist, dann eine direkt raus
		
		//Übernahmespeicher
		objectScript oS_ = selected_Update_Panel_RoomEigener;
		
		int standardPreis = oS_.standardPreis;
		
		//Abfrage vom Dropdownmenü
		int value = guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().value;
		
		//Ausführen
		if(value == 0) oS_.zahlung = (int)Mathf.Abs(standardPreis*0.75f);
		else if(value == 1) oS_.zahlung = Mathf.Abs(standardPreis);
		else if(value == 2) oS_.zahlung = (int)Mathf.Abs(standardPreis*1.25f);
	}

	/// <summary>
	/// The option order must match the indices read in DROPDOWN_SetPreis. The first, cheapest
	/// option gets three stars.
	/// </summary>
	public void InitRoomEigenerMenu(objectScript oS_){
		
		int standardPreis = oS_.standardPreis;
		
		//Verfügbare Optionen werden gesetzt
		guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().options.Clear();
		guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★★★ $"+mS_.GetMoney((int)(standardPreis*0.75f))));
		guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★★☆ $"+mS_.GetMoney(standardPreis)));
		guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★☆☆ $"+mS_.GetMoney((int)(standardPreis*1.25f))));
		
		//Voreinstellung setzen
		
		guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().value = -1;
		
		// Exactly one of the three comparisons holds, so an option is always chosen. A price set
		// through option 0 is below the standard whenever the standard is positive, so it maps
		// back to index 0. With a standard of 0 all three prices are 0, and option 1 is chosen.
		if(oS_.zahlung < standardPreis)guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().value = 0;
		if(oS_.zahlung == standardPreis)guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().value = 1;
		if(oS_.zahlung > standardPreis)guiObjects[75].GetComponent<UnityEngine.UI.Dropdown>().value = 2;
	}

	/// <summary>
	/// The options must stay in the order DROPDOWN_SetMiete reads them: 75 %, 100 % and 125 %.
	/// </summary>
	public void InitRoomMieteMenu(objectScript oS_){
		
		//Übernahmevariable für den standard mietpreis für den Raum
		int standardPreis = oS_.standardMiete;
		
		//Verfügbare Optionen werden gesetzt
		guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().options.Clear();
		guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★★★ $"+mS_.GetMoney((int)(standardPreis*0.75f))));
		guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★★☆ $"+mS_.GetMoney(standardPreis)));
		guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★☆☆ $"+mS_.GetMoney((int)(standardPreis*1.25f))));
		
		//Voreinstellung setzen
		
		guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().value = -1;
		
		if(oS_.miete < standardPreis)guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().value = 0;
		if(oS_.miete == standardPreis)guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().value = 1;
		if(oS_.miete > standardPreis)guiObjects[63].GetComponent<UnityEngine.UI.Dropdown>().value = 2;
	}

	/// <summary>
	/// The options must stay in the order DROPDOWN_SetVerkaufspreis reads them: 75 %, 100 % and 125
	/// %.
	/// </summary>
	public void InitRoomEigentumswohnungMenu(objectScript oS_){
		
		//Übernahmevariable für den standard verkaufspreis für den Raum
		int standardPreis = oS_.standardVerkaufspreis;
		
		//Verfügbare Optionen werden gesetzt
		guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().options.Clear();
		guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★★★ $"+mS_.GetMoney((int)(standardPreis*0.75f))));
		guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★★☆ $"+mS_.GetMoney(standardPreis)));
		guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().options.Add(new UnityEngine.UI.Dropdown.OptionData("★☆☆ $"+mS_.GetMoney((int)(standardPreis*1.25f))));
		
		//Voreinstellung setzen
		
		guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().value = -1;
		
		if(oS_.verkauf < standardPreis)guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().value = 0;
		if(oS_.verkauf == standardPreis)guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().value = 1;
		if(oS_.verkauf > standardPreis)guiObjects[270].GetComponent<UnityEngine.UI.Dropdown>().value = 2;
	}
}
