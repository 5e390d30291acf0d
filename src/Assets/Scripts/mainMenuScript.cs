/*
 * Drives the start and in-game menu screens. It switches entries of the menus array on and off,
 * fills the option widgets from the shared settings component, writes the user's changes back into
 * it, and starts a new game or a save or load. Start fetches the sibling components on the "Main"
 * object and starts InitMenues. InitMenues shows the loading screen, fills the dropdowns and hands
 * over to ShouldLoadSaveGame, which either loads a slot named in PlayerPrefs or builds a fresh map
 * and shows the main menu. Each frame, Update keeps the background panel in step with the open
 * menus and sends Escape to whichever screen is open. Delete and overwrite go through a confirm
 * screen, and the chosen slot is kept in saveSlotBuffer between the two button presses.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.SceneManagement;


[System.Serializable]
public class mainMenuScript : MonoBehaviour
{
    //script init
    private mainScript mS_;
    /// <summary>
    /// These references are filled once in Start from components on the object named "Main". Every
    /// handler below relies on them, so Start must have run before any button or Update call
    /// reaches them.
    /// </summary>
    private settingsScript settings_;
    private textScript tS_;
    private loadTextFiles ltS_;
    private saveScript saveS_;
    private menuScript menuS_;
    private musicScript musicS_;
    private auftragsScript auftragsS_;
    private mapScript mapS_;

    //menü objekte
    //0 background
    //1 main menu
    //2 leave game
    //3 credits

	public GameObject [] menus;

	/// <summary>
	/// Only one of these is visible at a time through Enable_Submenu, and both options buttons
	/// reset the choice to index 0 when the options screen closes.
	/// </summary>
	public GameObject[] submenus;
	/// <summary>
	/// UI widgets addressed by fixed index. Each index is always read as the same component type,
	/// for example 26 as the language Dropdown, 15 as the resolution Dropdown, and 20 and 21 as the
	/// parents of the load and save slot buttons.
	/// </summary>
	public GameObject[] elementsOptions;
	public Sprite[] ambiencePics;
	/// <summary>
	/// BUTTON_NewGame_Ambience steps through this array, and InitNewGame resets the selection to
	/// entry 0.
	/// </summary>
	public Sprite[] backgroundPics;
	/// <summary>
	/// Index into backgroundPics. It wraps at both ends, so it always stays within the array.
	/// </summary>
	public int background;
	/// <summary>
	/// Difficulty index copied from dropdown 18. BUTTON_NewGame_Start multiplies every star
	/// threshold by schwierigkeit+1.
	/// </summary>
	public int schwierigkeit;
	/// <summary>
	/// Game-setting flags mirrored from toggles 32 to 35. InitNewGame clears them all, and
	/// BUTTON_NewGame_Start reads flags 0, 2 and 3.
	/// </summary>
	public bool[] spieleinstellungen;
	/// <summary>
	/// Looked up lazily by SoundClick on first use.
	/// </summary>
	private AudioSource sfx_click;
	/// <summary>
	/// Slot number stored by the button that opens a delete or overwrite confirm screen, and read
	/// back by the matching yes button.
	/// </summary>
	private int saveSlotBuffer;
	
    /// <summary>
    /// Finds the object named "Main" once; if it is missing, every GetComponent call below throws.
    /// The coroutine is started last so that all the references it uses are already set.
    /// </summary>
    void Start ()
    {
		//script init
		GameObject main = GameObject.Find("Main");
		mS_ = main.GetComponent<mainScript>();
		menuS_ = main.GetComponent<menuScript>();
		tS_ = main.GetComponent<textScript>();
		ltS_ = main.GetComponent<loadTextFiles>();
		settings_ = main.GetComponent<settingsScript>();
		saveS_ = main.GetComponent<saveScript>();
		musicS_ = main.GetComponent<musicScript>();
	    auftragsS_ = main.GetComponent<auftragsScript>();
	    mapS_ = main.GetComponent<mapScript>();

		// InitMenues runs up to its first yield right away, and the rest continues on later
		// frames.
		StartCoroutine(InitMenues());
	}
	
    /// <summary>
    /// Each Update* step returns at once unless its own screen is active. The screens a handler
    /// opens on Escape are not checked by any later step in this frame, so one press closes only
    /// one level.
    /// </summary>
    void Update ()
    {
		BackgroundMenu();
		UpdateKeyInput();
		UpdateNewGame();
		UpdateLoadGame();
		UpdateSaveGame();
		UpdateOptions();
		UpdateCredits();
		UpdateExitGame();
	}

	public virtual void UpdateExitGame()
	{
		// Escape on the leave-game screen behaves like pressing No.
		if (!menus[2].activeSelf) return;
		if (Input.GetKeyDown(KeyCode.Escape)) BUTTON_LeaveGame_No();
	}

	public virtual void UpdateCredits()
	{
		if (!menus[3].activeSelf) return;
		if (Input.GetKeyDown(KeyCode.Escape)) BUTTON_CreditsExit();
	}

	public virtual void UpdateOptions()
	{
		if (!menus[4].activeSelf) return;
		if (Input.GetKeyDown(KeyCode.Escape)) BUTTON_Options_No();
	}

	public virtual void UpdateLoadGame()
	{
		if (!menus[8].activeSelf) return;
		if (Input.GetKeyDown(KeyCode.Escape)) BUTTON_Load_Abbrechen();
	}

	public virtual void UpdateSaveGame()
	{
		if (!menus[7].activeSelf) return;
		if (Input.GetKeyDown(KeyCode.Escape)) BUTTON_Save_Abbrechen();
	}

	/// <summary>
	/// Runs each frame while the new-game screen is open, so the enabled state of the controls
	/// follows the scenario dropdown without a change handler.
	/// </summary>
	public virtual void UpdateNewGame()
	{
		if (!menus[5].activeSelf) return;
		bool customMap = false;
		// Dropdown 27 holds the scenarios, and InitNewGame puts the ✪ entry at index 0. Any other
		// choice locks button 31 and dropdown 39, whose value BUTTON_NewGame_Start reads to decide
		// which plots to buy.
		if (((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).value != 0)
		{
            ((Button)elementsOptions[31].GetComponent<Button>()).interactable = false;
            ((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).interactable = false;
		}else{
            ((Button)elementsOptions[31].GetComponent<Button>()).interactable = true;
            ((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).interactable = true;
        }
		if (customMap == true) ((Button)elementsOptions[30].GetComponent<Button>()).interactable = false;
		else ((Button)elementsOptions[30].GetComponent<Button>()).interactable = true;
		// If the game-settings panel (menus[15]) is open over the screen, Escape closes only that
		// panel. Otherwise it leaves the new-game screen.
		if (Input.GetKeyDown(KeyCode.Escape)) { if (!menus[15].activeSelf) BUTTON_NewGame_No(); else BUTTON_Spieleinstellungen_Yes();}
	}

	/// <summary>
	/// Shows the shared background menus[0] while any entry from index 1 upward is active, except
	/// entry 13, which can be open without the background. If none is active, the background is
	/// hidden.
	/// </summary>
	public virtual void BackgroundMenu()
	{
		for (int i = 1; i < menus.Length; i++) if (menus[i].activeSelf && i != 13)
		{
			menus[0].SetActive(true);
			return;
		}
		for (int i = 1; i < menus.Length; i++) if (menus[i].activeSelf && i != 13) return;
		menus[0].SetActive(false);
	}

	/// <summary>
	/// The Escape toggle for in-game options works only in menuS_.modus 0 and when none of the
	/// listed guiObjects panels is open, so Escape inside those panels is left to other code.
	/// </summary>
	public virtual void UpdateKeyInput()
	{
		if (menuS_.modus != 0) return;
		if (menuS_.guiObjects[96].activeSelf) return;
		if (menuS_.guiObjects[104].activeSelf) return;
		if (menuS_.guiObjects[106].activeSelf) return;
		if (menuS_.guiObjects[110].activeSelf) return;
		if (menuS_.guiObjects[112].activeSelf) return;
		if (menuS_.guiObjects[114].activeSelf) return;
		if (menuS_.guiObjects[123].activeSelf) return;
		if (menuS_.guiObjects[124].activeSelf) return;
		if (menuS_.guiObjects[128].activeSelf) return;
		if (menuS_.guiObjects[171].activeSelf) return;
		if (menuS_.guiObjects[212].activeSelf) return;
		if (menuS_.guiObjects[225].activeSelf) return;
		if (menuS_.guiObjects[257].activeSelf) return;
		if (menuS_.guiObjects[282].activeSelf) return;
		if (menuS_.guiObjects[283].activeSelf) return;
		if (menuS_.guiObjects[315].activeSelf) return;

		// Options open only when no menus entry at all is active, because IsMainMenuActiv also
		// counts the background at index 0. If the options screen is already open, Escape closes
		// it.
		if (Input.GetKeyDown(KeyCode.Escape)) { if (!menus[6].activeSelf && !IsMainMenuActiv()) BUTTON_InGame_Optionen(); else if (menus[6].activeSelf) BUTTON_InGame_Abbrechen();}
	}


	public virtual void SoundClick()
	{
		// Unity's null check on a component is also true for a destroyed object, so the lookup
		// repeats if "SFX_Click" was destroyed since the last call.
		if (!sfx_click) sfx_click = ((AudioSource)GameObject.Find("SFX_Click").GetComponent<AudioSource>());
		sfx_click.Play();
	}
	
	/// <summary>
	/// True when any entry is active, including the background at index 0. Null entries are
	/// skipped.
	/// </summary>
	public virtual bool IsMainMenuActiv()
	{
		for (int i = 0; i < menus.Length; i++) if (menus[i] && menus[i].activeSelf) return true;
		return false;
	}

	//////////////////// init ////////////////////
	public virtual IEnumerator InitMenues()
	{
		// yield return null waits one frame, so the loading screen is active for at least one
		// frame before the setup below runs.
		menus[16].SetActive(true); //Loading
		yield return null;

		// DisableAllMenues also hides index 16, which is why the loading screen is switched on
		// again right after.
		DisableAllMenues();
		menus[16].SetActive(true); //Loading
		elementsOptions[40].GetComponent<Dropdown>().options.Clear();
		// Dropdown 40 gets one entry per tS_.ambience string, in the same order, so each dropdown
		// index matches its ambience number.
		for (int i = 0; i < tS_.ambience.Length; i++)
		{
			elementsOptions[40].GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(tS_.ambience[i]));	
		}
		elementsOptions[42].GetComponent<Dropdown>().options.Clear();
		// The CPU-speed dropdown 42 always gets exactly five entries, from text entries 293 to
		// 297.
		for (int i = 0; i < 5; i++)
		{
			elementsOptions[42].GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(tS_.text[293+i]));	
		}
		// Hands over to ShouldLoadSaveGame, which decides between loading a save and building a
		// new map.
		StartCoroutine(ShouldLoadSaveGame());
	}

	/// <summary>
	/// Copies every stored setting into its widget, so the options screen shows the current values.
	/// It is called when the options screen opens and again after a cancel.
	/// </summary>
	public virtual void InitSettings()
	{
		((Toggle)elementsOptions[2].GetComponent<Toggle>()).isOn = settings_.musicDisabled;
		((Toggle)elementsOptions[3].GetComponent<Toggle>()).isOn = settings_.soundDisabled;
		((Slider)elementsOptions[0].GetComponent<Slider>()).value = settings_.volumeMusic;
		((Slider)elementsOptions[1].GetComponent<Slider>()).value = settings_.volumeSound;
		((Slider)elementsOptions[4].GetComponent<Slider>()).value = settings_.volumeMaster;
		((Slider)elementsOptions[25].GetComponent<Slider>()).value = settings_.guiScale;
		((Slider)elementsOptions[49].GetComponent<Slider>()).value = settings_.gridAlpha;
		((Toggle)elementsOptions[5].GetComponent<Toggle>()).isOn = settings_.blur;
		((Toggle)elementsOptions[43].GetComponent<Toggle>()).isOn = settings_.motionBlur;
		((Toggle)elementsOptions[6].GetComponent<Toggle>()).isOn = settings_.antialiasing;
		((Toggle)elementsOptions[7].GetComponent<Toggle>()).isOn = settings_.bloom;
		((Toggle)elementsOptions[8].GetComponent<Toggle>()).isOn = settings_.sunShafts;
		((Toggle)elementsOptions[9].GetComponent<Toggle>()).isOn = settings_.crease;
		((Toggle)elementsOptions[10].GetComponent<Toggle>()).isOn = settings_.contrast;
		((Toggle)elementsOptions[11].GetComponent<Toggle>()).isOn = settings_.obscurance;
		((Toggle)elementsOptions[12].GetComponent<Toggle>()).isOn = settings_.occlusion;
		((Text)elementsOptions[13].GetComponent<Text>()).text = settings_.screenX + " x " + settings_.screenY;
		((Toggle)elementsOptions[14].GetComponent<Toggle>()).isOn = settings_.fullscreen;
		((Toggle)elementsOptions[28].GetComponent<Toggle>()).isOn = settings_.background;
		((Toggle)elementsOptions[37].GetComponent<Toggle>()).isOn = settings_.autoRenovierung;
		((Toggle)elementsOptions[45].GetComponent<Toggle>()).isOn = settings_.autoFloor;
		((Toggle)elementsOptions[46].GetComponent<Toggle>()).isOn = settings_.liftTimer;
		((Toggle)elementsOptions[52].GetComponent<Toggle>()).isOn = settings_.autoZoom;
		((Toggle)elementsOptions[53].GetComponent<Toggle>()).isOn = settings_.sideScrolling;
		((Toggle)elementsOptions[41].GetComponent<Toggle>()).isOn = settings_.showFPS;
		((Toggle)elementsOptions[36].GetComponent<Toggle>()).isOn = settings_.autoSound;
		((Toggle)elementsOptions[38].GetComponent<Toggle>()).isOn = settings_.liftSound;
		// Rebuilds the resolution list, and with it settings_.resolutions, each time the screen
		// opens, before the dropdown index is used.
		CreateResolutionList();
		((Dropdown)elementsOptions[26].GetComponent<Dropdown>()).value = settings_.language;
		// A Unity Dropdown ignores assigning the value it already has. Stepping through 1 first
		// makes setting 0 refresh the caption and fire onValueChanged. This needs at least two
		// options, which InitMenues provides.
		if (settings_.ambience == 0)
		{
			((Dropdown)elementsOptions[40].GetComponent<Dropdown>()).value = 1;
			((Dropdown)elementsOptions[40].GetComponent<Dropdown>()).value = 0;
		}else{
			((Dropdown)elementsOptions[40].GetComponent<Dropdown>()).value = settings_.ambience;
		}
		// The same 1-then-0 step forces a value-change event for CPU speed 0.
		if (settings_.cpuSpeed == 0)
		{
			((Dropdown)elementsOptions[42].GetComponent<Dropdown>()).value = 1;
			((Dropdown)elementsOptions[42].GetComponent<Dropdown>()).value = 0;
		}else{
			((Dropdown)elementsOptions[42].GetComponent<Dropdown>()).value = settings_.cpuSpeed;
		}
    }

	/// <summary>
	/// Labels the eight load buttons (slots 0 to 7) under elementsOptions[20] with the stored save
	/// names. Children must be named "Button_Slot" plus the number, with "Delete" appended for the
	/// delete buttons. An empty name disables both buttons of that slot.
	/// </summary>
	public virtual void InitLoadSaveGame()
	{
		//replace Buttons Names
		GameObject childObj = null;
		var i = 0;
		for (i = 0; i < 8; i++)
		{
			childObj = elementsOptions[20].transform.FindChild("Button_Slot"+i).gameObject;
			((Text)childObj.transform.FindChild("Text").GetComponent<Text>()).text = settings_.saveNames[i];
			if (settings_.saveNames[i].Length <= 0) ((Button)childObj.GetComponent<Button>()).interactable = false;
			else ((Button)childObj.GetComponent<Button>()).interactable = true;
			childObj = elementsOptions[20].transform.FindChild("Button_Slot"+i+"Delete").gameObject;
			if (settings_.saveNames[i].Length <= 0) ((Button)childObj.GetComponent<Button>()).interactable = false;
			else ((Button)childObj.GetComponent<Button>()).interactable = true;
		}
	}

	/// <summary>
	/// Unlike the load list, this covers slots 1 to 7 only. The save buttons stay clickable when a
	/// slot is empty so the player can save into it; only the delete button follows the name.
	/// </summary>
	public virtual void InitSaveGame()
	{
		//replace Buttons Names
		GameObject childObj = null;
		var i = 0;
		for (i = 1; i < 8; i++)
		{
			childObj = elementsOptions[21].transform.FindChild("Button_Slot"+i).gameObject;
			((Text)childObj.transform.FindChild("Text").GetComponent<Text>()).text = settings_.saveNames[i];
			childObj = elementsOptions[21].transform.FindChild("Button_Slot"+i+"Delete").gameObject;
			if (settings_.saveNames[i].Length <= 0) ((Button)childObj.GetComponent<Button>()).interactable = false;
			else ((Button)childObj.GetComponent<Button>()).interactable = true;
		}
	}

	//////////////////// submenues ////////////////////
	//Buttons MainMenu
	public virtual void DisableAllMenues()
	{
        // Starts at index 1, so the background is left to BackgroundMenu. Null entries are
        // skipped.
        for (int i = 1; i < this.menus.Length; i++) if (menus[i]) menus[i].SetActive(false);
    }

	public virtual void Enable_Submenu(int t)
	{
		// Hides every submenu, then shows entry t. A t outside the array throws after everything
		// has already been hidden.
		for (int i = 0; i < this.submenus.Length; i++) if (submenus[i]) submenus[i].SetActive(false);
	    submenus[t].SetActive(true);
	}

	/// <summary>
	/// Only menus[15] is switched, without DisableAllMenues, so the new-game screen under it stays
	/// open.
	/// </summary>
	public virtual void BUTTON_Spieleinstellungen_Yes()
	{
		menus[15].SetActive(false);
	}

	public virtual void BUTTON_Spieleinstellungen()
	{
		menus[15].SetActive(true);
	}

	public virtual void BUTTON_LeaveGame()
	{
		DisableAllMenues();
        menus[2].SetActive(true);
	}

	public virtual void BUTTON_LeaveGame_Yes()
	{
		// BUTTON_NewGame_Start clears DEMOMODE. While DEMOMODE is still set, Yes quits the
		// application; otherwise it only sets mS_.backToMainMenu.
		if (mS_.DEMOMODE)
		{
			Application.Quit();
			// Application.Quit has no effect in the Unity editor, so this log line is the visible
			// result there.
			Debug.Log("Exit to Windows!");
		}else{
			mS_.backToMainMenu = true;
		}
	}

	public virtual void BUTTON_LeaveGame_No()
	{
		DisableAllMenues();
		// While DEMOMODE is set, backing out goes to the main menu (1); otherwise it goes to the
		// in-game options (6). The options and load screens use the same rule.
		if (mS_.DEMOMODE) menus[1].SetActive(true);
		else menus[6].SetActive(true);
	}

	public virtual void BUTTON_NewGame()
	{
		DisableAllMenues();
        menus[5].SetActive(true);
        InitNewGame();
	}

	public virtual void BUTTON_NewGame_No()
	{
		DisableAllMenues();
        menus[1].SetActive(true);
	}

	public virtual void BUTTON_Credits()
	{
		DisableAllMenues();
        menus[3].SetActive(true);
		((creditsScroll)GameObject.Find("CreditsText").GetComponent<creditsScroll>()).yPos = -26;
	}
	
	public virtual void BUTTON_CreditsExit()
	{
		DisableAllMenues();
        menus[1].SetActive(true);
	}

	public virtual void BUTTON_Options()
	{
  		DisableAllMenues();
        menus[4].SetActive(true);
		// StartCoroutine runs WAIT_Options up to its first yield right away, so element 47 is
		// hidden before InitSettings fills the widgets.
		StartCoroutine(WAIT_Options());
        InitSettings();
    }

	/// <summary>
	/// Keeps element 47 hidden until the animation on element 48 stops, checking once per frame.
	/// </summary>
	public virtual IEnumerator WAIT_Options()
	{
        elementsOptions[47].SetActive(false);
        while ((bool)((Animation)elementsOptions[48].GetComponent<Animation>()).isPlaying) yield return null;
        elementsOptions[47].SetActive(true);
	}

	public virtual void BUTTON_Options_No()
	{
		// The TOGGLE_, SLIDER_ and DROPDOWN_ handlers write straight into settings_. Cancel
		// therefore undoes the edits by reloading the stored settings and refreshing the widgets.
		Enable_Submenu(0);
		DisableAllMenues();
        if (mS_.DEMOMODE) menus[1].SetActive(true);
		else menus[6].SetActive(true);
        settings_.LoadSettings();
        InitSettings();
	}

	public virtual void BUTTON_Options_Yes()
	{
		Enable_Submenu(0);
		DisableAllMenues();
		if (mS_.DEMOMODE) menus[1].SetActive(true);
		else menus[6].SetActive(true);
		// The language is taken from dropdown 26 only here, because DROPDOWN_Language does
		// nothing. It is stored before saving and applying.
		settings_.language = ((Dropdown)elementsOptions[26].GetComponent<Dropdown>()).value;
		StartCoroutine(settings_.SaveSettings());
		settings_.SetLanguage();
	}

	//Buttons New Game
	public virtual void BUTTON_NewGame_Ambience(int i)
	{
		// Clicks are ignored while the picture's animation is still playing.
		if (((Animation)elementsOptions[17].GetComponent<Animation>()).isPlaying) return;
		// With four pictures, stepping back from 0 lands on 3 and stepping forward from 3 lands on
		// 0.
		background += i;
		if (background<0) background=this.backgroundPics.Length-1;
		if (background>=this.backgroundPics.Length) background=0;
		((Image)elementsOptions[17].GetComponent<Image>()).sprite = this.backgroundPics[this.background];
		((Animation)elementsOptions[17].GetComponent<Animation>()).Play();
	}	

	public virtual void BUTTON_NewGame_RandomName()
	{
		((InputField)elementsOptions[19].GetComponent<InputField>()).text = ltS_.GetRandomName();
	}

	public virtual void BUTTON_NewGame_Start()
	{
		// Sets up a fresh game state. Money, stars, level, skill points and XP are overwritten
		// here, and the cheat flags further down can override money and stars.
		mS_.InitPixelated();
		DisableAllMenues();
		mS_.DEMOMODE = false;
		mS_.activateGUI = true;
		mS_.activateBuildGrid = true;
		mS_.uhrzeit = 360;
		mS_.day = 1;
		mS_.wochentag = 0;
		mS_.SetAmbience(settings_.ambience);
		mS_.towerName = ((InputField)elementsOptions[19].GetComponent<InputField>()).text;
		mS_.money = 100000;
		mS_.stars = 0;
		mS_.level = 1;
		mS_.skillpoints = 0;
		mS_.xp = 0;
		musicS_.RandomSong();

		menuS_.guiObjects[34].SetActive(true); // enable guiObject 34 - SettingsVerbesserung/Skills

		//enable basic Release-Kits
		mS_.unlock[5]=true; // survDep1
		// Unlocks a fixed starter set of entries in mS_.unlock. Every other entry keeps its value
		// unless game-setting flag 0 is set.
		mS_.unlock[6]=true; // ambulance
		mS_.unlock[1] = true; // cleaning-dep
		mS_.unlock[2] = true; // toilet
		mS_.unlock[3] = true; // feuer
		mS_.unlock[16] = true; // harvester
		mS_.unlock[17] = true; // parkplatz
		mS_.unlock[29] = true; // skylobby-local
		mS_.unlock[49] = true; // solar
		mS_.unlock[51] = true; // toiletWAter
		mS_.unlock[61] = true; // vertigo
		mS_.unlock[64] = true; // finance
		mS_.unlock[54] = true; // money-fly
		mS_.unlock[76] = true; // cosmetics-hotel
		mS_.unlock[77] = true; // cosmetics-office
		mS_.unlock[78] = true; // cosmetics-transport

		// Per-object build limits for the new game, written into mapS_.maxObjects by object index.
		mapS_.maxObjects[64] = 3; // 3 auftragsbuttons
		mapS_.maxObjects[65] = 1; // finance-building allow max 1
		mapS_.maxObjects[66] = 1; // finance-building allow max 1
									
		mapS_.maxObjects[60] = 1; // vertigo allow max 1
		mapS_.maxObjects[57] = 1; // harvester allow max 1
		
		mapS_.maxObjects[31] = 1; // permanent lobby
		mapS_.maxObjects[33] = 1; // disinfection
		mapS_.maxObjects[19] = 1; // security-station
		mapS_.maxObjects[12] = 1; // local-policestation

		mapS_.maxObjects[58] = 1; // solar
		mapS_.maxObjects[28] = 1; // hell-exit
		mapS_.maxObjects[15] = 1; // fun-exit

		//Punkte für nächsten sternenlevel
		mS_.starUnlockAmount[0] = 50 * (schwierigkeit+1);
		// Each star threshold in this block is its base times schwierigkeit+1. With schwierigkeit
		// 2, this entry becomes 250*3 = 750, and the prestige thresholds follow the same rule, for
		// example 35*3 = 105 for the first.
		mS_.starUnlockAmount[1] = 250 * (schwierigkeit+1);
		mS_.starUnlockAmount[2] = 500 * (schwierigkeit+1);
		mS_.starUnlockAmount[3] = 1000 * (schwierigkeit+1);
		mS_.starUnlockAmount[4] = 2000 * (schwierigkeit+1);
		mS_.starUnlockAmountPrestige[0] = 35 * (schwierigkeit+1);
		mS_.starUnlockAmountPrestige[1] = 165 * (schwierigkeit+1);
		mS_.starUnlockAmountPrestige[2] = 300 * (schwierigkeit+1);
		mS_.starUnlockAmountPrestige[3] = 800 * (schwierigkeit+1);
		mS_.starUnlockAmountPrestige[4] = 1500 * (schwierigkeit+1);

		//freischaltung spieleinstellungen
		if(spieleinstellungen[0]) for (int i = 0; i<mS_.unlock.Length; i++) mS_.unlock[i] = true; //all
		// The cheat flags come after the defaults set above, so they overwrite the money of 100000
		// and the stars of 0. Flag 0, on the line above, sets every unlock entry.
		if(spieleinstellungen[2]) mS_.stars = 5; //sterncheat
		if(spieleinstellungen[3]) mS_.money = 1000000; //moneycheat

		// Clears the map before new orders and plots are created on it.
		mapS_.CleanMap();
		// noSound is raised only for the SetNewAuftraege call and lowered right after, so whatever
		// menuScript does with that flag applies only while the first orders are made.
		menuS_.noSound = true;
		auftragsS_.SetNewAuftraege();
		menuS_.noSound = false;

		// Plots are created before the KaufeGrundstueck coroutines below, which refer to plots by
		// number.
		mS_.CreateGrundstuecke();

		// Dropdown 39 sets which plots are bought at start, each in its own coroutine: 0 buys plot
		// 3, 1 buys plots 3 and 4, 2 buys plots 2 to 5, and 3 buys plots 1 to 6. Any other value
		// buys none.
		int grundstaerke = ((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).value;
		if (grundstaerke == 0) StartCoroutine(mS_.KaufeGrundstueck(3, true));
		else if (grundstaerke == 1) {StartCoroutine(mS_.KaufeGrundstueck(3, true));StartCoroutine(mS_.KaufeGrundstueck(4, true));}
		else if (grundstaerke == 2) {StartCoroutine(mS_.KaufeGrundstueck(2, true));StartCoroutine(mS_.KaufeGrundstueck(3, true));StartCoroutine(mS_.KaufeGrundstueck(4, true));StartCoroutine(mS_.KaufeGrundstueck(5, true));}
		else if (grundstaerke == 3) {StartCoroutine(mS_.KaufeGrundstueck(1, true));StartCoroutine(mS_.KaufeGrundstueck(2, true));StartCoroutine(mS_.KaufeGrundstueck(3, true));StartCoroutine(mS_.KaufeGrundstueck(4, true));StartCoroutine(mS_.KaufeGrundstueck(5, true));StartCoroutine(mS_.KaufeGrundstueck(6, true));}

		// SIMPLE UBAHN - CreateSimpleBuilding
		if(((Toggle)elementsOptions[50].GetComponent<Toggle>()).isOn) StartCoroutine(mapS_.CreateSimpleBuilding());
	}

	//Buttons InGame
	public virtual void BUTTON_InGame_Optionen()
	{
		// Opening the in-game options sets the speed to 0 and hides the GUI and the build grid
		// until BUTTON_InGame_Abbrechen.
		menuS_.PlaySound(11, true);
		DisableAllMenues();
        menus[6].SetActive(true);
        mS_.activateGUI = false;
        mS_.activateBuildGrid = false;
        mS_.speed=0;
	}

	public virtual void BUTTON_InGame_Abbrechen()
	{
		// Restores the GUI and the build grid. It does not touch mS_.speed, which
		// BUTTON_InGame_Optionen set to 0.
		menuS_.EntsperreAuftragsSlots();
		DisableAllMenues();
        mS_.activateGUI = true;
        mS_.activateBuildGrid = true;
	}

	public virtual void BUTTON_InGame_Save()
	{
		DisableAllMenues();
        menus[7].SetActive(true);
		// Refreshes the slot labels each time the save screen opens, so names saved or deleted
		// since the last visit are shown.
		InitSaveGame();
	}

	public virtual void BUTTON_InGame_Load()
	{
		DisableAllMenues();
        menus[8].SetActive(true);
		InitLoadSaveGame();
	}

	public virtual void BUTTON_Save_Abbrechen()
	{
		DisableAllMenues();
        menus[6].SetActive(true);
	}

	public virtual void BUTTON_Save_Delete(int i)
	{
		DisableAllMenues();
        menus[9].SetActive(true);
        // Remembers the slot for BUTTON_Save_Delete_Yes and shows its name on the confirm screen
        // (menus[9]).
        saveSlotBuffer = i;
        ((Text)elementsOptions[22].GetComponent<Text>()).text = settings_.saveNames[i];
	}

	public virtual void BUTTON_Save_Delete_No()
	{
		DisableAllMenues();
        menus[7].SetActive(true);
	}
	
	public virtual void BUTTON_SaveGame(int i)
	{
        DisableAllMenues();
		// An empty name means a free slot: it saves at once and closes the menus. A used slot is
		// remembered and the overwrite question (menus[12]) is shown instead.
		if (settings_.saveNames[i].Length <= 0)
		{
			saveS_.SaveGame(i);
			BUTTON_InGame_Abbrechen();
		}
		else
		{
			saveSlotBuffer = i;
			((Text)elementsOptions[24].GetComponent<Text>()).text = settings_.saveNames[i];
	        menus[12].SetActive(true);
		}
	}

	public virtual void BUTTON_LoadGame(int i)
	{
  		DisableAllMenues();
        menus[11].SetActive(true);
        // The slot number survives the scene reload through PlayerPrefs. ShouldLoadSaveGame reads
        // it after "s001" is loaded again.
        PlayerPrefs.SetInt("LoadSavegame", i);
		SceneManager.LoadScene("s001"); //reload with savegame id
    }
	
	public virtual void BUTTON_Load_Abbrechen()
	{
		DisableAllMenues();
		if (mS_.DEMOMODE) menus[1].SetActive(true);
		else menus[6].SetActive(true);
	}
	
	public virtual void BUTTON_Load_Delete(int i)
	{
  		DisableAllMenues();
        menus[10].SetActive(true);
        saveSlotBuffer = i;
        ((Text)elementsOptions[23].GetComponent<Text>()).text = settings_.saveNames[i];
	}

	public virtual void BUTTON_Load_Delete_No()
	{
		DisableAllMenues();
        menus[8].SetActive(true);
	}

	public virtual void BUTTON_Load_Delete_Yes()
	{
		DisableAllMenues();
        menus[8].SetActive(true);
        // Save files are named after the slot, so slot 3 maps to "savegame3.txt". If no such file
        // exists, only the screen change happens.
        string path = "savegame" + saveSlotBuffer + ".txt";
        if (ES2.Exists(path))
        {
            ES2.Delete(path);
	        // After the file is deleted, the names are reloaded and the buttons relabeled, so the
	        // deleted slot's buttons become disabled.
	        settings_.LoadSaveGameNames();
			InitLoadSaveGame();
        };
	}

	public virtual void BUTTON_Save_Delete_Yes()
	{
        DisableAllMenues();
        menus[7].SetActive(true);
        // Same file naming as the load-screen delete, but it returns to the save screen and
        // relabels only slots 1 to 7.
        string path = "savegame" + saveSlotBuffer + ".txt";
        if (ES2.Exists(path))
        {
            ES2.Delete(path);
	        settings_.LoadSaveGameNames();
			InitSaveGame();
        };
	}

	public virtual void BUTTON_Ueberschreiben_No()
	{
		DisableAllMenues();
        menus[7].SetActive(true);
	}

	public virtual void BUTTON_Ueberschreiben_Yes()
	{
        // Blanking the stored name makes BUTTON_SaveGame take its empty-slot branch, so the save
        // happens at once without asking again.
        settings_.saveNames[saveSlotBuffer] = string.Empty;
        BUTTON_SaveGame(saveSlotBuffer);
	}

	//Spieleinstellungen im neuen Spiel
	public virtual void TOGGLE_Spieleinstellungen(int i)
	{
		// Maps flag 0 to 3 onto toggles 32 to 35. Any other index changes nothing.
		var t = i;
		if (t == 0)
		{
			spieleinstellungen[i] = ((Toggle)elementsOptions[32].GetComponent<Toggle>()).isOn;
		}
		else if (t == 1)
		{
			spieleinstellungen[i] = ((Toggle)elementsOptions[33].GetComponent<Toggle>()).isOn;
		}
		else if (t == 2)
		{
			spieleinstellungen[i] = ((Toggle)elementsOptions[34].GetComponent<Toggle>()).isOn;
		}
		else if (t == 3)
		{
			spieleinstellungen[i] = ((Toggle)elementsOptions[35].GetComponent<Toggle>()).isOn;
		}
	}
	
	//Einstellungen Visuell
	public virtual void TOGGLE_Blur()
	{
		// Like the other TOGGLE_ and SLIDER_ handlers, this changes only the in-memory settings.
		// They are stored by BUTTON_Options_Yes or thrown away by BUTTON_Options_No.
		settings_.blur = ((Toggle)elementsOptions[5].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_MotionBlur()
	{
		settings_.motionBlur = ((Toggle)elementsOptions[43].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_AutoSound()
	{
		settings_.autoSound = ((Toggle)elementsOptions[36].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_LiftSound()
	{
		settings_.liftSound = ((Toggle)elementsOptions[38].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Antialiasing()
	{
		settings_.antialiasing = ((Toggle)elementsOptions[6].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Bloom()
	{
		settings_.bloom = ((Toggle)elementsOptions[7].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_SunShafts()
	{
		settings_.sunShafts = ((Toggle)elementsOptions[8].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Crease()
	{
		settings_.crease = ((Toggle)elementsOptions[9].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Contrast()
	{
		settings_.contrast = ((Toggle)elementsOptions[10].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Obscurance()
	{
		settings_.obscurance = ((Toggle)elementsOptions[11].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Occlusion()
	{
		settings_.occlusion = ((Toggle)elementsOptions[12].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_Background()
	{
		settings_.background = ((Toggle)elementsOptions[28].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_AutoRenovierung()
	{
		settings_.autoRenovierung = ((Toggle)elementsOptions[37].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_AutoFloor()
	{
		settings_.autoFloor = ((Toggle)elementsOptions[45].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_AutoZoom()
	{
		settings_.autoZoom = ((Toggle)elementsOptions[52].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_SideScrolling()
	{
		settings_.sideScrolling = ((Toggle)elementsOptions[53].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_LiftTimer()
	{
		settings_.liftTimer = ((Toggle)elementsOptions[46].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_DisableMusic()
	{
		settings_.musicDisabled = ((Toggle)elementsOptions[2].GetComponent<Toggle>()).isOn;
	}
	
	public virtual void TOGGLE_DisableSound()
	{
		settings_.soundDisabled = ((Toggle)elementsOptions[3].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_Fullscreen()
	{
		settings_.fullscreen = ((Toggle)elementsOptions[14].GetComponent<Toggle>()).isOn;
	}

	public virtual void TOGGLE_ShowFPS()
	{
		settings_.showFPS = ((Toggle)elementsOptions[41].GetComponent<Toggle>()).isOn;
	}

	public virtual void SLIDER_VolumeMusic()
	{
		settings_.volumeMusic = ((Slider)elementsOptions[0].GetComponent<Slider>()).value;
	}

	public virtual void SLIDER_VolumeSound()
	{
		settings_.volumeSound = ((Slider)elementsOptions[1].GetComponent<Slider>()).value;
	}
	
	public virtual void SLIDER_VolumeMaster()
	{
		settings_.volumeMaster = ((Slider)elementsOptions[4].GetComponent<Slider>()).value;
	}

	public virtual void SLIDER_GuiScale()
	{
		settings_.guiScale = ((Slider)elementsOptions[25].GetComponent<Slider>()).value;
	}

	public virtual void SLIDER_GridAlpha()
	{
		settings_.gridAlpha = ((Slider)elementsOptions[49].GetComponent<Slider>()).value;
	}

	public virtual void DROPDOWN_Resolution()
	{
		// A dropdown index also indexes settings_.resolutions, because CreateResolutionList adds
		// each resolution to both lists in the same step.
		var result = (Vector2)settings_.resolutions[((Dropdown)elementsOptions[15].GetComponent<Dropdown>()).value];
		settings_.screenX = (int)result.x;
		settings_.screenY = (int)result.y;
	}

	public virtual void DROPDOWN_Schwierigkeit()
	{
		// Read later by BUTTON_NewGame_Start to scale the star thresholds.
		schwierigkeit = ((Dropdown)elementsOptions[18].GetComponent<Dropdown>()).value;
	}

    /// <summary>
    /// Does nothing; BUTTON_Options_Yes reads the language dropdown directly.
    /// </summary>
    public virtual void DROPDOWN_Language()
    {
    }

    public virtual void DROPDOWN_Ambience()
	{
		// Unlike the other option handlers, this applies the ambience to mainScript at once, not
		// only when the options are saved.
		settings_.ambience = ((Dropdown)elementsOptions[40].GetComponent<Dropdown>()).value;
		mS_.SetAmbience(settings_.ambience);
	}	

	public virtual void DROPDOWN_CpuSpeed()
	{
		settings_.cpuSpeed = ((Dropdown)elementsOptions[42].GetComponent<Dropdown>()).value;
	}	

	/// <summary>
	/// Called each time the new-game screen opens. It fills dropdowns 39 and 16 with four localized
	/// entries each, selects entry 1 in both, and rebuilds the scenario list.
	/// </summary>
	public virtual void InitNewGame()
	{
		//difficulty
		((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).options.Clear();
		((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[259]));
		((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[260]));
		((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[261]));
		((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[262]));
		((Dropdown)elementsOptions[39].GetComponent<Dropdown>()).value = 1;
		
		((Dropdown)elementsOptions[16].GetComponent<Dropdown>()).options.Clear();
		((Dropdown)elementsOptions[16].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[77]));
		((Dropdown)elementsOptions[16].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[78]));
		((Dropdown)elementsOptions[16].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[79]));
		((Dropdown)elementsOptions[16].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(tS_.text[80]));
		((Dropdown)elementsOptions[16].GetComponent<Dropdown>()).value = 1;
		//szenario & maps
		int i;
		((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).options.Clear();
		for (i = 0; i < tS_.scenario.Length; i++)
		{
			// Entry 0 always gets "✪". Later scenarios get "✔" when settings_.scenario holds 1 for
			// them, otherwise "✖". The first else belongs to the inner if, and the second else to
			// the outer one.
			if (i!=0) if (settings_.scenario[i]==1)((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData("✔" + tS_.scenario[i]));	
			else ((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData("✖" + tS_.scenario[i]));	
			else ((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData("✪" + tS_.scenario[i]));	
		}
		((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).value = 1;
		((Dropdown)elementsOptions[27].GetComponent<Dropdown>()).value = 0;
		//name
		if (((InputField)elementsOptions[19].GetComponent<InputField>()).text.Length <= 0) BUTTON_NewGame_RandomName();
		//background
		background = 0;
		((Image)elementsOptions[17].GetComponent<Image>()).sprite = this.backgroundPics[this.background];
		//deactivate mods
		elementsOptions[29].SetActive(false);
		// Clears every game-setting flag and unticks the four toggles, so each new game starts
		// with no cheat or unlock flag set.
		for (i = 0; i < spieleinstellungen.Length; i++) spieleinstellungen[i] = false;
		((Toggle)elementsOptions[32].GetComponent<Toggle>()).isOn = false;
		((Toggle)elementsOptions[33].GetComponent<Toggle>()).isOn = false;
		((Toggle)elementsOptions[34].GetComponent<Toggle>()).isOn = false;
		((Toggle)elementsOptions[35].GetComponent<Toggle>()).isOn = false;
	}

	/// <summary>
	/// Lists each screen size at least 1280 wide once, dropping consecutive entries with the same
	/// width and height, such as one size offered at several refresh rates. For example, 1920x1080
	/// at 60 Hz followed by 1920x1080 at 144 Hz gives a single entry.
	/// </summary>
	public virtual void CreateResolutionList()
	{
		((Dropdown)elementsOptions[15].GetComponent<Dropdown>()).options.Clear();
		var resolutions = Screen.resolutions;
		settings_.resolutions = new UnityScript.Lang.Array();
		int        i       = 0;
		int        prevW   = 0;
		int        prevH   = 0;
        // Index of the entry that matches the current screen resolution. It stays 0 if none
        // matches, for example when the current width is under 1280.
        int        cur     = 0;
		foreach (var res in resolutions)
		{
			if (res.width >= 1280)
			{
				if (res.width != prevW || res.height != prevH)
				{
					((Dropdown)elementsOptions[15].GetComponent<Dropdown>()).options.Add(new Dropdown.OptionData(res.width + " x " + res.height));
					settings_.resolutions.Add(new Vector2(res.width, res.height));
					if (Screen.currentResolution.width == res.width)
						if (Screen.currentResolution.height == res.height)
							cur = i;
					// i counts only the entries actually added, so it stays equal to the position
					// in both the dropdown and settings_.resolutions.
					i++;
				}
				prevW   = res.width;
				prevH   = res.height;
			}
		}
		((Dropdown)elementsOptions[15].GetComponent<Dropdown>()).value = cur;
	}

	public virtual IEnumerator ShouldLoadSaveGame()
	{
        // Waits one more frame after InitMenues before deciding what to show.
        yield return null;
		if (PlayerPrefs.HasKey("LoadSavegame"))
		{
			int slot = PlayerPrefs.GetInt("LoadSavegame", -1);
			
			// -1 means no load is pending. The key is set back to -1 before loading, so a later
			// scene load does not load the same slot again.
			if (slot != -1)
			{
				DisableAllMenues();
				// menus[11] is the same screen BUTTON_LoadGame shows before the reload, so it
				// stays visible while saveScript loads the slot.
				menus[11].SetActive(true);
				PlayerPrefs.SetInt("LoadSavegame", -1);
				StartCoroutine(saveS_.LoadGame(slot));
			}
			else
			{
				// With no slot pending, a new map is built, the loading screen is hidden, and the
				// main menu appears about 0.1 seconds later.
				mapS_.InitNewMap(true);
				menus[16].SetActive(false);
				yield return new WaitForSeconds (0.1f);
				menus[1].SetActive(true);
			}
		}
		else
		{
			// Same path as above, for a first start when the PlayerPrefs key does not exist yet.
			mapS_.InitNewMap(true);
			menus[16].SetActive(false);
			yield return new WaitForSeconds (0.1f);
			menus[1].SetActive(true);
		}
	}
}
