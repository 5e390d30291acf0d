using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class menuScript : MonoBehaviour {

	// Functions
	//-------------------------------------------------------------------------------

	public IEnumerator Create_RoomButton () {

	    arrRoomsButtons = new UnityScript.Lang.Array();
        yield return null;

	    int i = 0;
	    int p = 0;

	    for (i = 0; i < 12; i ++) {
	        p = 0;

	        for (p = 0; p < 3; p++) {

                objectScript objectScript_ = mS_.allObjectScript[i];

                GameObject newButton;
                newButton = Instantiate<GameObject>(guiPrefabs[13], new Vector3 (0,0,0), Quaternion.identity);
                newButton.transform.parent = guiObjects[305].transform.FindChild("Slider_Rooms").transform;

                roomButtonScript roomButton_ = newButton.GetComponent<roomButtonScript>();

                roomButton_.objectScript_ = objectScript_;
                roomButton_.menu_ = this;
                roomButton_.tS_ = tS_;

                // Image
                roomButton_.image.sprite = objectPics[i].GetComponent<Image>().sprite;

                // Namen setzen
                roomButton_.text_picked.text = tS_.text[objectScript_.name_text] ;
				roomButton_.text.text  = tS_.text[objectScript_.name_text];
				roomButton_.text_buy.text = mS_.GetMoney(objectScript_.name_price);

                // Info_Pos
                if ( p == 0 ) roomButton_.text_info.text = "";
                else if ( p == 1 ) roomButton_.text_info.text = mS_.GetROT(objectScript_.id);
                else if ( p == 2 ) roomButton_.text_info.text = mS_.GetBAL(objectScript_.id);

                roomButton_.CheckColor();

                // Buttons hinzufuegen
                arrRoomsButtons.Add(roomButton_);
	        }
		}
    }

	public IEnumerator Create_PersonenButton () {

	    arrPersonenButtons = new UnityScript.Lang.Array();
        yield return null;

	    int i = 0;
	    int p = 0;

        for (i = 0; i < 25; i ++) {

            // Mieter...
            charScript charScript_ = mS_.allCharScript[i] ;

            GameObject newButton;
            newButton = Instantiate<GameObject>(guiPrefabs[22], new Vector3 (0,0,0), Quaternion.identity);
            newButton.transform.parent = guiObjects[385].transform.FindChild("Slider_Person_Alle").transform;

            personenButtonScript personenButton_ = newButton.GetComponent<personenButtonScript>();

            personenButton_.charScript_ = charScript_;
            personenButton_.menu_ = this;
            personenButton_.tS_ = tS_;

            // Image
            personenButton_.image.sprite = objectPics[100+i].GetComponent<Image>().sprite;

            // Namen setzen
            personenButton_.text_picked.text = tS_.text[charScript_.text_name1] + " " + tS_.text[charScript_.text_name2];
			personenButton_.text.text  = tS_.text[charScript_.text_name1] + " " + tS_.text[charScript_.text_name2];
			personenButton_.text_buy.text = "127,00 ";

            // Info_Pos
            if ( p == 0 ) personenButton_.text_info.text = "";
            else if ( p == 1 ) personenButton_.text_info.text = mS_.GetROT(1000 + i);
            else if ( p == 2 ) personenButton_.text_info.text = mS_.GetBAL(1000 + i);

            personenButton_.CheckColor();

            // Buttons hinzufuegen
            arrPersonenButtons.Add(personenButton_);
		}
    }

	public void FilterRoomsButton ( int tab ) {

	    bool isTrue = true;
	    int z = 0;

	    if ( arrRoomsButtons == null ) return;

        for (z = 0; z < arrRoomsButtons.length; z++) {
            if ( arrRoomsButtons[z] as UnityEngine.Object ) {
                roomButtonScript roomButton_ = (roomButtonScript)arrRoomsButtons[z];
                objectScript objectScript_ = roomButton_.objectScript_;

                switch(tab)
                {
                    case 0:
                        if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        break;
                    case 1:
                        if ( objectScript_.isOffice == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;

                    case 2:
                        if ( objectScript_.isShop == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;

                    case 3:
                        if ( objectScript_.isRestaurant == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;

                    case 4:
                        if ( objectScript_.isWohnung == isTrue || objectScript_.isEigentumswohnung == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;

                    case 5:
                        if ( objectScript_.isHotel == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;
                    case 6:
                        if ( objectScript_.IsAttraktion() == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;
                    case 7:
                        if ( objectScript_.IsService() == isTrue ) {
                            if ( !roomButton_.gameObject.activeSelf ) roomButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( roomButton_.gameObject.activeSelf == isTrue ) roomButton_.gameObject.SetActive(false);
                        }
                        break;
                    default:
                        break;
                }
            }
        }
	}

    public void FilterPersonenButton ( int tab ) {

	    bool isTrue = true;
	    int z = 0;

	    if ( arrPersonenButtons == null ) return;

        for (z = 0; z < arrPersonenButtons.length; z++) {
            if ( arrPersonenButtons[z] as UnityEngine.Object ) {
                personenButtonScript personenButton_ = (personenButtonScript)arrPersonenButtons[z];
                charScript charScript_ = personenButton_.charScript_;

                switch(tab)
                {
                    case 0:
                        if ( !personenButton_.gameObject.activeSelf ) personenButton_.gameObject.SetActive(true);
                        break;
                    case 1:
                        if ( charScript_.IsMieter() == isTrue ) {
                            if ( !personenButton_.gameObject.activeSelf ) personenButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( personenButton_.gameObject.activeSelf == isTrue ) personenButton_.gameObject.SetActive(false);
                        }
                        break;
                    case 2:
                        if ( charScript_.IsBesucher() == isTrue ) {
                            if ( !personenButton_.gameObject.activeSelf ) personenButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( personenButton_.gameObject.activeSelf == isTrue ) personenButton_.gameObject.SetActive(false);
                        }
                        break;
                    case 3:
                        if ( charScript_.IsMitarbeiter() == isTrue ) {
                            if ( !personenButton_.gameObject.activeSelf ) personenButton_.gameObject.SetActive(true);
                        }
                        else {
                            if ( personenButton_.gameObject.activeSelf == isTrue ) personenButton_.gameObject.SetActive(false);
                        }
                        break;

                    default:
                        break;
                }
            }
        }
	}

	public void TAB_Rooms ( int i ) {

	    // Hide
	    guiObjects[316].SetActive(false);
	    guiObjects[317].SetActive(false);
	    guiObjects[318].SetActive(false);
	    guiObjects[319].SetActive(false);
	    guiObjects[328].SetActive(false);
	    guiObjects[329].SetActive(false);
	    guiObjects[330].SetActive(false);
        guiObjects[331].SetActive(false);

	    switch(i)
        {
            case 0:
                guiObjects[316].SetActive(true);
                break;
            case 1:
                guiObjects[317].SetActive(true);
                break;
            case 2:
                guiObjects[318].SetActive(true);
                break;
            case 3:
                guiObjects[319].SetActive(true);
                break;
            case 4:
                guiObjects[328].SetActive(true);
                break;
            case 5:
                guiObjects[329].SetActive(true);
                break;
            case 6:
                guiObjects[330].SetActive(true);
                break;
            case 7:
                guiObjects[331].SetActive(true);
                break;
            default:
                break;
        }

	   FilterRoomsButton(i);
	}

	public void TAB_Person_Alle () {

	    guiObjects[228].SetActive(true);
	    guiObjects[229].SetActive(false);
	    guiObjects[230].SetActive(false);
	    guiObjects[231].SetActive(false);

	   FilterPersonenButton(0);
	}
    public void TAB_Person_Mieter () {

	    guiObjects[228].SetActive(false);
	    guiObjects[229].SetActive(true);
	    guiObjects[230].SetActive(false);
	    guiObjects[231].SetActive(false);

	   FilterPersonenButton(1);

	}
    public void TAB_Person_Besucher () {

	    guiObjects[228].SetActive(false);
	    guiObjects[229].SetActive(false);
	    guiObjects[230].SetActive(true);
	    guiObjects[231].SetActive(false);

	   FilterPersonenButton(2);
	}
    public void TAB_Person_Mitarbeiter () {

	    guiObjects[228].SetActive(false);
	    guiObjects[229].SetActive(false);
	    guiObjects[230].SetActive(false);
	    guiObjects[231].SetActive(true);

	   FilterPersonenButton(3);
	}

    public void BUTTON_Tab_Statistics_Tagesbilanz_Heute () {
        guiObjects[136].SetActive(false);
        guiObjects[136].SetActive(true);

        guiObjects[134].SetActive(true);
        guiObjects[135].SetActive(false);

        string eString = string.Empty;
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_heute[0]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_heute[1]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_heute[2]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_heute[3]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_heute[4]) + "\n";

        guiObjects[132].GetComponent<Text>().text = eString;

        int geldSumme = 0;
        int i = 0;
        for (i = 0; i < mS_.stats_tagesbilanz_e_heute.Length; i++) geldSumme += mS_.stats_tagesbilanz_e_heute[i];
        guiObjects[137].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme);

        // Ausgaben

        string aString = string.Empty;
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[0]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[1]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[2]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[4]) + "\n";

        guiObjects[133].GetComponent<Text>().text = aString;

        int geldSumme2 = 0;
        for (i = 0; i < mS_.stats_tagesbilanz_a_heute.Length; i++) geldSumme2 += mS_.stats_tagesbilanz_a_heute[i];
        guiObjects[138].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme2);

        guiObjects[139].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme - geldSumme2);

        if ( geldSumme - geldSumme2 < 0 ) guiObjects[139].GetComponent<Text>().color = colors[4];
        else guiObjects[139].GetComponent<Text>().color = colors[5];
    }
    public void BUTTON_Tab_Statistics_Tagesbilanz_Gestern () {
        guiObjects[136].SetActive(false);
        guiObjects[136].SetActive(true);

        guiObjects[134].SetActive(false);
        guiObjects[135].SetActive(true);

        string eString = string.Empty;
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_gestern[0]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_gestern[1]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_gestern[2]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_gestern[3]) + "\n";
        eString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_e_gestern[4]) + "\n";

        guiObjects[132].GetComponent<Text>().text = eString;

        int geldSumme = 0;
        int i = 0;
        for (i = 0; i < mS_.stats_tagesbilanz_e_gestern.Length; i++) geldSumme += mS_.stats_tagesbilanz_e_gestern[i];
        guiObjects[137].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme);

        // Ausgaben

        string aString = string.Empty;
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_gestern[0]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_gestern[1]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_gestern[2]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_gestern[4]) + "\n";

        guiObjects[133].GetComponent<Text>().text = aString;

        int geldSumme2 = 0;
        for (i = 0; i < mS_.stats_tagesbilanz_a_gestern.Length; i++) geldSumme2 += mS_.stats_tagesbilanz_a_gestern[i];
        guiObjects[138].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme2);

        guiObjects[139].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme - geldSumme2);

        if ( geldSumme - geldSumme2 < 0 ) guiObjects[139].GetComponent<Text>().color = colors[4];
        else guiObjects[139].GetComponent<Text>().color = colors[5];

    }

    public void BUTTON_Tab_Statistics_Attraktion_Stunde () {
        StartCoroutine(CreateBalken_Statistics_Attraktion_Stunde());
        guiObjects[116].SetActive(true);
        guiObjects[117].SetActive(false);
    }
    public void BUTTON_Tab_Statistics_Attraktion_Tage () {
        StartCoroutine(CreateBalken_Statistics_Attraktion_Tage());
        guiObjects[116].SetActive(false);
        guiObjects[117].SetActive(true);
    }

    public void BUTTON_Tab_Statistics_Zufriedenheit_Stunde () {
        StartCoroutine(CreateBalken_Statistics_Zufriedenheit_Stunde());
        guiObjects[130].SetActive(true);
        guiObjects[131].SetActive(false);
    }
    public void BUTTON_Tab_Statistics_Zufriedenheit_Tage () {
        StartCoroutine(CreateBalken_Statistics_Zufriedenheit_Tage());
        guiObjects[130].SetActive(false);
        guiObjects[131].SetActive(true);
    }

    public void CreateDiagramm_Aufteilung () {

        bool isTrue = true;
        float allObjects = 0;
        float officeObjects = 0;
        float restaurantObjects = 0;
        float hotelObjects = 0;
        float wohnungObjects = 0;
        float shopObjects = 0;
        float attraktionObjects = 0;
        float serviceObjects = 0;

        for (int i = 0; i < mapScript_.arrayObjectScripts.Length; i++) {
            if ( mapScript_.arrayObjectScripts[i] ) {
                if ( mapScript_.arrayObjectScripts[i].isOffice == isTrue ) {
                    allObjects += 1;
                    officeObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].isRestaurant == isTrue ) {
                    allObjects += 1;
                    restaurantObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].isHotel == isTrue ) {
                    allObjects += 1;
                    hotelObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].isWohnung == isTrue ) {
                    allObjects += 1;
                    wohnungObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].isEigentumswohnung == isTrue ) {
                    allObjects += 1;
                    wohnungObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].isShop == isTrue ) {
                    allObjects += 1;
                    shopObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].IsAttraktion() == isTrue ) {
                    allObjects += 1;
                    attraktionObjects += 1;
                }
                if ( mapScript_.arrayObjectScripts[i].IsService() == isTrue ) {
                    allObjects += 1;
                    serviceObjects += 1;
                }
            }
        }

        float prozOffice = officeObjects / allObjects * 100;
        float prozWohnung = wohnungObjects / allObjects * 100;
        float prozShop = shopObjects / allObjects * 100;
        float prozRestaurant = restaurantObjects / allObjects * 100;
        float prozHotel = hotelObjects / allObjects * 100;
        float prozAttraktion = attraktionObjects / allObjects * 100;
        float prozService = serviceObjects / allObjects * 100;

        guiObjects[213].GetComponent<Image>().fillAmount =  1 ;
        guiObjects[214].GetComponent<Image>().fillAmount =  prozWohnung * 0.01f ;
        guiObjects[215].GetComponent<Image>().fillAmount =  guiObjects[214].GetComponent<Image>().fillAmount + prozRestaurant * 0.01f ;
        guiObjects[216].GetComponent<Image>().fillAmount =  guiObjects[215].GetComponent<Image>().fillAmount + prozShop * 0.01f ;
        guiObjects[217].GetComponent<Image>().fillAmount =  guiObjects[216].GetComponent<Image>().fillAmount + prozHotel * 0.01f ;
        guiObjects[218].GetComponent<Image>().fillAmount =  guiObjects[217].GetComponent<Image>().fillAmount + prozAttraktion * 0.01f ;
        guiObjects[219].GetComponent<Image>().fillAmount =  guiObjects[218].GetComponent<Image>().fillAmount + prozService * 0.01f ;

        guiObjects[220].GetComponent<Text>().text = Mathf.RoundToInt(prozOffice) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozWohnung) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozRestaurant) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozShop) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozHotel) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozAttraktion) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozService) + "%\n";
    }

	public void DestroyOldBalken ( int i ) {
	    GameObject b = null;
	    int p = 0;

	    while (guiObjects[i].transform.childCount > 0) {
			p ++;
			Transform destroyObj = guiObjects[i].transform.Find("Balken");
            if ( !destroyObj ) return;
			if ( p > 100) return;
			b = destroyObj.gameObject;
			b.name = "Removed";
			Destroy(b);
		}
    }

	public GameObject CreateBalken ( int i ) {
	    GameObject balken = Instantiate<GameObject>(guiPrefabs[1], new Vector3 (0,0,0), Quaternion.identity);
		balken.name = "Balken";
		balken.transform.parent = guiObjects[i].transform;
        return balken;
    }

    public IEnumerator CreateBalken_Statistics_Bilanz () {
        DestroyOldBalken(124);

        int wievieleBalken = 10;
        float balkenHoehe = 22.5f;

        int maxBetrag = 100;
        // Findet den höchsten Betrag
        for ( int i = 0 ; i < wievieleBalken; i++ ) {
            if ( maxBetrag < mS_.stats_tageseinnahmen_histo[i] ) maxBetrag = mS_.stats_tageseinnahmen_histo[i];
            if ( maxBetrag < mS_.stats_tagesausgaben_histo[i] ) maxBetrag = mS_.stats_tagesausgaben_histo[i];
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(124);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 116, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_tag - r;
            if ( thisDay < 0 ) thisDay = mS_.stats_tag;
            if ( r == 0 ) beschriftung.GetComponent<Text>().text = tS_.text[76].Replace("<ZAHL>",""+thisDay);
                else beschriftung.GetComponent<Text>().text = tS_.text[77].Replace("<ZAHL>",""+thisDay);

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Richtung rot
            int einnahmen = mS_.stats_tageseinnahmen_histo[r];
            int ausgaben = mS_.stats_tagesausgaben_histo[r];
            int _this = (einnahmen - ausgaben) * -1;
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe >= 0 ) {
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
                balkenHoehe = -balkenHoehe;
                balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, balkenRect.anchoredPosition.y + balkenHoehe);
            }

            if ( balkenHoehe < 0 ) {
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, 1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[5];
            }

            // Ist der Balken leer?
            if ( einnahmen == 0 && ausgaben == 0 ) {
                balken.GetComponent<Image>().color = colors[6];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }
    public IEnumerator CreateBalken_Statistics_Miete () {
        DestroyOldBalken(112);

        int wievieleBalken = 10;
        float balkenHoehe = 22.5f;

        int maxBetrag = 100;

        int i;
        for (i=0; i < 25; i++) {
            if ( !mS_.charScripts[i] ) continue;
            if ( mS_.charScripts[i].mieter_gueltigkeit < 0 ) continue;
            mS_.stats_miete_histo[0] += mS_.charScripts[i].mieter_zahlung;
            if ( mS_.charScripts[i].mieter_dauerHaelfte == 0 ) {
                mS_.stats_miete_histo[1] += ( mS_.charScripts[i].mieter_zahlung * 2);
            }
        }

        // Findet den höchsten Betrag
        for ( i = 0 ; i < wievieleBalken; i++ ) {
            if ( maxBetrag < mS_.stats_miete_histo[i] ) maxBetrag = mS_.stats_miete_histo[i];
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(112);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 116, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_tag - r;
            if ( thisDay < 0 ) thisDay = mS_.stats_tag;
            if ( r == 0 ) beschriftung.GetComponent<Text>().text = tS_.text[76].Replace("<ZAHL>",""+thisDay);
                else beschriftung.GetComponent<Text>().text = tS_.text[77].Replace("<ZAHL>",""+thisDay);

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Richtung rot
            int einnahmen = mS_.stats_miete_histo[r];
            int _this = einnahmen;
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe >= 0 ) {
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balkenHoehe = -balkenHoehe;
                balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, balkenRect.anchoredPosition.y + balkenHoehe);
            }

            if ( balkenHoehe < 0 ) {
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, 1, balkenRect.localScale.z);
            }

            // Ist der Balken leer?
            if ( einnahmen == 0 ) {
                balken.GetComponent<Image>().color = colors[6];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }
    public IEnumerator CreateBalken_Statistics_Unterhaltungskosten () {
        DestroyOldBalken(110);

        int wievieleBalken = 10;
        float balkenHoehe = 22.5f;

        int maxBetrag = 100;

        for ( int i = 0 ; i < wievieleBalken; i++ ) {
            if ( maxBetrag < mS_.stats_unterhaltung_histo[i] )  maxBetrag = mS_.stats_unterhaltung_histo[i];
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(110);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 116, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_tag - r;
            if ( thisDay < 0 ) thisDay = mS_.stats_tag;
            if ( r == 0 ) beschriftung.GetComponent<Text>().text = tS_.text[76].Replace("<ZAHL>",""+thisDay);
                else beschriftung.GetComponent<Text>().text = tS_.text[77].Replace("<ZAHL>",""+thisDay);

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Richtung rot
            int einnahmen = mS_.stats_unterhaltung_histo[r];

            int _this = einnahmen;
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe >= 0 ) {
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
                balkenHoehe = -balkenHoehe;
                balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, balkenRect.anchoredPosition.y + balkenHoehe);
            }

            if ( balkenHoehe < 0 ) {
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, 1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[5];
            }

            // Ist der Balken leer?
            if ( einnahmen == 0 ) {
                balken.GetComponent<Image>().color = colors[6];
            }

            if ( balkenHoehe >= 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe <= -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }

    public IEnumerator CreateBalken_Statistics_Besucher_Stunde () {

        DestroyOldBalken(106);

        int wievieleBalken = 24;
        float balkenHoehe = 22.5f;

        int maxBetrag = 0;
        // Findet den höchsten Betrag
        for ( int i = 0 ; i < wievieleBalken; i++ ) {
            if ( maxBetrag < mS_.stats_besucher_histo_24H[i] ) maxBetrag = mS_.stats_besucher_histo_24H[i];
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(106);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 65, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_time_h - r;
            if ( thisDay < 0 ) thisDay = thisDay + 24;
            beschriftung.GetComponent<Text>().text = thisDay+":00";

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Farbe
            float frequenz = 360.0f / 24;
            balken.GetComponent<Image>().color = Color.HSVToRGB(frequenz * thisDay / 360, 0.5f, 1);

            // Höhe
            int _this = mS_.stats_besucher_histo_24H[r];
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe < 0 ) {
                balkenHoehe = -balkenHoehe;
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }
    public IEnumerator CreateBalken_Statistics_Besucher_Tage () {
        DestroyOldBalken(108);

        int wievieleBalken = 24;
        float balkenHoehe = 22.5f;

        int maxBetrag = 0;

        for ( int i = 0 ; i < 25; i++ ) {
            if ( maxBetrag < mS_.stats_besucher_histo[i] ) maxBetrag = mS_.stats_besucher_histo[i];
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(108);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 65, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_tag - r;
            if ( thisDay < 0 ) thisDay = mS_.stats_tag;
            if ( r == 0 ) beschriftung.GetComponent<Text>().text = tS_.text[76].Replace("<ZAHL>",""+thisDay);
                else beschriftung.GetComponent<Text>().text = tS_.text[77].Replace("<ZAHL>",""+thisDay);

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Farbe
            float frequenz = 360.0f / 24;
            balken.GetComponent<Image>().color = Color.HSVToRGB(frequenz * thisDay / 360, 0.5f, 1);

            // Höhe
            int _this = mS_.stats_besucher_histo[r];
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe < 0 ) {
                balkenHoehe = -balkenHoehe;
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }

    public IEnumerator CreateBalken_Statistics_Zufriedenheit_Stunde () {

        DestroyOldBalken(128);

        int wievieleBalken = 24;
        float balkenHoehe = 22.5f;

        int maxBetrag = 200;
        int lastStat = 500;
        for ( int i = 0 ; i < wievieleBalken; i++ ) {
            if ( mS_.stats_zufriedenheit_histo_24H[i] != 0 ) {
                maxBetrag = mS_.stats_zufriedenheit_histo_24H[i];
                lastStat = mS_.stats_zufriedenheit_histo_24H[i];
            }
            else mS_.stats_zufriedenheit_histo_24H[i] = lastStat;
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(128);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 65, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_time_h - r;
            if ( thisDay < 0 ) thisDay = thisDay + 24;
            beschriftung.GetComponent<Text>().text = thisDay+":00";

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Farbe
            float frequenz = 360.0f / 24;
            balken.GetComponent<Image>().color = Color.HSVToRGB(frequenz * thisDay / 360, 0.5f, 1);

            // Höhe
            int _this = mS_.stats_zufriedenheit_histo_24H[r];
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe < 0 ) {
                balkenHoehe = -balkenHoehe;
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }
    public IEnumerator CreateBalken_Statistics_Zufriedenheit_Tage () {

        DestroyOldBalken(131);

        int wievieleBalken = 25;
        float balkenHoehe = 22.5f;

        int maxBetrag = 200;
        int lastStat = 500;
        for ( int i = 0 ; i < 25; i++ ) {
            if ( mS_.stats_zufriedenheit_histo[i] != 0 ) {
                maxBetrag = mS_.stats_zufriedenheit_histo[i];
                lastStat = mS_.stats_zufriedenheit_histo[i];
            }
            else mS_.stats_zufriedenheit_histo[i] = lastStat;
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(131);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 65, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_tag - r;
            if ( thisDay < 0 ) thisDay = mS_.stats_tag;
            if ( r == 0 ) beschriftung.GetComponent<Text>().text = tS_.text[76].Replace("<ZAHL>",""+thisDay);
                else beschriftung.GetComponent<Text>().text = tS_.text[77].Replace("<ZAHL>",""+thisDay);

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Farbe
            float frequenz = 360.0f / 24;
            balken.GetComponent<Image>().color = Color.HSVToRGB(frequenz * thisDay / 360, 0.5f, 1);

            // Höhe
            int _this = mS_.stats_zufriedenheit_histo[r];
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe < 0 ) {
                balkenHoehe = -balkenHoehe;
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }

    public IEnumerator CreateBalken_Statistics_Attraktion_Stunde () {

        DestroyOldBalken(116);

        int wievieleBalken = 24;
        float balkenHoehe = 22.5f;

        int maxBetrag = 200;
        int lastStat = 100;
        for ( int i = 0 ; i < wievieleBalken; i++ ) {
            if ( mS_.stats_attraktion_histo_24H[i] != 0 ) {
                maxBetrag = mS_.stats_attraktion_histo_24H[i];
                lastStat = mS_.stats_attraktion_histo_24H[i];
            }
            else mS_.stats_attraktion_histo_24H[i] = lastStat;
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(116);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 65, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_time_h - r;
            if ( thisDay < 0 ) thisDay = thisDay + 24;
            beschriftung.GetComponent<Text>().text = thisDay+":00";

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Farbe
            float frequenz = 360.0f / 24;
            balken.GetComponent<Image>().color = Color.HSVToRGB(frequenz * thisDay / 360, 0.5f, 1);

            // Höhe
            int _this = mS_.stats_attraktion_histo_24H[r];
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe < 0 ) {
                balkenHoehe = -balkenHoehe;
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }
    public IEnumerator CreateBalken_Statistics_Attraktion_Tage () {
        DestroyOldBalken(117);

        int wievieleBalken = 25;
        float balkenHoehe = 22.5f;

        int maxBetrag = 200;
        int lastStat = 100;
        for ( int i = 0 ; i < 25; i++ ) {
            if ( mS_.stats_attraktion_histo[i] != 0 ) {
                maxBetrag = mS_.stats_attraktion_histo[i];
                lastStat = mS_.stats_attraktion_histo[i];
            }
            else mS_.stats_attraktion_histo[i] = lastStat;
        }

        for ( int r = 0 ; r < wievieleBalken; r++ ) {
            GameObject balken = CreateBalken(117);
            RectTransform balkenRect = balken.GetComponent<RectTransform>();
            balkenRect.anchoredPosition = new Vector2(balkenRect.anchoredPosition.x, 57.5f);
            balkenRect.localPosition = new Vector3(balkenRect.localPosition.x, balkenRect.localPosition.y, 0);
            balkenRect.anchoredPosition = new Vector2(990 - r * 65, balkenRect.anchoredPosition.y);

            GameObject beschriftung = Instantiate<GameObject>(guiPrefabs[16], new Vector3 (0,0,0), Quaternion.identity);
            beschriftung.transform.parent = balken.transform;
            RectTransform beschriftungRect = beschriftung.GetComponent<RectTransform>();
            beschriftungRect.anchoredPosition = new Vector2(beschriftungRect.anchoredPosition.x, -57.5f);
            beschriftungRect.localPosition = new Vector3(beschriftungRect.localPosition.x, beschriftungRect.localPosition.y, 0);
            beschriftungRect.anchoredPosition = new Vector2(0, beschriftungRect.anchoredPosition.y);

            int thisDay = mS_.stats_tag - r;
            if ( thisDay < 0 ) thisDay = mS_.stats_tag;
            if ( r == 0 ) beschriftung.GetComponent<Text>().text = tS_.text[76].Replace("<ZAHL>",""+thisDay);
                else beschriftung.GetComponent<Text>().text = tS_.text[77].Replace("<ZAHL>",""+thisDay);

            if ( r == 0 ) balken.GetComponent<Image>().color = Color.white;

            // Farbe
            float frequenz = 360.0f / 24;
            balken.GetComponent<Image>().color = Color.HSVToRGB(frequenz * thisDay / 360, 0.5f, 1);

            // Höhe
            int _this = mS_.stats_attraktion_histo[r];
            balkenHoehe = _this * 1.0f / maxBetrag * 2000;

            if ( r == 0 ) {
                mS_.streichholzY = -balkenHoehe * 0.05f;
            }

            balkenRect.localEulerAngles = new Vector3(balkenRect.localEulerAngles.x, balkenRect.localEulerAngles.y, 0);

            if ( balkenHoehe < 0 ) {
                balkenHoehe = -balkenHoehe;
                balkenRect.localScale = new Vector3(balkenRect.localScale.x, -1, balkenRect.localScale.z);
                balken.GetComponent<Image>().color = colors[4];
            }

            if ( balkenHoehe > 2000 ) balkenHoehe = 2000;
            if ( balkenHoehe < -2000 ) balkenHoehe = -2000;

            balkenRect.sizeDelta = new Vector2(balkenRect.sizeDelta.x, balkenHoehe * 0.05f);

            yield return null;
            yield return null;
        }
    }

	//-------------------------------------------------------------------------------

	public void BUTTON_Open_Skills ()				{ PlaySound(11, true);	guiObjects[96].SetActive(true);			guiObjects[98].SetActive(false); }
	public void BUTTON_Open_Statistics ()			{ PlaySound(11, true);	guiObjects[104].SetActive(true); }

	public void BUTTON_Close_Skills ()				{ PlaySound(11, true);	guiObjects[96].SetActive(false);    mouseOverGUI = false; mapScript_.UpdateRoomAuswirkungen(); }

	public void BUTTON_Close_Statistics_Besucher ()	{ BUTTON_Open_Statistics();	guiObjects[106].SetActive(false); }
	public void BUTTON_Close_Statistics_Zufriedenheit ()	{ BUTTON_Open_Statistics();	guiObjects[128].SetActive(false); }
	public void BUTTON_Close_Statistics_Unterhaltungskosten () { BUTTON_Open_Statistics();	guiObjects[110].SetActive(false); }
	public void BUTTON_Close_Statistics_Miete ()	{ BUTTON_Open_Statistics();	guiObjects[112].SetActive(false); }
	public void BUTTON_Close_Statistics_Attraktion ()	{ BUTTON_Open_Statistics();	guiObjects[114].SetActive(false); }
	public void BUTTON_Close_Statistics_TagesBilanz ()	{ BUTTON_Open_Statistics();	guiObjects[123].SetActive(false); }
	public void BUTTON_Close_Statistics_Bilanz ()	{ BUTTON_Open_Statistics();	guiObjects[124].SetActive(false); }
	public void BUTTON_Close_Statistics_Aufteilung ()	{ BUTTON_Open_Statistics();	guiObjects[212].SetActive(false); }

	public void AddUnlock ( int i ) {
	    unlockArray.Add(i);
        mS_.unlock[i] = true;
	}

	public void ShowUnlock () {
        bool isTrue = true;
	    if ( guiObjects[40].activeSelf == isTrue ) return;
	    if ( unlockArray.length <= 0) return;
	    int i = (int)unlockArray[0];
	    unlockArray.RemoveAt(0);

	    PlaySound(9, true);

	    guiObjects[40].SetActive(true);
	    string unlockText = tS_.text[120];
	    unlockText = unlockText.Replace("<NAME>",mS_.RoomName(i,true));
	    guiObjects[40].transform.FindChild("Text_Unlock").GetComponent<Text>().text = unlockText;
	    guiObjects[40].transform.FindChild("Image").transform.FindChild("Icon_ObjectPic").GetComponent<Image>().sprite = objectPics[i].GetComponent<Image>().sprite;
	}

	public void ShowNewStar () {

        bool isTrue = true;
	    if ( guiObjects[62].activeSelf == isTrue ) return;

	    PlaySound(10, true);

	    guiObjects[62].SetActive(true);
	    guiObjects[57].SetActive(false);
	    guiObjects[58].SetActive(false);
        guiObjects[59].SetActive(false);
        guiObjects[60].SetActive(false);
        guiObjects[61].SetActive(false);

	    if ( mS_.stars >= 1 ) guiObjects[57].SetActive(true);
	    if ( mS_.stars >= 2 ) guiObjects[58].SetActive(true);
	    if ( mS_.stars >= 3 ) guiObjects[59].SetActive(true);
	    if ( mS_.stars >= 4 ) guiObjects[60].SetActive(true);
	    if ( mS_.stars >= 5 ) guiObjects[61].SetActive(true);

        if ( mS_.stars == 1 ) guiObjects[57].GetComponent<Animation>().Play("starUnlock");
	    if ( mS_.stars == 2 ) guiObjects[58].GetComponent<Animation>().Play("starUnlock");
	    if ( mS_.stars == 3 ) guiObjects[59].GetComponent<Animation>().Play("starUnlock");
	    if ( mS_.stars == 4 ) guiObjects[60].GetComponent<Animation>().Play("starUnlock");
	    if ( mS_.stars == 5 ) guiObjects[61].GetComponent<Animation>().Play("starUnlock");
    }

    public void Update_Debug () {

        bool isTrue = true;
        if ( mS_.DEBUG == isTrue ) guiObjects[41].SetActive(true);
        else guiObjects[41].SetActive(false);
    }
}
