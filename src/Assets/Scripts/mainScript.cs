/*
 * Runs the central game loop for the tower simulation. Start caches camera image effects and the
 * sibling manager components. Each Update applies the stored graphics settings once, keeps the GUI
 * and background objects in step, and, outside demo mode, advances the clock, spawns characters
 * and checks stars and events. The clock in uhrzeit counts in-game minutes; UpdateTime runs hourly
 * work through the uhrzeitTrigger flags and daily work through EinTagVergangen, which also resets
 * counters and closes the statistics days. Money goes through AddMoney, which feeds both the
 * balance buffers and the per-category daily tables.
 */
using UnityEngine;
using System.Collections;
using System;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;

[Serializable]
public class mainScript : MonoBehaviour {

	/// <summary>
	/// Animation index constants shared with other scripts; they are public static but not
	/// readonly, so an assignment anywhere changes the value for every user.
	/// </summary>
	public static int ANIM_IDLE = 0;
	public static int ANIM_WALK = 1;
	public static int ANIM_OFFICEMOUSE = 2;
	public static int ANIM_OFFICE = 3;
	public static int ANIM_SLEEP = 4;
	public static int ANIM_UNHAPPY = 5;
	public static int ANIM_UNHAPPY2 = 6;
	public static int ANIM_UNHAPPY3 = 7;
	public static int ANIM_WASCHSALON = 8;
	public static int ANIM_SIT = 9;
	public static int ANIM_STUNNED = 10;
	public static int ANIM_RUN = 11;
	public static int ANIM_SWIM = 12;
	public static int ANIM_WASH = 13;
	public static int ANIM_RECYCLE = 14;
	public static int ANIM_SOCCERRUN = 15;
	public static int ANIM_SPORT1 = 16;
	public static int ANIM_SPORT2 = 17;
	public static int ANIM_SPORT3 = 18;
	public static int ANIM_SPORT4 = 19;
	public static int ANIM_ZUTEUER = 20;
	public static int ANIM_BOOK = 21;
	public static int ANIM_READ = 22;
	public static int ANIM_SEUCHE = 23;
	public static int ANIM_WALKZOMBIE = 24;
	public static int ANIM_ZOMBIEDOOR = 25;
	public static int ANIM_WALKZOMBIE2 = 26;
	public static int ANIM_WALKZOMBIE3 = 27;
	public static int ANIM_JUMPBED = 28;
	public static int ANIM_DANCE1 = 29;
	public static int ANIM_DANCE2 = 30;
	public static int ANIM_DANCE3 = 31;
	public static int ANIM_FIRE = 32;
	public static int ANIM_HAMMER = 33;
	public static int ANIM_WALK_LAMPE = 34;
	public static int ANIM_TASCHENLAMPE = 35;
	public static int ANIM_HOTELFRAU = 36;

	[HideInInspector]
	public textScript tS_ = null;
	[HideInInspector]
	public menuScript menuScript_ = null;
	[HideInInspector]
	public mapScript mapScript_ = null;
	[HideInInspector]
	public settingsScript settings_ = null;
	[HideInInspector]
	public saveScript saveS_ = null;
	[HideInInspector]
	public tutorialScript tutS_ = null;
	[HideInInspector]
	public mainMenuScript mainMenuScript_ = null;
	[HideInInspector]
	public weatherScript weatherS_ = null;
	[HideInInspector]
	public auftragsScript auftragsS_ = null;
	[HideInInspector]
	public initScript init_ = null;
	[HideInInspector]
	public cameraScript cameraScript_ = null;
	[HideInInspector]
	public GameObject camera_ = null;
	public GameObject cameraSelect_ = null;
	public GameObject cameraGUI_ = null;
	
	public GameObject[] prefabMisc = null;			// 0=UFO, 1=Fire, 2=Burnt apartment, 3 = Grundstueck
	public GameObject[] prefabsGUI = null;	
	public GameObject[] prefabsChars = null;
	public GameObject[] prefabsParticle = null;		// 0=kleine Blätter    
	public Material[] miscMaterials = null;			// 0 = Sonne,1 = Mond
	public Material[] sprechblasenMaterial = null;
	public Texture2D[] LUT = null;

	/// <summary>
	/// Indexed by object type; EinTagVergangen checks entries 12, 15, 19, 28, 31, 33, 57, 58, 60
	/// and 64 to 66 to refill mapScript_.maxObjects, and DEBUG_Cheat sets every entry to true.
	/// </summary>
	public bool[] unlock;
	/// <summary>
	/// Read by CheckStarUnlock using the current star count as index: entry n is the character
	/// count needed for star n+1, paired with the prestige threshold at the same index in
	/// starUnlockAmountPrestige; indices 0 to 4 are read.
	/// </summary>
	public int[] starUnlockAmount = null;
	public int[] starUnlockAmountPrestige = null;
	/// <summary>
	/// Read only through the SKILL_ helpers below at fixed indices; index 55 is the highest read,
	/// so the array needs at least 56 entries.
	/// </summary>
	public bool[] skills;
	//								0 = Mieter gesuchen			1 = Treibhauseffekt  		2 = Ohrenstecker			3 = Brandstifter
	//								4 = Ohrenstecker2			5 = Private Security		6= schnelleres Instandhalten7= lvl 100 secret area
	//								8 = Du spielst Lotterie		9 = Glucksspiel				10= Lotterie				11 = Pechvogel
	//								12 = Wohnungswechsel		13 = Hotelgewinn I			14 = Hotelgewinn II			15 = Geldregen
	//								16 = Tueroeffner			17 = RedCarpet				18 = Music						19 = Feierlaune
	//								20 = Gruenes Band			21 = Schnaeppchenjaeger		22 = Bonus						23 = Zweckmaessigkeit
	//								24							25							26							27
	//								28 = Fahrstrasser I			29 = Fahrstrasser II		30 = Fahrstrasser III		31 = Wohnungskonzept
	//								32 = Wohnungskonzept		33 = Wohnungskonzept		34 = Verbessertes Lift		35 = Verbessertes Lift
	//								36 = Verbessertes Lift		37 = Verbessertes Lift		38							39
	//								40							41 = Motivation I			42 = Motivation II			43 = Motivation III
	//								44 = Motivation IV			45 = Motivation V?			46 = Restaurant Plus		47 = Attraktion Plus
	//								48 = Nachhaltigkeit I		49 = Nachhaltigkeit II		50 = Nachhaltigkeit III		51 = Nachhaltigkeit IV
	//								52							53							54							55 = Baumeister



	public GameObject[] grundstuecke;


	/// <summary>
	/// InitDemoMode forces this to true in Start; while it is true Update skips the whole
	/// simulation step, and UpdateTime, CreateRandomChars and CheckStarUnlock also return early on
	/// their own.
	/// </summary>
	public bool DEMOMODE = true;
	public bool DEBUG = false;
	public bool activateGUI = true;
	public GameObject guiObject;
	public GameObject backgroundObject;
	public GameObject bodenEndeObject;
	public bool activateBuildGrid = true;
	/// <summary>
	/// When set, UpdateBackToMainMenu clears it on the next simulated frame, shows main menu panel
	/// 14 and loads scene s001 one second later.
	/// </summary>
	public bool backToMainMenu = false;

	public GameObject buildGridObject;
	public GameObject leafs;
	public Color fog_Color;
	public Color[] ambienceFogColors;		// Nebelfarbe je Ambiente-Preset (settingsScript.ambience)

	public float guiSize = 1;
	public string towerName = "";
	/// <summary>
	/// In-game minutes since midnight, from 0 up to 1440; InitDemoMode sets 720, which is 12:00,
	/// and UpdateTime adds Time.deltaTime times speed each frame, so at speed 1 one real second is
	/// one in-game minute.
	/// </summary>
	public float uhrzeit;
	public int day = 1;
	/// <summary>
	/// Weekday index cycling 0, 1, 2, 3 in EinTagVergangen; GetWochentag maps it to text entries,
	/// and on value 3 every hotel accepts new guests.
	/// </summary>
	public int wochentag;
	/// <summary>
	/// Multiplier for the clock, the leaf particles and the weather; EnableMotionBlur compares it
	/// with gameSpeed2 and gameSpeed3, and Update_Erdbeben pauses while it is zero or below.
	/// </summary>
	public int speed = 1;
	public long money = 50000;
	public int stars = 0;
	public float transportHappy;
	public int level = 1;
	public int maxLevel = 116;
	public int skillpoints;
	public int xp = 0;
	public long coins = 0;
	public int coinChanceInPercent = 25;
	public float mieterSucheBeschleunigung = 1;
	public int gameSpeed1 = 1;
	public int gameSpeed2 = 5;
	public int gameSpeed3 = 15;
	/// <summary>
	/// One flag per plot, matching the eight plots CreateGrundstuecke builds; KaufeGrundstueck sets
	/// the entry of a bought plot.
	/// </summary>
	public bool[] grundstuecke_gekauft = new bool[8];
	/// <summary>
	/// One flag per hour; UpdateTime runs an hour's work only while its flag is false and then sets
	/// it, and EinTagVergangen clears all 24 so the next day runs them again.
	/// </summary>
	public bool[] uhrzeitTrigger = new bool[24];  
	public float unzufriedenheitLaermMultiplikator = 5f;
	/// <summary>
	/// Not changed in this class; ZuWenigRandomChars compares it with limits scaled by transport
	/// happiness.
	/// </summary>
	public int randomChars;   // Anzahl der Chars auf dem Spielfeld
	public float tickTimerCharsVisible = 0.03f;
	public float tickTimerCharsInvisible = 0.1f;
	public float tickTimerObjectsVisible = 0.03f;
	public float tickTimerObjectsInvisible = 0.1f;
	public bool roomZumRenovierenFrei = false;  // Ein Raum steht zur Renovierung bereit, ja/nein
	public bool hotelZurReinigungFrei = false;
	/// <summary>
	/// CreateBauarbeiter spawns workers until anz_Bauarbeiter reaches the integer part of this
	/// value, treating any value between 0 and 1 as one worker.
	/// </summary>
	public float constructionValue = 0;   // Wie viele Bauen-Arbeiter sind um ein Hochhaus verteilt
	/// <summary>
	/// Raised in CreateBauarbeiter before each worker spawns; that method stops adding workers at
	/// 15.
	/// </summary>
	public int anz_Bauarbeiter;
	[HideInInspector]
	public int[] stats_besucher_stunde;
	[HideInInspector]
	public int[] stats_besucher_tage;
	[HideInInspector]
	public int stats_besucher_tage_buffer;
	[HideInInspector]
	public int[] stats_unterhaltungskosten;
	[HideInInspector]
	public int[] stats_miete;
	[HideInInspector]
	public int[] stats_attraktion_stunde;
	[HideInInspector]
	public int[] stats_attraktion_tage;
	/// <summary>
	/// Not added to in this class; Add_Stats_Attraktion_Stunde moves it into the hourly ring every
	/// hour and zeroes it.
	/// </summary>
	[HideInInspector]
	public int stats_attraktion_stunde_buffer;
	[HideInInspector]
	public int[] stats_bilanz_einnahmen;
	[HideInInspector]
	public int[] stats_bilanz_ausgaben;
	/// <summary>
	/// Running totals of all spending and income passed through AddMoney since the last day change;
	/// Add_Stats_Bilanz pushes both into the 30-day rings and resets them.
	/// </summary>
	[HideInInspector]
	public int stats_bilanz_ausgaben_buffer;
	[HideInInspector]
	public int stats_bilanz_einnahmen_buffer;
	[HideInInspector]
	public int[] stats_zufriedenheit_stunde;
	[HideInInspector]
	public int[] stats_zufriedenheit_tage;
	/// <summary>
	/// Today's income split into categories by the AddMoney mode; Tagesbilanz_Resetten copies it
	/// into the matching gestern array and zeroes it on each day change. All four daily tables have
	/// 10 slots, of which AddMoney writes indices 0 to 4.
	/// </summary>
	[HideInInspector]
	public int[] stats_tagesbilanz_e_heute;
	[HideInInspector]
	public int[] stats_tagesbilanz_e_gestern;
	[HideInInspector]
	public int[] stats_tagesbilanz_a_heute;
	[HideInInspector]
	public int[] stats_tagesbilanz_a_gestern;

	public int strom;
	public int wasser;
	public int multimedia;
	public int verbrauchStrom;
	public int verbrauchWasser;
	public int verbrauchMultimedia;
	public float roomAbwechslung = 100;  
	public int besucher;
	public int kunden;
	public int kuendigungen;
	public int tagesUmsatzHotel;
	/// <summary>
	/// Event flags: Event sets one when it starts an event, and CheckActivEvent rebuilds all six
	/// once per second from the scene. While any is true, Event and CreateRandomChars do nothing,
	/// and CreateBauarbeiter stops for every event but UFO and earthquake.
	/// </summary>
	public bool event_fire = false;
	public bool event_ufo = false;
	public bool event_erdbeben = false;
	public bool event_seuche = false;
	public bool event_zombie = false;
	public bool event_bombe = false;

	[HideInInspector]
	public AudioListener audioListener;

	[HideInInspector]
	public bool loadSavegame = false;

	/// <summary>
	/// Image-effect components cached in Start from the Camera, CameraBackground, CameraGUI and
	/// CameraEtagenInfo objects; Update switches them on or off from the settings on the first
	/// frame.
	/// </summary>
	private BlurOptimized blur_;
	private Antialiasing antialiasing_;
	private BloomOptimized bloom_;
	private SunShafts sunShafts_;
	private ScreenSpaceAmbientObscurance obscuranceBG_;
	private ScreenSpaceAmbientObscurance obscuranceMain_;
	private ScreenSpaceAmbientOcclusion occlusionBG_;
	private ScreenSpaceAmbientOcclusion occlusionMain_;
	private Crease creaseBG_;
	private Crease creaseMain_;
	private ContrastEnhance contrast_;
	private TOZ.ImageEffects.PP_Pixelated pp_pixelated;
	private UnityStandardAssets.ImageEffects.Blur mainblur_;
	private UnityStandardAssets.ImageEffects.MotionBlur motionBlur_;
	[HideInInspector]
	public bool settingsWurdenGesetzt = false;
	[HideInInspector]
	public Color fog_ColorSet;

	// Use this for initialization
	public virtual void  Start () {

		// Runs first so every statistics array exists before any other method writes to it.
		InitStatistikArrays();

		// GameObject.Find returns null when no active object has that name, and the GetComponent
		// calls below would then throw, so these scene objects must exist when Start runs.
		camera_ = GameObject.Find("Camera");
		cameraScript_ = (cameraScript)camera_.GetComponent(typeof(cameraScript));
		audioListener = (AudioListener)camera_.GetComponent(typeof(AudioListener));
		bloom_ = (BloomOptimized)camera_.GetComponent(typeof(BloomOptimized));
		sunShafts_ = (SunShafts)camera_.GetComponent(typeof(SunShafts));
		creaseMain_ = (Crease)camera_.GetComponent(typeof(Crease));
		contrast_ = (ContrastEnhance)camera_.GetComponent(typeof(ContrastEnhance));
		obscuranceMain_ = (ScreenSpaceAmbientObscurance)camera_.GetComponent(typeof(ScreenSpaceAmbientObscurance));
		occlusionMain_ = (ScreenSpaceAmbientOcclusion)camera_.GetComponent(typeof(ScreenSpaceAmbientOcclusion));
		pp_pixelated = (TOZ.ImageEffects.PP_Pixelated)camera_.GetComponent (typeof(TOZ.ImageEffects.PP_Pixelated)); 
		mainblur_ = (UnityStandardAssets.ImageEffects.Blur)GameObject.Find("CameraEtagenInfo").GetComponent(typeof(UnityStandardAssets.ImageEffects.Blur));
		motionBlur_ = (UnityStandardAssets.ImageEffects.MotionBlur)GameObject.Find("CameraEtagenInfo").GetComponent(typeof(UnityStandardAssets.ImageEffects.MotionBlur));

		GameObject backgroundCamera = GameObject.Find("CameraBackground");
		blur_ = (BlurOptimized)backgroundCamera.GetComponent(typeof(BlurOptimized));
		creaseBG_ = (Crease)backgroundCamera.GetComponent(typeof(Crease));
		obscuranceBG_ = (ScreenSpaceAmbientObscurance)backgroundCamera.GetComponent(typeof(ScreenSpaceAmbientObscurance));
		occlusionBG_ = (ScreenSpaceAmbientOcclusion)backgroundCamera.GetComponent(typeof(ScreenSpaceAmbientOcclusion));

		antialiasing_ = (Antialiasing)GameObject.Find("CameraGUI").GetComponent(typeof(Antialiasing));

		// Manager components on the same GameObject as this script; mainMenuScript_ is taken from
		// the UI_MAINMENU object instead.
		tS_ = (textScript)GetComponent(typeof(textScript));
		saveS_ = (saveScript)GetComponent(typeof(saveScript));

		menuScript_ = (menuScript)GetComponent(typeof(menuScript));
		mapScript_ = (mapScript)GetComponent(typeof(mapScript));
		settings_ = (settingsScript)GetComponent(typeof(settingsScript));
		tutS_ = (tutorialScript)GetComponent(typeof(tutorialScript));
		weatherS_ = (weatherScript)GetComponent(typeof(weatherScript));
		auftragsS_ = (auftragsScript)GetComponent(typeof(auftragsScript));
		init_ = (initScript)GetComponent(typeof(initScript));
		mainMenuScript_ = (mainMenuScript)GameObject.Find("UI_MAINMENU").GetComponent(typeof(mainMenuScript));

		// Leaves the GUI and build grid off and the clock at noon, so the scene starts in demo
		// mode until something clears DEMOMODE.
		InitDemoMode();
		RenderSettings.fogColor = fog_Color;
		bodenEndeObject.SetActive (true);
	}

	/// <summary>
	/// Replaces every statistics array with a zeroed one: 24 slots per hourly series, 30 per daily
	/// series and 10 per daily balance table; calling it again wipes all history.
	/// </summary>
	public virtual void InitStatistikArrays(){
		stats_besucher_stunde = new int[24];	// 0
		stats_besucher_tage = new int[30];		// 0
		stats_unterhaltungskosten = new int[30];// 0
		stats_miete = new int[30];				// 0
		stats_attraktion_stunde = new int[24];	// 0
		stats_attraktion_tage = new int[30];	// 0
		stats_bilanz_einnahmen = new int[30];	// 0
		stats_bilanz_ausgaben = new int[30];	// 0
		stats_zufriedenheit_stunde = new int[24];	// 0
		stats_zufriedenheit_tage = new int[30];	// 0
		stats_tagesbilanz_e_heute = new int[10];
		stats_tagesbilanz_e_gestern = new int[10];
		stats_tagesbilanz_a_heute = new int[10];
		stats_tagesbilanz_a_gestern = new int[10];
	}

	public virtual void InitDemoMode(){
		DEMOMODE = true;
		activateGUI = false;
		activateBuildGrid = false;
		uhrzeit = 720;
	}

	/// <summary>
	/// i must be a valid index into ambienceFogColors; Update applies the colour on the next frame.
	/// </summary>
	public virtual void SetAmbience (int i)
	{
		fog_ColorSet = ambienceFogColors[i];
	}

	public virtual void Update () {
		// While a savegame loads the whole frame is skipped, including fog, settings and the
		// simulation.
		if (loadSavegame == true)
			return;

		UnityEngine.Random.Range (0, Input.mousePosition.x + Input.mousePosition.y);
		RenderSettings.fogColor = fog_ColorSet;

		// Runs on the first frame that is not loading, and again whenever settingsWurdenGesetzt is
		// cleared; every effect component cached in Start must exist for these assignments.
		if (settingsWurdenGesetzt == false) {
			Debug.Log ("Settings werden gesetzt!");
			settingsWurdenGesetzt = true;
			settings_.SetGuiScale();
			settings_.SetGridTransparenz();
			AudioListener.volume = settings_.volumeMaster;
			blur_.enabled = settings_.blur;
			antialiasing_.enabled = settings_.antialiasing;
			bloom_.enabled = settings_.bloom;
			sunShafts_.enabled = settings_.sunShafts;
			creaseBG_.enabled = settings_.crease;
			creaseMain_.enabled = settings_.crease;
			contrast_.enabled = settings_.contrast;
			obscuranceBG_.enabled = settings_.obscurance;
			obscuranceMain_.enabled = settings_.obscurance;
			occlusionBG_.enabled = settings_.occlusion;
			occlusionMain_.enabled = settings_.occlusion;
		}

		// SetActive is only called when the state differs, so each frame both objects follow
		// activateGUI and settings_.background.
		if (activateGUI == true) {
			if (guiObject.activeSelf == false)
				guiObject.SetActive (true);
		} else if (guiObject.activeSelf == true)
			guiObject.SetActive (false);

		if (settings_.background == true) {
			if (backgroundObject.activeSelf == false)
				backgroundObject.SetActive (true);
		} else if (backgroundObject.activeSelf == true)
			backgroundObject.SetActive (false);

		// The clock advances before characters spawn and stars and events are checked.
		// StartCoroutine runs every frame, but the coroutine ends at once unless backToMainMenu is
		// set.
		if (DEMOMODE == false) {
			UpdatePixelated ();
			UpdateLeafs ((float)speed, false);
			UpdateTime ((float)speed);
			UpdateWarnColors ();
			CreateRandomChars ();
			UpdateDebugFunktionen ();
			StartCoroutine (UpdateBackToMainMenu ());
			CheckStarUnlock ();
			Update_Erdbeben ();
			CheckActivEvent ();
			weatherS_.UpdateMe ((float)speed);
		}
	}

	float timerPixelated = 0.1f;
	/// <summary>
	/// Starts a fading blur on CameraEtagenInfo at spread 1 and 10 iterations; UpdatePixelated then
	/// shrinks it each frame until it switches off.
	/// </summary>
	public virtual void InitPixelated(){
		timerPixelated = 0.1f;
		mainblur_.enabled = true;
		mainblur_.iterations = 10;
		mainblur_.blurSpread = 1;
	}
	public virtual void UpdatePixelated(){
		if (!mainblur_.enabled)
			return;

		// Spread falls by one per real second and iterations follow at ten times the spread,
		// rounded; at spread 0.14 iterations become RoundToInt(1.4) = 1 and the blur switches off,
		// roughly 0.86 s after InitPixelated.
		mainblur_.blurSpread -= Time.deltaTime;
		mainblur_.iterations = Mathf.RoundToInt (mainblur_.blurSpread * 10);
		
		if (mainblur_.iterations <= 1)
			mainblur_.enabled = false;
	}

	public virtual void DisableMotionBlur(){
		if (motionBlur_.enabled == true)
			motionBlur_.enabled = false;
	}

	/// <summary>
	/// Motion blur is on only when the setting allows it and speed equals gameSpeed2 or gameSpeed3;
	/// with the defaults 5 and 15 the blur amount is 0.6 or 0.8, and any other speed, such as 1,
	/// turns it off.
	/// </summary>
	public virtual void EnableMotionBlur(){
		if( settings_.motionBlur == false ) {
			if (motionBlur_.enabled == true)
				motionBlur_.enabled = false;
		}else{
			if (speed == gameSpeed3 || speed == gameSpeed2) {
				if (motionBlur_.enabled == false)
					motionBlur_.enabled = true;
				
				if (speed == gameSpeed2)
					motionBlur_.blurAmount = 0.6f;
				
				if (speed == gameSpeed3)
					motionBlur_.blurAmount = 0.8f;
			} else {
				if (motionBlur_.enabled == true)
					motionBlur_.enabled = false;
			}
		}
	}



	/// <summary>
	/// The flag is cleared before the yield, so the coroutines Update starts on later frames end at
	/// once and only one scene load is scheduled.
	/// </summary>
	public virtual IEnumerator UpdateBackToMainMenu(){
		if (backToMainMenu == true) {
			backToMainMenu = false;
			mainMenuScript_.menus [14].SetActive (true);
			Debug.Log ("Back to Main Menu!");
			yield return new WaitForSeconds (1f);
			Application.LoadLevel ("s001");
		}
	}
	

	public virtual void UpdateDebugFunktionen ()
	{
	}

	/// <summary>
	/// Not called in this class; sets money and skill points to fixed amounts and marks every
	/// unlock entry true.
	/// </summary>
	public virtual void DEBUG_Cheat ()
	{
		money = 100000000;
		skillpoints = 500;
		for (int u = 0; u < unlock.Length; u++)
			unlock [u] = true;
	}
	
	[HideInInspector]
	public int fire_StundenAmBrennen;
	[HideInInspector]
	public int erdbeben_maxDestroy = 0;
	[HideInInspector]
	public float erdbeben_timer = 0;
	[HideInInspector]
	public float erdbeben_destroyTimer = 0;
	#region ------ TIMER ------

	/// <summary>
	/// Speed 0 freezes the clock, but the work of the current hour still runs once if its flag is
	/// clear.
	/// </summary>
	public virtual void UpdateTime(float speed){
		if (DEMOMODE == true) {
			return;
		}

		// At speed 5 a 0.02 s frame adds 0.1 in-game minutes.
		uhrzeit += Time.deltaTime * speed;

		// The day change sets uhrzeit to 0 and clears all hour flags, so the checks below see hour
		// 0 in the same frame, and a value of 1440 never reaches the array index.
		if (uhrzeit >= (24f * 60f)) 
			EinTagVergangen ();		

		int stunden = GetTimeStundeInt ();

		// Hours 3, 4, 6, 7, 9 and 23 get extra work once per day, because their flag is checked
		// here but only set at the end of the call, after EineStundeVergangen.
		if (stunden == 3 && uhrzeitTrigger [3] == false) {
			Debug.Log ("3 Uhr Kunden & Umsatz resetten");
			GetMieteUndKosten (3);
		}

		if (stunden == 4 && uhrzeitTrigger [4] == false) {
			Debug.Log ("4 Uhr XP");
			CalcXP ();
		}

		if (stunden == 6 && uhrzeitTrigger [6] == false) {
			Debug.Log ("6 Uhr Miete, Ausziehen");
			GetMieteUndKosten (6);
			SetBackgroundLight (false);
		}

		if (stunden == 7 && uhrzeitTrigger [7] == false) {
			Debug.Log ("7 Uhr Unterhaltskosten");
			GetMieteUndKosten (7);
		}

		if (stunden == 9 && uhrzeitTrigger [9] == false) {
			Debug.Log ("9 Uhr Hotel ausziehen");
			GetMieteUndKosten (9);
		}

		if( (stunden == 6) && uhrzeitTrigger [6] == false ) 
			menuScript_.PlaySound (7,false);
		if( (stunden == 23) && uhrzeitTrigger [23] == false ) {
			menuScript_.PlaySound (6,false);
			SetBackgroundLight( true );
		}	

		// Setting the flag last lets the special-hour checks above still see it as false in the
		// same call.
		if (uhrzeitTrigger [stunden] == false) {
			EineStundeVergangen();
			uhrzeitTrigger [stunden] = true;
		}	
	}

	/// <summary>
	/// Day statistics are closed before Tagesbilanz_Resetten, and the autosave runs after every
	/// object and map counter has been reset, so the saved state begins the new day.
	/// </summary>
	public virtual void EinTagVergangen(){
		day += 1;
		wochentag += 1;
		// Four-day cycle: 0, 1, 2, 3, then back to 0.
		if (wochentag > 3)
			wochentag = 0;
		uhrzeit = 0;
		int i = 0;
		for (i=0; i<24; i++) {
			uhrzeitTrigger [i] = false;
		}
		Add_Stats_Besucher_Tage ();
		Add_Stats_Bilanz ();
		Add_Stats_Zufriedenheit_Tage ();
		Tagesbilanz_Resetten ();
		auftragsS_.SetNewAuftraege ();
		
		// Refills the build limit of unlocked types by one per day: types 64 to 66 up to 3 each,
		// the other listed types up to 1.
		if( unlock[64] == true && mapScript_.maxObjects [64] < 3 )
			mapScript_.maxObjects [64] += 1; // AussenliftBar
		if( unlock[65] == true && mapScript_.maxObjects [65] < 3 )
			mapScript_.maxObjects [65] += 1; // AussenliftBar
		if( unlock[66] == true && mapScript_.maxObjects [66] < 3 )
			mapScript_.maxObjects [66] += 1; // AussenliftBar
		
		if( unlock[60] == true && mapScript_.maxObjects [60] < 1 )
			mapScript_.maxObjects [60] += 1; // Museum
		
		if( unlock[57] == true && mapScript_.maxObjects [57] < 1 )
			mapScript_.maxObjects [57] += 1; // FireTower
		
		if( unlock[31] == true && mapScript_.maxObjects [31] < 1 )
			mapScript_.maxObjects [31] += 1; // Pavillion
		
		if( unlock[33] == true && mapScript_.maxObjects [33] < 1 )
			mapScript_.maxObjects [33] += 1; // Pavillion
		
		if( unlock[19] == true && mapScript_.maxObjects [19] < 1 )
			mapScript_.maxObjects [19] += 1; // GreenHouse
		
		if( unlock[12] == true && mapScript_.maxObjects [12] < 1 )
			mapScript_.maxObjects [12] += 1; // Eingang2
		
		if( unlock[58] == true && mapScript_.maxObjects [58] < 1 )
			mapScript_.maxObjects [58] += 1; // Heli
		
		if( unlock[28] == true && mapScript_.maxObjects [28] < 1 )
			mapScript_.maxObjects [28] += 1; // Casino
		
		if( unlock[15] == true && mapScript_.maxObjects [15] < 1 )
			mapScript_.maxObjects [15] += 1; // Museum

		i = 0;
		// Lift and object passenger counts move from today to yesterday; array slots may be empty,
		// hence the checks.
		for (i=0; i<mapScript_.arrayLifts.Length; i++) {
			if (mapScript_.arrayLifts [i]) {
				liftScript tliftScript = (liftScript)mapScript_.arrayLifts [i].GetComponent (typeof(liftScript));
				tliftScript.personenGestern = tliftScript.personenHeute;
				tliftScript.personenHeute = 0;
			}
		}

		// Every map cell's dissatisfaction value is cleared each day.
		int x = 0;
		int y = 0;
		for (x=0;x<mapScript_.mapX;x++){
			for( y=0;y<mapScript_.mapY;y++){
				mapScript_.mapZufriedenheit[x,y] = 0;
			}
		}


		i = 0;
		for (i=0; i<mapScript_.arrayObjectScripts.Length; i++) {
			if( mapScript_.arrayObjectScripts[i] ){
				mapScript_.arrayObjectScripts[i].personenGestern = mapScript_.arrayObjectScripts[i].personenHeute;
				mapScript_.arrayObjectScripts[i].personenHeute = 0;
				
				mapScript_.arrayObjectScripts[i].instandhaltungUnterwegs = false;
				mapScript_.arrayObjectScripts[i].aktiveBauarbeiter = 0;

				// Started as a coroutine per object, so it runs alongside the rest of the day
				// change rather than finishing within it.
				StartCoroutine(mapScript_.arrayObjectScripts[i].CalcUnzufriedenheit(true));

				if( mapScript_.arrayObjectScripts[i].isOffice == true )
					mapScript_.arrayObjectScripts[i].keinenNeuenMieterErlauben = false;
				if( mapScript_.arrayObjectScripts[i].isShop == true )
					mapScript_.arrayObjectScripts[i].keinenNeuenMieterErlauben = false;
				if( mapScript_.arrayObjectScripts[i].isWohnung == true || mapScript_.arrayObjectScripts[i].isEigentumswohnung == true )
					mapScript_.arrayObjectScripts[i].keinenNeuenMieterErlauben = false;
				// On wochentag 3 every hotel accepts new guests; on other days each hotel has a
				// 49% chance to block them, since Random.Range(0, 100) > 50 holds for 51 to 99,
				// and a hotel that is not blocked keeps its earlier flag.
				if (mapScript_.arrayObjectScripts [i].isHotel == true) {
					if( wochentag != 3 ) {
						if (UnityEngine.Random.Range (0, 100) > 50)
							mapScript_.arrayObjectScripts[i].keinenNeuenMieterErlauben = true;
					}else{
						mapScript_.arrayObjectScripts[i].keinenNeuenMieterErlauben = false;
					}
				}
			}
		}
		
		x = 0;
		y = 0;
		for (x=0;x<mapScript_.mapX;x++){
			for( y=0;y<mapScript_.mapY;y++){
				mapScript_.mapPersonenaufkommenTag[x,y] = 0;
			}
		}		

		saveS_.Autosave ();
		
		StartCoroutine (menuScript_.ShowNewDayMessage ());
	}

	/// <summary>
	/// Picks a short or long weekday text by wochentag from tS_.text; any value outside 0 to 3
	/// returns null.
	/// </summary>
	public virtual string GetWochentag(bool kurz){
		if (kurz == true) {

			switch (wochentag) {
			case 0:
				return tS_.text [248];	// Mo.
			case 1:
				return tS_.text [249];	// Di.
			case 2:
				return tS_.text [250];	// Mi.
			case 3:
				return tS_.text [251];	// So.
			}
		} else {

			switch (wochentag) {

			case 0:
				return tS_.text [252];	// Montag
			case 1:
				return tS_.text [253];	// Dienstag
			case 2:
				return tS_.text [254];	// Mittwoch
			case 3:
				return tS_.text [255];	// Sonntag
			}
		}
		return null;
	}

	/// <summary>
	/// Formats uhrzeit as HH:MM with zero padding; 605.7 minutes gives h = 10, min = 5 and "10:05".
	/// </summary>
	public virtual string GetTimeIn24 ()
	{
		int h = (int)(uhrzeit / 60);
		int min = (int)(uhrzeit - (h * 60) );
		string hh,mm;

			hh = h.ToString ();
			if (hh.Length <= 1)
				hh = "0" + hh;

			mm = min.ToString ();
			if (mm.Length <= 1)
				mm = "0" + mm;

		return hh + ":" + mm;
	}

	/// <summary>
	/// Minutes into the current hour including the fraction, so 605.7 gives 5.7.
	/// </summary>
	public virtual float GetTimeMinuteFloat ()
	{
		int h = (int)(uhrzeit / 60);
		return (uhrzeit - (h * 60) );
	}

	public virtual float GetTimeStundeFloat ()
	{
		return  ( uhrzeit / 60f );
	}

	public virtual int GetTimeStundeInt ()
	{
		float f = ( uhrzeit / 60f );
		return (int)f;
	}

	/// <summary>
	/// Night covers hour values up to 6.0 and from 23.0, so 06:00 exactly is still night and 06:01
	/// is not.
	/// </summary>
	public virtual bool IsNight(){
		if (GetTimeStundeFloat () <= 6 || GetTimeStundeFloat () >= 23)
			return true;
		return false;
	}
	#endregion ---------------------
	
	#region ---- WÄHRUNG ---------------

	/// <summary>
	/// Formats an amount with a comma before the last three digits below one million and in
	/// millions above; returns null when tS_ is missing or its text array is empty.
	/// </summary>
	public virtual string GetMoney (long i)
	{
		if (!tS_)
			return null;
		if( tS_.text.Length <= 0 ) 
			return null;

		// Above one billion the value shows whole millions, so 2,500,000,000 becomes "2500 "
		// followed by text entry 21.
		if (i > 1000000000) {
			return "" + (int)(i / 1000000) + " " + tS_.text [21];
		}
		
		bool negativ = false;

		// Negates by subtracting twice the value, so -1500 - (-3000) = 1500; the sign comes back
		// as a prefix below.
		if (i < 0) {
			i -= ( i * 2 );
			negativ = true;
		}

		if (i < 1000) {
			if (negativ == false) {
				return i.ToString ();
			} else if (negativ == true) {
				return "-" + i.ToString();
			}
		}

		// From one million on, the value becomes millions with two decimals, so 1,234,567 becomes
		// 1.23 followed by text entry 21.
		if (i >= 1000000) {
			float f = i;
			f /= 1000000f;

			if(negativ == false)
				return "" + Round (f, 2) + " " + tS_.text [21];		// Million
			else if( negativ == true )
				return "-" + Round (f, 2) + " " + tS_.text[21];
		}
		
		// Splits into thousands and a remainder padded to three digits, so 12,045 becomes 12 and
		// "045", giving "12,045"; a remainder of 7 becomes "007" and 0 becomes "000".
		int preCommaInt = (int)(i / 1000);
		int afterCommaInt = (int)(i - (preCommaInt*1000));
		
		string str2 = afterCommaInt.ToString ();
		
		if (afterCommaInt < 100)
			str2 = "0" + afterCommaInt.ToString ();
		if (afterCommaInt < 10)
			str2 = "00" + afterCommaInt.ToString ();
		if (afterCommaInt < 1)
			str2 = "000";
		
		if (negativ == false) {
			return "" + preCommaInt + "," + str2;	
		} else {
			return "-" + preCommaInt + "," + str2;
		}
	}

	
	public virtual string GetMoneyZ (long i)
	{
		return "$" + GetMoney (i);
	}

	/// <summary>
	/// Rounds to the given number of decimals by scaling with a power of ten; Mathf.Round sends
	/// exact halves to the even neighbour, so Round(2.5f, 0) is 2.
	/// </summary>
	public virtual float Round(float value, int digits) {
		float mult = Mathf.Pow(10.0f, (float)digits);
		return Mathf.Round(value * mult) / mult;
	}
	#endregion -------------------------

	
	/// <summary>
	/// The sign alone decides whether an amount counts as income or spending in the balance
	/// buffers; the mode only picks which daily table slot gets the absolute value, and an unknown
	/// mode changes only money and the buffers.
	/// </summary>
	public virtual void AddMoney(long i, int moneyMode){
		// While the daily tables are empty nothing happens, not even the money change.
		if (stats_tagesbilanz_e_heute.Length <= 0)
			return;
		if (stats_tagesbilanz_a_heute.Length <= 0)
			return;

		money += i;
		if (i < 0)
			stats_bilanz_ausgaben_buffer += (int)Mathf.Abs (i);
		else
			stats_bilanz_einnahmen_buffer += (int)i;

		switch( moneyMode ) {

		case 0:														// Miete
			stats_tagesbilanz_e_heute[0] += (int)Mathf.Abs(i);
			break;

		case 1:														// Kunden
			stats_tagesbilanz_e_heute[2] += (int)Mathf.Abs(i);
			break;

		case 2:														// Hotelgaeste
			stats_tagesbilanz_e_heute[1] += (int)Mathf.Abs(i);
			break;

		case 3:														// Neues Restaurant
			stats_tagesbilanz_e_heute[4] += (int)Mathf.Abs(i);
			break;

		case 4:														// Neue Attraktion
			stats_tagesbilanz_e_heute[3] += (int)Mathf.Abs(i);
			break;

		case 5:														// Sonstige Gewinne
			stats_tagesbilanz_a_heute[1] += (int)Mathf.Abs(i);
			break;

		case 6:														// Unterhaltungskosten
			stats_tagesbilanz_a_heute[0] += (int)Mathf.Abs(i);
			break;

		case 7:														// Bau/Renovierung
			stats_tagesbilanz_a_heute[2] += (int)Mathf.Abs(i);
			break;

		case 8:														// Neue Hotelgaeste
			stats_tagesbilanz_a_heute[3] += (int)Mathf.Abs(i);
			break;

		// Mode 9 carries no label here; KaufeGrundstueck uses it for the plot price.
		case 9:
			stats_tagesbilanz_a_heute[4] += (int)Mathf.Abs(i);
			break;
		}
	}

	/// <summary>
	/// Settles the given hour: 3 collects customer revenue, 6 collects rent and moves tenants out,
	/// 7 collects upkeep, and 9 moves hotel guests out and reports the hotel's day revenue. No
	/// AddMoney call happens here; the per-object methods return the amounts that are summed for
	/// messages and statistics, and other hours do nothing.
	/// </summary>
	public virtual void GetMieteUndKosten(int stunde){
		int i = 0;
		int kundenUmsatz = 0;
		int miete = 0;
		int unterhaltskosten = 0;

		// Skips day 1, so nothing is settled before the first day change.
		if (day <= 1)
			return;

		//:::::::::::::: KUNDEN & CO. ::::::::::::
		if( stunde == 3 ) {
			menuScript_.PlaySound (4,false);
			for( i=0;i<mapScript_.arrayObjectScripts.Length;i++){
				if( mapScript_.arrayObjectScripts[i] )
					kundenUmsatz += mapScript_.arrayObjectScripts[i].ResetKundenUmsatz();

			}
			if( kundenUmsatz > 0 )
				StartCoroutine (menuScript_.ShowKundenUmsatz(kundenUmsatz) );

			// Recorded even when zero, so the 30-day revenue ring moves on once per settled day.
			Add_Stats_Attraktion_Tage (kundenUmsatz);
		}
		//:::::::::::::: MIETE UND AUSZIEHEN ::::::::::::
		else if( stunde == 6 ) {
			menuScript_.PlaySound (4,false);
			for( i=0;i<mapScript_.arrayObjectScripts.Length;i++){
				if( mapScript_.arrayObjectScripts[i] )
					miete += mapScript_.arrayObjectScripts[i].MieterAusziehen(0);
			}
			if( miete > 0 )
				StartCoroutine (menuScript_.ShowMieteMessage (miete));

			// Like the revenue, rent is pushed into its ring every settled day, even when it is
			// zero.
			Add_Stats_Miete (miete);
		//:::::::::::::: UNTERHALTUNGSKOSTEN ::::::::::::
		}
		else if( stunde == 7 ) {
			menuScript_.PlaySound (4,false);
			for( i=0;i<mapScript_.arrayObjectScripts.Length;i++){
				if( mapScript_.arrayObjectScripts[i] )
					unterhaltskosten += mapScript_.arrayObjectScripts[i].GetUnterhaltskosten();
			}
			if( unterhaltskosten > 0 )
				StartCoroutine (menuScript_.ShowUnterhaltungskostenMessage (unterhaltskosten));

			Add_Stats_Unterhaltungskosten (unterhaltskosten);
		//:::::::::::::: HOTEL AUSZIEHEN ::::::::::::
		}
		else if( stunde == 9 ) {
			menuScript_.PlaySound (4,false);
			for( i=0;i<mapScript_.arrayObjectScripts.Length;i++){
				if( mapScript_.arrayObjectScripts[i] )
					mapScript_.arrayObjectScripts[i].MieterAusziehen(1);
			}
			// The hotel revenue counter is only reported and cleared when it is above zero.
			if( tagesUmsatzHotel > 0 ) {
				StartCoroutine( menuScript_.ShowHotelMessage(tagesUmsatzHotel) );
				tagesUmsatzHotel = 0;
			}
		}
	}

	/// <summary>
	/// Runs once per in-game hour from UpdateTime: pushes the hourly statistics, rolls for an
	/// event, rerolls leaf density, then updates every object and rebuilds transportHappy from the
	/// characters.
	/// </summary>
	public virtual void EineStundeVergangen ()
	{
		int i = 0;

		// STUNDEN STATISTIKEN
		fire_StundenAmBrennen++;
		// The visitor value for the hour is the length of arrayChars at that moment.
		Add_Stats_Besucher_Stunde (mapScript_.arrayChars.Length);
		Add_Stats_Attraktion_Stunde ();
		Add_Stats_Zufriedenheit_Stunde ();

		mapScript_.UpdateMuell ();
		// Performs the random roll for an event; on day 1, or with events turned off in
		// spieleinstellungen[1], it returns at once.
		Event (false, 0);
		UpdateLeafs ((float)speed, true);
		mapScript_.PersonenaufkommenMinimieren ();	


		// Zustand von jedem Objekt updaten
		for (i=0; i<mapScript_.arrayObjectScripts.Length; i++) {
			if( mapScript_.arrayObjectScripts[i] ){
				mapScript_.arrayObjectScripts[i].UpdateZustand();
				StartCoroutine( mapScript_.arrayObjectScripts[i].FindNewMieter() );
			}
		}

		// transportHappy becomes the sum of every character's unzufriedenheitDurchWeg;
		// GetTransportHappynessPercent divides it by the character count.
		transportHappy = 0;
		for (i=0; i<mapScript_.arrayCharsScripts.Length; i++) {
			if( mapScript_.arrayCharsScripts[i] ){
				mapScript_.arrayCharsScripts[i].stundenInTower += 1;
				transportHappy += mapScript_.arrayCharsScripts[i].unzufriedenheitDurchWeg;
			}
		}


	}

	#region -------------- COLORS -------------

	public Color[] warnColors;		// 0 = Lampe, 1 = Tueroeffner1, 2 = tueroeffner 2

	/// <summary>
	/// Material 2 swings fully between its warn colour and transparent black over 2 s; materials 3
	/// and 7 use PingPong with length 0.5, so they only reach halfway to transparent, over 1 s.
	/// Material 8's texture scrolls upward at 0.5 units per second, so miscMaterials needs at least
	/// nine entries.
	/// </summary>
	public virtual void UpdateWarnColors(){
		miscMaterials [2].SetColor ("_TintColor", Color.Lerp(warnColors[0], new Color (0, 0, 0, 0), Mathf.PingPong (Time.time, 1)));
		miscMaterials [3].SetColor ("_TintColor", Color.Lerp(warnColors[1], new Color (0, 0, 0, 0), Mathf.PingPong (Time.time, 0.5f)));
		miscMaterials [7].SetColor ("_TintColor", Color.Lerp(warnColors[2], new Color (0, 0, 0, 0), Mathf.PingPong (Time.time, 0.5f)));

		float y = miscMaterials [8].mainTextureOffset.y + Time.deltaTime * 0.5f;
		Vector2 texture = miscMaterials [8].mainTextureOffset;
		texture.y = y;
		miscMaterials [8].mainTextureOffset = texture;
	}

	#endregion -------------------------------------

	
	/// <summary>
	/// Spawns at most one random character per frame, only while no event is active and
	/// ZuWenigRandomChars reports too few.
	/// </summary>
	public virtual void CreateRandomChars(){
		if (DEMOMODE == true)
			return;

		if (event_fire == true || event_ufo == true || event_erdbeben == true || event_seuche == true || event_zombie == true || event_bombe == true)
			return;

		if (ZuWenigRandomChars (0) == true) {
			GameObject g = CreateChar (-1, -1);
		}

	}

	/// <summary>
	/// Returns false only when randomChars minus toleranz reaches both 10 and 33% of prestige, each
	/// scaled by 1 minus transport happiness / 100. Prestige 300 and happiness 20 give factor 0.8,
	/// limits 8 and 99 * 0.8 = 79.2, so 80 characters are enough.
	/// </summary>
	public virtual bool ZuWenigRandomChars(int toleranz){
		float factorchar = 1f - ( GetTransportHappynessPercent() * 0.01f);

		// maxtowerchars = 33% von Prestige
		int maxtowerchars = (int)(menuScript_.prestigeGesamt * 0.33f);

		if (((float)randomChars - toleranz) >= (10*factorchar) && ((float)randomChars - toleranz) >= (maxtowerchars * factorchar) )
			return false;
		
		return true;
	}

	/// <summary>
	/// Instantiates a character prefab far off screen at 99999 on every axis, links its script back
	/// to this object and the managers, names it CHAR_ plus its ID and tells mapScript_ to rebuild
	/// its character lists. gfx_ -1 picks a random prefab; id_ -1 draws a random ID from 1 to
	/// 999998.
	/// </summary>
	public virtual GameObject CreateChar(int gfx_,int id_){
		GameObject charObject = null;

		int gfx = 0;

		// Ob wir gezielt ein gfx_ wollen
		if (gfx_ == -1) {
			
			// The int overload of Random.Range excludes its maximum, so random characters come
			// from prefab slots 0 to 40; events request higher slots such as 51 to 58 directly.
			int g = UnityEngine.Random.Range (0, 41);
			charObject = Instantiate (prefabsChars [g], new Vector3 (99999, 99999, 99999), Quaternion.identity) as GameObject;			
			gfx = g;

		} else {

			charObject = Instantiate (prefabsChars[gfx_], new Vector3 (99999, 99999, 99999), Quaternion.identity) as GameObject;			
			gfx = gfx_;
		}


		// Skript initialisieren
		charScript charScript_ = (charScript)charObject.GetComponent (typeof(charScript));

		charScript_.gfx_slot = gfx;

		charScript_.main_ = this.gameObject;

		charScript_.init_ = init_;
		charScript_.mS_ = this;
		charScript_.mapScript_ = mapScript_;
		charScript_.auftragsS_ = auftragsS_;
		charScript_.menuS_ = menuScript_;


		// Namen vergeben
		int chID = -1;
		if( id_ == -1 )
			chID = UnityEngine.Random.Range (1, 999999);
		else
			chID = id_;
		
		charObject.name = "CHAR_"+chID;
		charScript_.ID = chID;

		mapScript_.findAllChars = true;

		return charObject;
	}

	private ParticleSystem patSysLeafs;
	/// <summary>
	/// The first call only caches the ParticleSystem and changes nothing; later calls set
	/// simulation speed to s and, when b is true, which is once per hour, pick 0, 10, 40 or 80 as
	/// maximum particles with equal chance.
	/// </summary>
	public virtual void UpdateLeafs(float s, bool b){
		if (!patSysLeafs)
			patSysLeafs = (ParticleSystem)leafs.GetComponent (typeof(ParticleSystem));
		else {
			int anz=0;
			
			// MainModule is a handle onto the particle system, so writes through this local copy
			// still reach the system.
			ParticleSystem.MainModule settings = patSysLeafs.main;
			
			settings.simulationSpeed = 1f * s;

			if( b == true ) {
				anz = UnityEngine.Random.Range(0,4);
				if( anz == 0 )
					settings.maxParticles = 0;
				else if( anz == 1 )
					settings.maxParticles = 10;
				else if( anz == 2 )
					settings.maxParticles = 40;
				else if( anz == 3 )
					settings.maxParticles = 80;
			}
		}
	}

	/// <summary>
	/// Grants at most one star per frame: the case for the current star count checks characters and
	/// prestige against that index's thresholds, and from 5 stars on nothing more happens.
	/// </summary>
	public virtual void CheckStarUnlock ()
	{
		if (DEMOMODE == true)
			return;

		switch (stars) {
		case 0:
			if (mapScript_.arrayChars.Length >= starUnlockAmount [0] && menuScript_.prestigeGesamt >= starUnlockAmountPrestige [0]) {
				stars += 1;
				menuScript_.ShowNewStar ();
			}
			break;
		case 1:
			if (mapScript_.arrayChars.Length >= starUnlockAmount [1] && menuScript_.prestigeGesamt >= starUnlockAmountPrestige [1]) {
				stars += 1;
				menuScript_.ShowNewStar ();
			}
			break;
		case 2:
			if (mapScript_.arrayChars.Length >= starUnlockAmount [2] && menuScript_.prestigeGesamt >= starUnlockAmountPrestige [2]) {
				stars += 1;
				menuScript_.ShowNewStar ();
			}
			break;
		case 3:
			if (mapScript_.arrayChars.Length >= starUnlockAmount [3] && menuScript_.prestigeGesamt >= starUnlockAmountPrestige [3]) {
				stars += 1;
				menuScript_.ShowNewStar ();
			}
			break;
		case 4:
			if (mapScript_.arrayChars.Length >= starUnlockAmount [4] && menuScript_.prestigeGesamt >= starUnlockAmountPrestige [4]) {
				stars += 1;
				menuScript_.ShowNewStar ();
			}
			break;
		}
	}

	/// <summary>
	/// Counts objects whose typ equals t.
	/// </summary>
	public virtual int GetRoomAmount (int t)
	{
		int i = 0;
		for (int t1 = 0; t1 < mapScript_.arrayObjectScripts.Length; t1++) {
			if (mapScript_.arrayObjectScripts [t1].typ == t)
				i += 1;
		}
		return i;
	}

	#region ---------------- EVENTS ------------------------
	/// <summary>
	/// Rolls a random event unless it is day 1, events are turned off or an event is already
	/// active; force true skips the roll and starts event r.
	/// </summary>
	public virtual void Event (bool force, int r)
	{
		if (day == 1)
			return;

		if (mainMenuScript_.spieleinstellungen [1] == true) {
			Debug.Log ("Events deaktiviert!");
			return;
		}		

		if (event_fire == true || event_ufo == true || event_erdbeben == true || event_seuche == true || event_zombie == true || event_bombe == true)
			return;

		// The event fires only when the roll hits 1. With no luck skills and schwierigkeit 0 the
		// range is Range(0, 400), 1 in 400 per hour; each luck skill adds 2% to the 400, so all
		// four give 432 and rarer events, while every schwierigkeit step takes 10 off.
		float probability = (100f + SKILL_GetLuck ()) * 0.01f;
		probability = 400f * probability;
		int r2 = UnityEngine.Random.Range (0, Mathf.RoundToInt(probability) - (mainMenuScript_.schwierigkeit*10));

		if (force == true)
			r2 = 1;

		if (r2 == 1) {
			// Range(0, 6) gives 0 to 5, one value per case below, each equally likely.
			int r1 = UnityEngine.Random.Range (0, 6);
			if (force == true)
				r1 = r;
				
			switch( r1 ) {
				
				case 0:	// UFO
					event_ufo = true;
					EVENT_CreateUFOs ();
					break;
				
				case 1:	// FIRE						
					fire_StundenAmBrennen = 0;
					EVENT_CreateFire (null,true);				
					event_fire = true;
					break;
					
				case 2:	// Erdbeben
					event_erdbeben = true;
					EVENT_CreateErdbeben();
					break;
				
				case 3:
					event_seuche = true;
					EVENT_CreateSeuche();
					break;

				case 4:
					event_zombie = true;
					StartCoroutine(EVENT_CreateZombie());
					break;
						
				case 5:
					event_bombe = true;
					EVENT_CreateBombe();
					break;
			}
		}
	}

	/// <summary>
	/// With a given object, the fire starts only if it is not transport, sand, lobby, sky lobby,
	/// fire-protected or burnt and has no child named Fire; without one, random objects are tried
	/// until one qualifies or about 10000 picks fail. showMessage also spawns 2 * (stars + 1)
	/// characters of slot 56.
	/// </summary>
	public virtual void EVENT_CreateFire (objectScript script_, bool showMessage){
		
		// Game speed is set through SetSpeedToggle(1) before any check below, but only when no
		// fire is already flagged.
		if (event_fire == false)
			menuScript_.SetSpeedToggle (1);
		
		GameObject g = null;			// Fire
		Transform t = null;
		
		if (script_) {
			if (script_.IsTransport () == true)
				return;
		}
		
		if (script_) {
			if (script_.isSand == true || script_.isLobby == true || script_.isSkyLobby == true)
				return;
		}
		
		if (script_) {
			if (script_.isBrandschutz == true)
				return;
		}
		
		if (script_) {
			if (script_.isAbgebrannt == true)
				return;
		}
		
		if (script_) {
			t = script_.gameObject.transform.Find ("Fire");
			if (t)
				return;
		}
		
		
		
		// KEIN SCRIPT ÜBERGEBEN, ZUFÄLLIG EINS WÄHLEN BIS GEEIGNETES GEFUNDEN :::::::::::::::::::::::::::::::::::::::::::
		if (!script_) {
			if( mapScript_.arrayObjectScripts.Length <= 0 )
				return;
			
			bool gefunden = false;
			int versuche = 0;
			while( gefunden == false ) {
				script_ = mapScript_.arrayObjectScripts[UnityEngine.Random.Range( 0, mapScript_.arrayObjectScripts.Length)];
				
				if (script_.isAbgebrannt == false && script_.isBrandschutz == false && script_.isSand == false && script_.isLobby == false && script_.isSkyLobby == false && script_.IsTransport() == false) {
					t = script_.gameObject.transform.Find ("Fire");
					if( !t ) {
						gefunden = true;
						break;
					}
				}
				
				versuche += 1;
				if( versuche > 10000 ) {
					break;
				}
			}
		}
		
		//:::::::::::::::::::::::::::::::::::::::::::::::::::
		
		if (script_.isAbgebrannt == false && script_.isBrandschutz == false && script_.isSand == false && script_.isLobby == false && script_.isSkyLobby == false && script_.IsTransport() == false) {
			
			int i = 0;
			if( showMessage == true ) {
				StartCoroutine( menuScript_.ShowEventMessage (1) );
				for (i=0; i<stars+1; i++) {
					CreateChar (56, -1);
					CreateChar (56, -1);
				}
			}
			
			g = Instantiate (prefabMisc [1], new Vector3 (1000, 1000, 1000), Quaternion.identity) as GameObject;
			
			fireScript fireScript_ = (fireScript)g.GetComponent (typeof(fireScript));
			
			fireScript_.objectScript_ = script_;			
			fireScript_.mS_ = this;
			fireScript_.mapScript_ = mapScript_;
			
			event_fire = true;
			
		}
	}
	
	/// <summary>
	/// While erdbeben_timer runs, the camera shakes and a sound plays every frame, and every 0.3 to
	/// 1 s one random finished room not under renovation is demolished until erdbeben_maxDestroy is
	/// used up. Paused at speed 0 or below; the timers use Time.deltaTime, not multiplied by speed.
	/// </summary>
	public virtual void Update_Erdbeben ()
	{
		if (speed <= 0)
			return;
		
		// Beben Zeit
		if (erdbeben_timer > 0) {
			erdbeben_timer -= Time.deltaTime;
			// The end message starts on the frame the timer crosses zero; that frame still shakes
			// once more.
			if( erdbeben_timer <= 0 )
				StartCoroutine( menuScript_.ShowErdbebenEndeMessage () );

			cameraScript_.PlayErdbeben ();
			menuScript_.PlaySound (23,false);
			

			erdbeben_destroyTimer -= Time.deltaTime;
			if( erdbeben_destroyTimer <= 0) {

				// A destroy timer at or below 0 demolishes at once and sets a new wait of 0.3 to 1
				// s.
				erdbeben_destroyTimer = UnityEngine.Random.Range( 0.3f , 1f );
				
				if (erdbeben_maxDestroy > 0) {
					int i = 0;
					while( true ) {
						int rn = UnityEngine.Random.Range (0, mapScript_.arrayObjectScripts.Length);
						if( mapScript_.arrayObjectScripts[rn].isRoom == true && mapScript_.arrayObjectScripts[rn].constructTimer <= 0 && mapScript_.arrayObjectScripts[rn].isOnRenovierung == false ) {
							mapScript_.arrayObjectScripts[rn].Demolish();
							erdbeben_maxDestroy -= 1;
							break;
						}
						i += 1;
						if( i > 10000 )
							break;
					}
				}
			}
		}

	}

	/// <summary>
	/// Five-second quake; Range(1, 1 + stars * 2) gives 1 to 2 * stars rooms, so 3 stars allow 1 to
	/// 6, and 0 stars give Range(1, 1), which returns 1.
	/// </summary>
	public virtual void EVENT_CreateErdbeben ()
	{	
		menuScript_.SetSpeedToggle (1);
		StartCoroutine (menuScript_.ShowEventMessage (2));
		erdbeben_timer = 5;
		erdbeben_maxDestroy = UnityEngine.Random.Range (1, 1+(stars * 2));
	}

	/// <summary>
	/// One UFO per 20 characters, clamped to 1 to 5; 130 characters give 6, clamped to 5.
	/// </summary>
	public virtual void EVENT_CreateUFOs(){

		menuScript_.SetSpeedToggle (1);
		
		int i = mapScript_.arrayChars.Length/20;
		if (i < 1)
			i = 1;
		if (i > 5)
			i = 5;

		for (int it = 0; it < i; it++) {
			GameObject g = Instantiate (prefabMisc [0], 
			                            new Vector3 (1000, 1000, -1000), Quaternion.identity) as GameObject;
		}

		StartCoroutine (menuScript_.ShowEventMessage (0));
		
	}

	/// <summary>
	/// One slot-51 character per 20 prestige, clamped to 1 to 25.
	/// </summary>
	public virtual void EVENT_CreateSeuche ()
	{
		menuScript_.SetSpeedToggle (1);
		
		int i = menuScript_.prestigeGesamt / 20;
		if (i < 1)
			i = 1;
		if (i > 25)
			i = 25;
		
		for (int it = 0; it < i; it++) {
			CreateChar (51, -1);
		}

		StartCoroutine (menuScript_.ShowEventMessage (3));
	}

	/// <summary>
	/// Always spawns four characters of slot 57.
	/// </summary>
	public virtual void EVENT_CreateBombe(){
		
		menuScript_.SetSpeedToggle (1);
		
		int i = 4;
		for (int it = 0; it < i; it++) {
				CreateChar (57, -1);
		}
		
		StartCoroutine (menuScript_.ShowEventMessage (5));
	}

	/// <summary>
	/// Spawns anz rounds of slots 52, 53, 54 and 55 with a 1 to 2 s pause after each, so 15 rounds
	/// take about 60 to 120 s; anz is prestige / 20 clamped to 1 to 15.
	/// </summary>
	public virtual IEnumerator EVENT_CreateZombie(){
		menuScript_.SetSpeedToggle (1);
		StartCoroutine (menuScript_.ShowEventMessage (4));
		
		// Anzahl auf dem Spielfeld
		int anz = menuScript_.prestigeGesamt / 20;
		if (anz < 1)
			anz = 1;
		if (anz > 15)
			anz = 15;

		int i = 0;
		while (i < anz) {

			CreateChar (52, -1);
			yield return new WaitForSeconds( UnityEngine.Random.Range( 1f , 2f ) );
			CreateChar (53, -1);
			yield return new WaitForSeconds( UnityEngine.Random.Range( 1f , 2f ) );
			CreateChar (54, -1);
			yield return new WaitForSeconds( UnityEngine.Random.Range( 1f , 2f ) );
			CreateChar (55, -1);
			yield return new WaitForSeconds( UnityEngine.Random.Range( 1f , 2f ) );
			i += 1;
		}
	}

	/// <summary>
	/// Adds at most one construction worker per call: none at 15 workers, none outside hours 6 to
	/// 22 unless skill 55 is set, and none during fire, plague, zombie or bomb events. The target
	/// is the integer part of constructionValue, or 1 between 0 and 1; 2.7 gives 2, so with one
	/// worker present one more is added.
	/// </summary>
	public virtual IEnumerator CreateBauarbeiter(){
		if (anz_Bauarbeiter >= 15)
			yield break;
		if (SKILL_Baumeister () == false) {
			int stunde = GetTimeStundeInt ();
			if (stunde < 6 || stunde > 22)
				yield break;
		}
		if (event_fire == true || event_seuche == true || event_zombie == true || event_bombe == true)
			yield break;

		int anz = 0;
		if (constructionValue > 0 && constructionValue < 1)
			anz = 1;
		else
			anz = (int)constructionValue;

		anz = anz - anz_Bauarbeiter;
		if (anz <= 0){
			yield break;
		}
		
		// The counter rises before the delay, so calls that overlap during the wait see the new
		// count and stop at the target.
		anz_Bauarbeiter += 1;
		yield return new WaitForSeconds (UnityEngine.Random.Range(0, 0.5f));
		CreateChar(58, -1);	
		
	}

	/// <summary>
	/// Average unzufriedenheitDurchWeg per character, or 0 when there are none.
	/// </summary>
	public virtual float GetTransportHappynessPercent(){
		if (mapScript_.arrayCharsScripts.Length <= 0)
			return 0;

		float f = transportHappy;
		f /= mapScript_.arrayCharsScripts.Length;
		return f;
	}

	/// <summary>
	/// xp as a percentage of NeedXP, so 3000 of 6000 gives 50; the divisor is kept at 1 or more.
	/// </summary>
	public virtual float GetXpPercent(){
		float f = NeedXP ();
		if (f < 1)
			f = 1;
		f = 100 / f;
		f *= xp;
		return f;
	}

	/// <summary>
	/// Needed XP starts at 5000 and grows 2500 per level, scaled by 0.8 plus 0.1 per schwierigkeit
	/// step; level 1 at schwierigkeit 0 needs 7500 * 0.8 = 6000.
	/// </summary>
	public virtual int NeedXP(){
		float f = 0.8f + mainMenuScript_.schwierigkeit * 0.1f;
		int i = level * 2500 + 5000;
		i = (int)((float)i * f);
		return i;
	}

	[HideInInspector]
	public int xp_mieter;
	[HideInInspector]
	public int xp_besucher;
	[HideInInspector]
	public int xp_kunden;
	[HideInInspector]
	public int xp_bonus;
	[HideInInspector]
	public int xp_kuendigungen;
	[HideInInspector]
	public bool xp_newLevel;
	[HideInInspector]
	public int levelUpMoney;

	/// <summary>
	/// Daily XP at 4:00: 15 per object with a tenant and rent, 1 per visitor, 5 per customer, plus
	/// the skill bonus percent of that, minus 25 per cancellation, floored at 0. 10 tenants, 40
	/// visitors, 8 customers and two Motivation skills give 230, bonus 4.6 rounds to 5, one
	/// cancellation takes 25, total 210.
	/// </summary>
	public virtual void CalcXP(){
		if (level >= maxLevel)
			return;

		int i = 0;
		menuScript_.PlaySound (16,false);

		// XP für Miete
		i=0;
		for (int o = 0; o < mapScript_.arrayObjectScripts.Length; o++) {
			if (mapScript_.arrayObjectScripts [o]) {
				objectScript os = mapScript_.arrayObjectScripts [o];
				if (os.myMieter && os.mieterID != -1 && os.miete > 0) {
					i += 15;
				}
			}
		}
		xp_mieter = i;

		// XP für Stammbesucher
		i = besucher * 1;
		xp_besucher = i;
		besucher = 0;

		// XP für Kunden
		i = kunden * 5;
		xp_kunden = i;
		kunden = 0;

		// XP Bonus
		float f = (xp_mieter + xp_besucher + xp_kunden) * SKILL_GetBonusXpPercent () * 0.01f;
		xp_bonus = Mathf.RoundToInt (f);

		// XP-Verlust durch Kündigungen
		i = kuendigungen * 25;
		xp_kuendigungen = i;
		kuendigungen = 0;

		// XP positiv jedoch nicht 0
		i = xp_mieter + xp_besucher + xp_kunden + xp_bonus - xp_kuendigungen;
		if (i < 0)
			i = 0;

		xp += i;

		// Prüfen ob Level up
		xp_newLevel = CheckNewLevel ();

		StartCoroutine (menuScript_.ShowXpMessage ());
	}

	public virtual bool CheckNewLevel(){
		if (level >= maxLevel)
			return false;

		// The loop lets one large gain cross several levels: each step subtracts the NeedXP of the
		// level being left, adds a skill point and pays GetLevelUpMoney for the new level, so
		// going from level 1 to 2 pays 30000. The money goes straight to money, not through
		// AddMoney, so it stays out of the daily tables.
		levelUpMoney = 0;
		if (xp >= NeedXP ()) {
			
			for (; xp >= NeedXP (); ) {

				xp -= NeedXP ();
				level++;
				skillpoints += 1;
				levelUpMoney += GetLevelUpMoney ();
				money += GetLevelUpMoney ();

			}
			menuScript_.PlaySound (15, true);

			// On reaching maxLevel, task slots 0, 1 and 2 are removed.
			if (level >= maxLevel) {
				auftragsS_.RemoveAuftrag(0);
				auftragsS_.RemoveAuftrag(1);
				auftragsS_.RemoveAuftrag(2);
			}
			
			return true;
		}

		return false;
	}

	/// <summary>
	/// Reaching level 10 pays 20000 + 10 * 5000 = 70000.
	/// </summary>
	public virtual int GetLevelUpMoney(){
		return ( 20000 + level * 5000);
	}


	#endregion ---------------------------------
	#region --------------- SKILLS -------------------------
	public virtual bool SKILL_Baumeister(){
		return skills [55];
	}
	
	/// <summary>
	/// Each SKILL_ helper adds a fixed step for each owned skill in its index group; this one gives
	/// 0 to 5, used by CalcXP as a percent.
	/// </summary>
	public virtual float SKILL_GetBonusXpPercent(){
		float f = 0;
		if (skills [41] == true)
			f += 1;
		if (skills [42] == true)
			f += 1;
		if (skills [43] == true)
			f += 1;
		if (skills [44] == true)
			f += 1;
		if (skills [45] == true)
			f += 1;
		return f;		// bis 5% XP mehr
	}

	public virtual float SKILL_GetBonusMietePercent(){
		float f = 0;
		if (skills [12] == true)
			f += 1;
		if (skills [13] == true)
			f += 1;
		if (skills [14] == true)
			f += 1;
		if (skills [15] == true)
			f += 1;
		return f;
	}
	
	public virtual float SKILL_GetFindNewMieterTime(){
		float f = 0;
		if (skills [31] == true)
			f += 5;
		if (skills [32] == true)
			f += 5;
		if (skills [33] == true)
			f += 5;
		return f;
	}


	/// <summary>
	/// 0 to 8, added in Event as a percent on top of the 400 roll range.
	/// </summary>
	public virtual float SKILL_GetLuck(){
		float f = 0;
		if (skills [8] == true)
			f += 2;
		if (skills [9] == true)
			f += 2;
		if (skills [10] == true)
			f += 2;
		if (skills [11] == true)
			f += 2;
		return f;
	}

	/// <summary>
	/// Uneven steps of 5, 10, 15 and 20, so 0 to 50 in total.
	/// </summary>
	public virtual float SKILL_GetLiftSpeed(){
		float f = 0;
		if (skills [34] == true)
			f += 5;
		if (skills [35] == true)
			f += 10;
		if (skills [36] == true)
			f += 15;
		if (skills [37] == true)
			f += 20;
		return f;
	}

	public virtual float SKILL_GetUnterhaltungskosten(){
		float f = 0;
		if (skills [20] == true)
			f += 1;
		if (skills [21] == true)
			f += 1;
		if (skills [22] == true)
			f += 1;
		if (skills [23] == true)
			f += 1;
		return f;
	}
	
	public virtual float SKILL_GetRenovierungskosten(){
		float f = 0;
		if (skills [48] == true)
			f += 1;
		if (skills [49] == true)
			f += 1;
		if (skills [50] == true)
			f += 1;
		if (skills [51] == true)
			f += 1;
		return f;
	}
	
	public virtual float SKILL_GetSympathie(){
		float f = 0;
		if (skills [16] == true)
			f += 2;
		if (skills [17] == true)
			f += 2;
		if (skills [18] == true)
			f += 2;
		if (skills [19] == true)
			f += 2;
		return f;
	}
	
	public virtual float SKILL_GetTransportHappy(){
		float f = 0;
		if (skills [28] == true)
			f += 2;
		if (skills [29] == true)
			f += 2;
		if (skills [30] == true)
			f += 2;
		return f;
	}

	public virtual bool SKILL_GetPreisRestaurant(){
		return skills [46];
	}

	public virtual bool SKILL_GetPreisAttraktion(){
		return skills [47];
	}
	#endregion ---------------------------------------------
	
	#region --------------- STATS ---------------
	/// <summary>
	/// Shifts every entry one slot left, dropping index 0, and stores amount last, so [a, b, ...,
	/// x] becomes [b, ..., x, amount]; the amount also adds to the daily visitor buffer.
	/// </summary>
	public virtual void Add_Stats_Besucher_Stunde(int amount){

		for (int i = 0; i < stats_besucher_stunde.Length-1; i++) {
			stats_besucher_stunde [i] = stats_besucher_stunde [i + 1];
		}
		stats_besucher_stunde [stats_besucher_stunde.Length - 1] = amount;

		stats_besucher_tage_buffer += amount;
	}

	/// <summary>
	/// Starts from 0, so an array of only negative values reports 0; every Get_*_Highest method
	/// below follows this pattern.
	/// </summary>
	public virtual int Get_Stats_Besucher_Stunde_Highest(){
		int h = 0;
		for (int i = 0; i < stats_besucher_stunde.Length; i++) {
			if (h < stats_besucher_stunde [i])
				h = stats_besucher_stunde [i];
		}
		return h;
	}
	
	/// <summary>
	/// A buffer of 2400 over one day stores 100; fractions are cut off.
	/// </summary>
	public virtual void Add_Stats_Besucher_Tage(){
		float f = stats_besucher_tage_buffer;
		f = f / 24f;

		for (int i = 0; i < stats_besucher_tage.Length-1; i++) {
			stats_besucher_tage [i] = stats_besucher_tage [i + 1];
		}
		stats_besucher_tage [stats_besucher_tage.Length - 1] = (int)f;

		stats_besucher_tage_buffer = 0;
	}

	public virtual int Get_Stats_Besucher_Tage_Highest(){
		int h = 0;
		for (int i = 0; i < stats_besucher_tage.Length; i++) {
			if (h < stats_besucher_tage [i])
				h = stats_besucher_tage [i];
		}
		return h;
	}
	
	public virtual void Add_Stats_Unterhaltungskosten(int amount){
		for (int i = 0; i < stats_unterhaltungskosten.Length-1; i++) {
			stats_unterhaltungskosten [i] = stats_unterhaltungskosten [i + 1];
		}
		stats_unterhaltungskosten [stats_unterhaltungskosten.Length - 1] = amount;
	}

	public virtual int Get_Stats_Unterhaltungskosten_Highest(){
		int h = 0;
		for (int i = 0; i < stats_unterhaltungskosten.Length; i++) {
			if (h < stats_unterhaltungskosten [i])
				h = stats_unterhaltungskosten [i];
		}
		return h;
	}
	
	public virtual void Add_Stats_Miete(int amount){
		for (int i = 0; i < stats_miete.Length-1; i++) {
			stats_miete [i] = stats_miete [i + 1];
		}
		stats_miete [stats_miete.Length - 1] = amount;
	}

	public virtual int Get_Stats_Miete_Highest(){
		int h = 0;
		for (int i = 0; i < stats_miete.Length; i++) {
			if (h < stats_miete [i])
				h = stats_miete [i];
		}
		return h;
	}

	public virtual int Get_Stats_Attraktion_Stunde_Highest(){
		int h = 0;
		for (int i = 0; i < stats_attraktion_stunde.Length; i++) {
			if (h < stats_attraktion_stunde [i])
				h = stats_attraktion_stunde [i];
		}
		return h;
	}

	public virtual int Get_Stats_Attraktion_Tage_Highest(){
		int h = 0;
		for (int i = 0; i < stats_attraktion_tage.Length; i++) {
			if (h < stats_attraktion_tage [i])
				h = stats_attraktion_tage [i];
		}
		return h;
	}

	public virtual int Get_Stats_Zufriedenheit_Stunde_Highest(){
		int h = 0;
		for (int i = 0; i < stats_zufriedenheit_stunde.Length; i++) {
			if (h < stats_zufriedenheit_stunde [i])
				h = stats_zufriedenheit_stunde [i];
		}
		return h;
	}

	public virtual int Get_Stats_Zufriedenheit_Tage_Highest(){
		int h = 0;
		for (int i = 0; i < stats_zufriedenheit_tage.Length; i++) {
			if (h < stats_zufriedenheit_tage [i])
				h = stats_zufriedenheit_tage [i];
		}
		return h;
	}	
	
	/// <summary>
	/// Averages 100 minus 35 per dissatisfaction status over office, shop and apartment rooms;
	/// statuses 0, 1 and 2 give 100, 65 and 30, so 65 is stored, and with no such room 0 is stored.
	/// </summary>
	public virtual void Add_Stats_Zufriedenheit_Tage(){
		int i = 0;
		float f = 0;

		for (int i2 = 0; i2 < mapScript_.arrayObjectScripts.Length; i2++) {
			if (mapScript_.arrayObjectScripts [i2] && mapScript_.arrayObjectScripts [i2].isRoom == true) {
				if( mapScript_.arrayObjectScripts [i2].isOffice == true || mapScript_.arrayObjectScripts [i2].isShop == true || mapScript_.arrayObjectScripts [i2].isWohnung ) {
					i += 1;
					f += 100f - (mapScript_.arrayObjectScripts [i2].GetUnzufriedenheitStatus () * 35);
				}
			}
		}

		if (i > 0)
			f = f / i;

		for (int i2 = 0; i2 < stats_zufriedenheit_tage.Length-1; i2++) {
			stats_zufriedenheit_tage [i2] = stats_zufriedenheit_tage [i2 + 1];
		}
		stats_zufriedenheit_tage [stats_zufriedenheit_tage.Length - 1] = (int)f;
	}

	/// <summary>
	/// Same calculation as the daily version, pushed into the 24-slot ring each hour.
	/// </summary>
	public virtual void Add_Stats_Zufriedenheit_Stunde(){
		int i = 0;
		float f = 0;
		
		for (int i2 = 0; i2 < mapScript_.arrayObjectScripts.Length; i2++) {
			if (mapScript_.arrayObjectScripts [i2] && mapScript_.arrayObjectScripts [i2].isRoom == true) {
				if( mapScript_.arrayObjectScripts [i2].isOffice == true || mapScript_.arrayObjectScripts [i2].isShop == true || mapScript_.arrayObjectScripts [i2].isWohnung ) {
					i += 1;
					f += 100f - (mapScript_.arrayObjectScripts [i2].GetUnzufriedenheitStatus () * 35);
				}
			}
		}
		
		if (i > 0)
			f = f / i;
		
		for (int i2 = 0; i2 < stats_zufriedenheit_stunde.Length-1; i2++) {
			stats_zufriedenheit_stunde [i2] = stats_zufriedenheit_stunde [i2 + 1];
		}
		stats_zufriedenheit_stunde [stats_zufriedenheit_stunde.Length - 1] = (int)f;
	}	

	public virtual void Add_Stats_Attraktion_Tage(int amount){
		for (int i = 0; i < stats_attraktion_tage.Length-1; i++) {
			stats_attraktion_tage [i] = stats_attraktion_tage [i + 1];
		}
		stats_attraktion_tage [stats_attraktion_tage.Length - 1] = amount;
	}

	public virtual void Add_Stats_Attraktion_Stunde(){
		for (int i = 0; i < stats_attraktion_stunde.Length-1; i++) {
			stats_attraktion_stunde [i] = stats_attraktion_stunde [i + 1];
		}
		stats_attraktion_stunde [stats_attraktion_stunde.Length - 1] = stats_attraktion_stunde_buffer;
		stats_attraktion_stunde_buffer = 0;
	}

	/// <summary>
	/// Income and spending rings shift together, so the same index in both refers to the same day.
	/// </summary>
	public virtual void Add_Stats_Bilanz(){
		for (int i = 0; i < stats_bilanz_einnahmen.Length-1; i++) {
			stats_bilanz_einnahmen [i] = stats_bilanz_einnahmen [i + 1];
			stats_bilanz_ausgaben [i] = stats_bilanz_ausgaben [i + 1];
		}
		stats_bilanz_einnahmen [stats_bilanz_einnahmen.Length - 1] = stats_bilanz_einnahmen_buffer;
		stats_bilanz_ausgaben [stats_bilanz_ausgaben.Length - 1] = stats_bilanz_ausgaben_buffer;
	
		stats_bilanz_einnahmen_buffer = 0;
		stats_bilanz_ausgaben_buffer = 0;
	}

	/// <summary>
	/// The loop runs over the length of the today income table and copies the spending tables at
	/// the same index, so all four tables must keep the same length.
	/// </summary>
	public virtual void Tagesbilanz_Resetten(){
		for (int i = 0; i < stats_tagesbilanz_e_heute.Length; i++) {
			stats_tagesbilanz_e_gestern[i] = stats_tagesbilanz_e_heute[i]; 
			stats_tagesbilanz_e_heute[i] = 0;

			stats_tagesbilanz_a_gestern[i] = stats_tagesbilanz_a_heute[i]; 
			stats_tagesbilanz_a_heute[i] = 0;
		}
	}

	public virtual int Get_Stats_Bilanz_Einnahmen_Highest(){
		int h = 0;
		for (int i = 0; i < stats_bilanz_einnahmen.Length; i++) {
			if (h < stats_bilanz_einnahmen [i])
				h = stats_bilanz_einnahmen [i];
		}
		return h;
	}

	public virtual int Get_Stats_Bilanz_Ausgaben_Highest(){
		int h = 0;
		for (int i = 0; i < stats_bilanz_ausgaben.Length; i++) {
			if (h < stats_bilanz_ausgaben [i])
				h = stats_bilanz_ausgaben [i];
		}
		return h;
	}
	#endregion ---------------------------------------------

	[HideInInspector]
	public float timerCheckEvent = 0;
	/// <summary>
	/// Once per second rebuilds the event flags from the scene: fire and UFO by an active object of
	/// that exact name, the quake by its timer, and plague, zombie and bomb by the first character
	/// with seuchenschutz, zombie or police set; the loop stops at the first match, so at most one
	/// of those three is true.
	/// </summary>
	public virtual void CheckActivEvent(){

		timerCheckEvent += Time.deltaTime;
		if (timerCheckEvent < 1f)
			return;
		timerCheckEvent = 0;

		if (GameObject.Find ("Fire"))
			event_fire = true;
		else
			event_fire = false;
		
		if (GameObject.Find ("UFO"))
			event_ufo = true;
		else
			event_ufo = false;
		
		if (erdbeben_timer > 0)
			event_erdbeben = true;
		else 
			event_erdbeben = false;

		event_seuche = false;
		event_zombie = false;
		event_bombe = false;

		for (int i = 0; i < mapScript_.arrayCharsScripts.Length; i++) {
			if (mapScript_.arrayCharsScripts [i]) {

				if (mapScript_.arrayCharsScripts [i].seuchenschutz == true) {
					event_seuche = true;
					break;
				} else if (mapScript_.arrayCharsScripts [i].zombie == true) {
					event_zombie = true;
					break;
				} else if (mapScript_.arrayCharsScripts [i].police == true) {
					event_bombe = true;
					break;
				}
			}
		}

		// The event icon in guiObjects[258] is only set when it switches on; with several events
		// active the later checks overwrite the sprite, so bomb wins over all. It hides once no
		// event remains.
		if (event_fire == true || event_ufo == true || event_erdbeben == true || event_seuche == true || event_zombie == true || event_bombe == true) {
			if( menuScript_.guiObjects[258].activeSelf == false ){
				menuScript_.guiObjects[258].SetActive (true);

				if(event_ufo == true)
					((Image)menuScript_.guiObjects[258].GetComponent (typeof(Image))).sprite = menuScript_.eventTextures[0];
				if(event_fire == true )
					((Image)menuScript_.guiObjects[258].GetComponent (typeof(Image))).sprite = menuScript_.eventTextures[1];
				if(event_erdbeben == true )
					((Image)menuScript_.guiObjects[258].GetComponent (typeof(Image))).sprite = menuScript_.eventTextures[2];
				if(event_seuche == true )
					((Image)menuScript_.guiObjects[258].GetComponent (typeof(Image))).sprite = menuScript_.eventTextures[3];
				if(event_zombie == true )
					((Image)menuScript_.guiObjects[258].GetComponent (typeof(Image))).sprite = menuScript_.eventTextures[4];
				if(event_bombe == true )
					((Image)menuScript_.guiObjects[258].GetComponent (typeof(Image))).sprite = menuScript_.eventTextures[5];
			}
		} else {
			if( menuScript_.guiObjects[258].activeSelf == true )
				menuScript_.guiObjects[258].SetActive (false);
		}
	}

	/// <summary>
	/// Moves the camera in x and y to the first fire, otherwise to a UFO within 20 units of z = 0,
	/// otherwise to the first plague, zombie or police character, keeping camera z; if a UFO exists
	/// out of that range, the camera stays where it is.
	/// </summary>
	public virtual void BUTTON_JumpToEvent(){
		GameObject g = null;

		g = GameObject.Find ("Fire");
		if (g) {
			menuScript_.camera_.transform.position = new Vector3 (g.transform.position.x, 
			                                                   g.transform.position.y, 
			                                                   menuScript_.camera_.transform.position.z);
		} else {
			g = GameObject.Find ("UFO");
			if (g) {
				if ( g.transform.position.z > -20 && g.transform.position.z < 20) {
					menuScript_.camera_.transform.position = new Vector3 (g.transform.position.x, 
				                                                     g.transform.position.y, 
				                                                     menuScript_.camera_.transform.position.z);
				}

			} else {

				for (int i = 0; i < mapScript_.arrayCharsScripts.Length; i++) {
					if (mapScript_.arrayCharsScripts [i]) {
						if (mapScript_.arrayCharsScripts [i].seuchenschutz == true || mapScript_.arrayCharsScripts [i].zombie == true || mapScript_.arrayCharsScripts [i].police == true) {
							menuScript_.camera_.transform.position = new Vector3 (mapScript_.arrayCharsScripts [i].gameObject.transform.position.x, 
								                                                   mapScript_.arrayCharsScripts [i].gameObject.transform.position.y, 
								                                                   menuScript_.camera_.transform.position.z);
							break;
						}
					}
				}
			}
		}
	}
	#region --------------- GRUNDSTUECKE --------------

	/// <summary>
	/// Destroys existing plot objects and builds eight new ones 40 units apart from x = 20.5 at
	/// height 111.5, so plot 3 sits at x = 140.5, each told its index; a non-empty grundstuecke
	/// array needs at least eight entries. It also shows several GUI objects.
	/// </summary>
	public virtual void CreateGrundstuecke ()
	{
		menuScript_.guiObjects [170].SetActive (true);
		int i = 0;
		grundstueckScript script_ = null;
		if (grundstuecke.Length > 0) {
			for (i = 0; i < 8; i++) {
				if (grundstuecke [i]) {
					script_ = (grundstueckScript)grundstuecke [i].GetComponent (typeof(grundstueckScript));
					Destroy (grundstuecke [i]);
				}
			}
		}

		menuScript_.guiObjects [172].SetActive (true);
		menuScript_.guiObjects [173].SetActive (true);
		menuScript_.guiObjects [174].SetActive (true);
		menuScript_.guiObjects [175].SetActive (true);
		menuScript_.guiObjects [176].SetActive (true);
		menuScript_.guiObjects [177].SetActive (true);

		grundstuecke = new GameObject[8];
		for (i = 0; i < 8; i++) {
			grundstuecke [i] = Instantiate (prefabMisc[3]) as GameObject;
			grundstuecke [i].transform.position = new Vector3 (20.5f + (i * 40f), 111.5f, -0.5f);

			script_ = (grundstueckScript)grundstuecke [i].GetComponent (typeof(grundstueckScript));
			script_.ID = i;
		}
	}

	/// <summary>
	/// Waits one frame, then buys plot i for 1,000,000 through AddMoney mode 9 with sound and a
	/// particle effect at height 20, or for free with no effect when kostenlos is true. With too
	/// little money it plays an error sound, shows text 116 and stops; a plot already destroyed is
	/// ignored.
	/// </summary>
	public virtual IEnumerator KaufeGrundstueck(int i, bool kostenlos){
		yield return null;

		if (grundstuecke [i]) {

			if( kostenlos == false )
				if (money >= 1000000) {
					AddMoney (-1000000, 9);
					menuScript_.PlaySound (20,true);

					GameObject go = Instantiate (prefabsParticle [10], grundstuecke [i].transform.position, Quaternion.identity) as GameObject;
					go.transform.eulerAngles = new Vector3 (-90, 0, 0);
					int y = 20;
					Vector3 newPosition = go.transform.position;
					newPosition.y = y;
					go.transform.position = newPosition;
				} else {
					menuScript_.PlaySound (18,true);
					StartCoroutine( menuScript_.ShowBuildErrorText (tS_.text [116]));
					yield break;
				}

			grundstueckScript script_ = (grundstueckScript)grundstuecke [i].GetComponent (typeof(grundstueckScript));
			// A bought plot is flagged, its button hidden and its object destroyed, so a second
			// call for the same index finds nothing to buy.
			grundstuecke_gekauft [i] = true;
			script_.FindMyButton ();
			if (script_.myButton)
				script_.myButton.SetActive (false);
			Destroy (grundstuecke [i]);
		}

	}

	#endregion

	/// <summary>
	/// Takes room name i and removes the &lt;/&gt; marker, or replaces it with a hyphen and line
	/// break when dontCut is false.
	/// </summary>
	public virtual string RoomName(int i, bool dontCut){

		string str_ = tS_.rooms [i];
		if (dontCut == true) {
			str_ = str_.Replace ("</>", "");
			return str_;
		} else {
			str_ = str_.Replace ("</>", "-\n");
			return str_;
		}
	}

	/// <summary>
	/// Starts SetLight on every object tagged BackgroundLight; UpdateTime calls it with false at
	/// 6:00 and true at 23:00.
	/// </summary>
	public virtual void SetBackgroundLight(bool b){
		GameObject[] gs_ = GameObject.FindGameObjectsWithTag ("BackgroundLight");
		foreach (GameObject ua in gs_) {
			if (ua)
				StartCoroutine (((highriseLightScript)ua.GetComponent (typeof(highriseLightScript))).SetLight (b));
			
		}
	}

	/// <summary>
	/// Types 37 to 45 inclusive count as burnt.
	/// </summary>
	public virtual bool IsTypAbgebrannt(int t){
		if (t >= 37 && t <= 45)
			return true;
		return false;
	}

	public virtual void PlaySoundHammer(){
		menuScript_.PlaySound (30, true);
	}
}
