/*
 * Drives the tabs, statistics windows and popups of the game menu, all by switching entries of
 * guiObjects on and off. Room and person tabs first mark one tab object as active, then walk the
 * matching button list and show or hide each button by the category of its room or person. The
 * statistics part fills the daily balance texts from the today and yesterday arrays of mainScript,
 * starts the chart coroutines, computes a stacked fill diagram of room categories and creates or
 * removes "Balken" bars under a chart parent. Unlock and star popups show one event at a time;
 * queued unlocks wait in unlockArray until ShowUnlock is called again with the popup closed.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public partial class menuScript : MonoBehaviour {

	// Functions
	//-------------------------------------------------------------------------------

	public void FilterRoomsButton ( int tab ) {

	    // isTrue is constant true, so every comparison against it below is a plain boolean test.
	    bool isTrue = true;
	    int z = 0;

	    // Before the button list exists there is nothing to filter.
	    if ( arrRoomsButtons == null ) return;

        for (z = 0; z < arrRoomsButtons.length; z++) {
            // The cast yields null for entries that are not Unity objects, and Unity's bool
            // conversion also treats destroyed buttons as false, so both are skipped.
            if ( arrRoomsButtons[z] as UnityEngine.Object ) {
                roomButtonScript roomButton_ = (roomButtonScript)arrRoomsButtons[z];
                objectScript objectScript_ = roomButton_.objectScript_;

                // Tab 0 shows every button; tabs 1 to 7 show a button whose room matches the
                // category and hide all others; any other value leaves visibility as it is.
                switch(tab)
                {
                    case 0:
                        // Checking activeSelf first avoids calling SetActive on a button that is
                        // already in the wanted state.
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
                        // Rented and owned apartments share this tab.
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

    /// <summary>
    /// Same pattern as FilterRoomsButton for the person list: 0 all, 1 tenants, 2 visitors, 3
    /// employees, other values change nothing.
    /// </summary>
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

	/// <summary>
	/// Exactly one of the eight tab markers ends up active for i from 0 to 7, none for other
	/// values; i is then passed unchanged to FilterRoomsButton, so marker order 316-319, 328-331
	/// and the filter cases must keep the same numbering.
	/// </summary>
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

	/// <summary>
	/// Each person tab activates one of guiObjects 228 to 231 and filters with the matching index 0
	/// to 3.
	/// </summary>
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
        // Turning the object off and on again makes Unity run its disable and enable handlers even
        // when it was already active.
        guiObjects[136].SetActive(false);
        guiObjects[136].SetActive(true);

        // 134 and 135 mark which of the two day tabs is selected.
        guiObjects[134].SetActive(true);
        guiObjects[135].SetActive(false);

        string eString = string.Empty;
        // Only income entries 0 to 4 get a line, while the total below sums the whole array;
        // auftragsScript books order rewards into entry 5, which therefore shows up in the total
        // but not in the list. Example: entries 100, 50, 0, 0, 0, 30 list five lines and a total
        // of 180.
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
        // Expense entry 3 gets no line here, but the loop below still adds it to the expense
        // total.
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[0]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[1]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[2]) + "\n";
        aString += "$" + mS_.GetMoney(mS_.stats_tagesbilanz_a_heute[4]) + "\n";

        guiObjects[133].GetComponent<Text>().text = aString;

        int geldSumme2 = 0;
        for (i = 0; i < mS_.stats_tagesbilanz_a_heute.Length; i++) geldSumme2 += mS_.stats_tagesbilanz_a_heute[i];
        guiObjects[138].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme2);

        // The balance is income total minus expense total; a negative value takes colors[4], zero
        // or more takes colors[5].
        guiObjects[139].GetComponent<Text>().text = "$" + mS_.GetMoney(geldSumme - geldSumme2);

        if ( geldSumme - geldSumme2 < 0 ) guiObjects[139].GetComponent<Text>().color = colors[4];
        else guiObjects[139].GetComponent<Text>().color = colors[5];
    }
    /// <summary>
    /// Identical to the today view but reads the yesterday arrays and selects marker 135.
    /// </summary>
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
        // The coroutine draws the hourly chart; 116 and 117 only mark the selected tab, as 130 and
        // 131 do for satisfaction.
        StartCoroutine(DrawStatAttraktion1());
        guiObjects[116].SetActive(true);
        guiObjects[117].SetActive(false);
    }
    public void BUTTON_Tab_Statistics_Attraktion_Tage () {
        StartCoroutine(DrawStatAttraktion2());
        guiObjects[116].SetActive(false);
        guiObjects[117].SetActive(true);
    }

    public void BUTTON_Tab_Statistics_Zufriedenheit_Stunde () {
        StartCoroutine(DrawStatZufriedenheit1());
        guiObjects[130].SetActive(true);
        guiObjects[131].SetActive(false);
    }
    public void BUTTON_Tab_Statistics_Zufriedenheit_Tage () {
        StartCoroutine(DrawStatZufriedenheit2());
        guiObjects[130].SetActive(false);
        guiObjects[131].SetActive(true);
    }

    /// <summary>
    /// Counts each room once for every category test it passes, so allObjects is a count of
    /// category hits rather than of rooms. Example: two offices, one shop, one hotel give
    /// allObjects 4, office 50%, shop 25%, hotel 25%, the rest 0%.
    /// </summary>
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

        if ( allObjects == 0 ) allObjects = 1;    // noch nichts gebaut: ueberall 0%
        float prozOffice = officeObjects / allObjects * 100;
        float prozWohnung = wohnungObjects / allObjects * 100;
        float prozShop = shopObjects / allObjects * 100;
        float prozRestaurant = restaurantObjects / allObjects * 100;
        float prozHotel = hotelObjects / allObjects * 100;
        float prozAttraktion = attraktionObjects / allObjects * 100;
        float prozService = serviceObjects / allObjects * 100;

        // The fill values stack cumulatively, apartments first, then restaurant, shop, hotel,
        // attraction, service; office has no layer of its own, because the last value ends at 1
        // minus the office share, leaving that part of the full 213. In the example above, 216 to
        // 219 reach 0.25, 0.5, 0.5, 0.5 and the remaining 0.5 of 213 stands for offices.
        guiObjects[213].GetComponent<Image>().fillAmount =  1 ;
        guiObjects[214].GetComponent<Image>().fillAmount =  prozWohnung * 0.01f ;
        guiObjects[215].GetComponent<Image>().fillAmount =  guiObjects[214].GetComponent<Image>().fillAmount + prozRestaurant * 0.01f ;
        guiObjects[216].GetComponent<Image>().fillAmount =  guiObjects[215].GetComponent<Image>().fillAmount + prozShop * 0.01f ;
        guiObjects[217].GetComponent<Image>().fillAmount =  guiObjects[216].GetComponent<Image>().fillAmount + prozHotel * 0.01f ;
        guiObjects[218].GetComponent<Image>().fillAmount =  guiObjects[217].GetComponent<Image>().fillAmount + prozAttraktion * 0.01f ;
        guiObjects[219].GetComponent<Image>().fillAmount =  guiObjects[218].GetComponent<Image>().fillAmount + prozService * 0.01f ;

        // Lines follow the order office, apartment, restaurant, shop, hotel, attraction, service;
        // each share is rounded on its own, so the shown values need not add up to 100.
        guiObjects[220].GetComponent<Text>().text = Mathf.RoundToInt(prozOffice) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozWohnung) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozRestaurant) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozShop) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozHotel) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozAttraktion) + "%\n";
        guiObjects[220].GetComponent<Text>().text += Mathf.RoundToInt(prozService) + "%\n";
    }

	/// <summary>
	/// Destroy takes effect only at the end of the frame, so the child stays and childCount does
	/// not drop; renaming it to "Removed" lets the next Find reach the next bar. The loop ends when
	/// no child called "Balken" is left, or after 100 passes.
	/// </summary>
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
	    // The name "Balken" is what DestroyOldBalken searches for; setting transform.parent keeps
	    // the bar's world position.
	    GameObject balken = Instantiate<GameObject>(guiPrefabs[1], new Vector3 (0,0,0), Quaternion.identity);
		balken.name = "Balken";
		balken.transform.parent = guiObjects[i].transform;
        return balken;
    }

	//-------------------------------------------------------------------------------

	public void BUTTON_Open_Skills ()				{ PlaySound(11, true);	guiObjects[96].SetActive(true);			guiObjects[98].SetActive(false); }
	public void BUTTON_Open_Statistics ()			{ PlaySound(11, true);	guiObjects[104].SetActive(true); }

	/// <summary>
	/// Closing the skills window also clears mouseOverGUI and has mapScript_ recompute the room
	/// effects.
	/// </summary>
	public void BUTTON_Close_Skills ()				{ PlaySound(11, true);	guiObjects[96].SetActive(false);    mouseOverGUI = false; mapScript_.UpdateRoomAuswirkungen(); }

	/// <summary>
	/// Each close button hides its own statistics panel and reopens the main statistics window 104,
	/// click sound included.
	/// </summary>
	public void BUTTON_Close_Statistics_Besucher ()	{ BUTTON_Open_Statistics();	guiObjects[106].SetActive(false); }
	public void BUTTON_Close_Statistics_Zufriedenheit ()	{ BUTTON_Open_Statistics();	guiObjects[128].SetActive(false); }
	public void BUTTON_Close_Statistics_Unterhaltungskosten () { BUTTON_Open_Statistics();	guiObjects[110].SetActive(false); }
	public void BUTTON_Close_Statistics_Miete ()	{ BUTTON_Open_Statistics();	guiObjects[112].SetActive(false); }
	public void BUTTON_Close_Statistics_Attraktion ()	{ BUTTON_Open_Statistics();	guiObjects[114].SetActive(false); }
	public void BUTTON_Close_Statistics_TagesBilanz ()	{ BUTTON_Open_Statistics();	guiObjects[123].SetActive(false); }
	public void BUTTON_Close_Statistics_Bilanz ()	{ BUTTON_Open_Statistics();	guiObjects[124].SetActive(false); }
	public void BUTTON_Close_Statistics_Aufteilung ()	{ BUTTON_Open_Statistics();	guiObjects[212].SetActive(false); }

	/// <summary>
	/// The room is marked unlocked at once, while its popup only waits in unlockArray for
	/// ShowUnlock.
	/// </summary>
	public void AddUnlock ( int i ) {
	    unlockArray.Add(i);
        mS_.unlock[i] = true;
	}

	public void ShowUnlock () {
        bool isTrue = true;
	    // Only one unlock popup is shown at a time; while 40 is open the queue is left untouched.
	    if ( guiObjects[40].activeSelf == isTrue ) return;
	    if ( unlockArray.length <= 0) return;
	    // Entries leave from the front, so unlocks are shown in the order AddUnlock queued them.
	    int i = (int)unlockArray[0];
	    unlockArray.RemoveAt(0);

	    PlaySound(9, true);

	    guiObjects[40].SetActive(true);
	    string unlockText = tS_.text[120];
	    // Text entry 120 gets the room name in place of <NAME>, and the icon is taken from
	    // objectPics at the same room index.
	    unlockText = unlockText.Replace("<NAME>",mS_.RoomName(i,true));
	    guiObjects[40].transform.FindChild("Text_Unlock").GetComponent<Text>().text = unlockText;
	    guiObjects[40].transform.FindChild("Image").transform.FindChild("Icon_ObjectPic").GetComponent<Image>().sprite = objectPics[i].GetComponent<Image>().sprite;
	}

	public void ShowNewStar () {

        bool isTrue = true;
	    // A star popup already on screen blocks a second one.
	    if ( guiObjects[62].activeSelf == isTrue ) return;

	    PlaySound(10, true);

	    guiObjects[62].SetActive(true);
	    guiObjects[57].SetActive(false);
	    guiObjects[58].SetActive(false);
        guiObjects[59].SetActive(false);
        guiObjects[60].SetActive(false);
        guiObjects[61].SetActive(false);

	    // Every star up to the current count is shown, and only the newest one plays "starUnlock".
	    // Example: stars 3 shows 57, 58 and 59 and animates 59; above 5 all five show and none is
	    // animated.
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
        // The debug object 41 is active exactly while mS_.DEBUG is true.
        if ( mS_.DEBUG == isTrue ) guiObjects[41].SetActive(true);
        else guiObjects[41].SetActive(false);
    }
}
