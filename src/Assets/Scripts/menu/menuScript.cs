/*
 * Drives the in-game HUD and the player's interaction mode for a Unity scene. Start looks up
 * components on this GameObject and named scene objects once. After that, an outside caller
 * invokes UpdateMe. While the main script's activateGUI flag is set, each pass refreshes the
 * panels and writes clock, money, utilities, level and star values into UI elements chosen by
 * fixed guiObjects indices. It then lets UpdateModus route the mouse to Pick, Build or Demolish
 * according to modus, and Clear, last in the pass, removes the build preview once the mode stops
 * being 1. The layout of the inspector arrays is part of the contract: guiObjects must reach index
 * 348 and colors index 6.
 */
using System;
using Boo.Lang;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityScript.Lang;

[Serializable]
public partial class menuScript : MonoBehaviour
{
	/// <summary>
	/// Resolved in Start from the scene object named EventSystem, replacing any inspector value;
	/// UpdateModus asks it whether the pointer is over UI.
	/// </summary>
	public UnityEngine.EventSystems.EventSystem EventSystem;

	/// <summary>
	/// mS_ and the other component fields below are fetched in Start from this same GameObject,
	/// except mmS_, which comes from UI_MAINMENU.
	/// </summary>
	private mainScript mS_;

	private textScript tS_;

	private mainMenuScript mmS_;

	private mapScript mapScript_;

	private tooltipMainScript tmS_;

	private auftragsScript auftragsS_;

	private settingsScript settings_;

	private fpsScript fpsS_;

	[HideInInspector]
	public cameraScript cameraScript_;

	[HideInInspector]
	public GameObject camera_;

	private Camera cameraReal_;

	private GameObject mouseCursor_;

	private Renderer mouseCursorRenderer;

	/// <summary>
	/// Interaction mode read by UpdateModus: 0 calls Pick, 1 starts Build, 2 calls Demolish; other
	/// values match none of its cases. Clear treats anything but 1 as not building.
	/// </summary>
	[HideInInspector]
	public int modus;

	/// <summary>
	/// Starts at 1 through the constructor.
	/// </summary>
	private int buildTyp;

	private objectScript selectedObjectScript_;

	private initScript init_;

	/// <summary>
	/// Destroyed by Clear as soon as modus is no longer 1.
	/// </summary>
	private GameObject vorschauObject_;

	private CameraRenderSettings cameraRenderSettings_;

	private Camera cameraSelect_;

	/// <summary>
	/// Falls back to mS_.buildGridObject in Start when nothing is set.
	/// </summary>
	private GameObject buildGrid_;

	private bool disableStatsView;

	[HideInInspector]
	public bool noSound;

	public GameObject inactiveUI;

	public bool mouseOverGUI;

	public GameObject[] debugText_Objects;

	/// <summary>
	/// Addressed by hard-coded index throughout this class, for example 3 for the clock text, 4 and
	/// 5 for the clock hands, 14 for money, 168 for the weekday and 346 to 348 for utilities. The
	/// order and length of this array are therefore fixed by this code.
	/// </summary>
	public GameObject[] guiObjects;

	public GameObject[] guiInputField;

	public GameObject[] guiIngameObjects;

	public GameObject[] guiPrefabs;

	public Sprite[] guiTextures;

	public Vector3 mousePos;

	public Material mouseMaterial_Green;

	public Material mouseMaterial_Red;

	/// <summary>
	/// Entry 6 colours the earned stars in UpdateGUI_Daten.
	/// </summary>
	public Color[] colors;

	public GameObject canvasIngame;

	public Material[] iconMaterial;

	/// <summary>
	/// Entries 6 and 10 decide whether the object counters in UpdateGUI_Daten are refreshed.
	/// </summary>
	public GameObject[] buildMenus;

	public GameObject[] objectPics;

	public GameObject[] stars;

	public GameObject[] sounds;

	private AudioSource[] soundsAudioSource;

	public Sprite[] eventTextures;

	public Sprite[] waitForTimerSprites;

	public GameObject statsViewGameObject;

	public GameObject minimapGameObject;

	[HideInInspector]
	public bool transportObjectsTransparent;

	public bool enableBuildGrid;

	[HideInInspector]
	public bool orthograpicView;

	[HideInInspector]
	public bool showLaerm;

	[HideInInspector]
	public bool showPersonenaufkommen;

	[HideInInspector]
	public bool showZufriedenheit;

	[HideInInspector]
	public bool showQuality;

	[HideInInspector]
	public bool showSicherheit;

	[HideInInspector]
	public bool showSchmutz;

	[HideInInspector]
	public bool showMietUebersicht;

	[HideInInspector]
	public bool showZustand;

	[HideInInspector]
	public bool showInstandhaltung;

	[HideInInspector]
	public bool showEssen;

	[HideInInspector]
	public bool showFeuerwehr;

	[HideInInspector]
	public bool showHotelreinigung;

	[NonSerialized]
	[HideInInspector]
	public static int LEER = -1;

	[NonSerialized]
	[HideInInspector]
	public static int LOBBY = 1;

	[NonSerialized]
	[HideInInspector]
	public static int FLOOR = 2;

	[NonSerialized]
	[HideInInspector]
	public static int OFFICE_1 = 3;

	[NonSerialized]
	[HideInInspector]
	public static int OFFICE_2 = 4;

	[NonSerialized]
	[HideInInspector]
	public static int STAIR_1 = 5;

	[NonSerialized]
	[HideInInspector]
	public static int LIFT_1 = 6;

	[NonSerialized]
	[HideInInspector]
	public static int SKYLOBBY = 7;

	[NonSerialized]
	[HideInInspector]
	public static int HOTEL_1 = 8;

	[NonSerialized]
	[HideInInspector]
	public static int HOTEL_2 = 9;

	[NonSerialized]
	[HideInInspector]
	public static int HOTEL_3 = 10;

	[NonSerialized]
	[HideInInspector]
	public static int PARKING_1 = 11;

	[NonSerialized]
	[HideInInspector]
	public static int CINEMA_1 = 12;

	[NonSerialized]
	[HideInInspector]
	public static int WASCHSALON_1 = 13;

	[NonSerialized]
	[HideInInspector]
	public static int RESTAURANT_1 = 14;

	[NonSerialized]
	[HideInInspector]
	public static int SEEWORLD = 15;

	[NonSerialized]
	[HideInInspector]
	public static int RESTAURANT_2 = 16;

	[NonSerialized]
	[HideInInspector]
	public static int SHOP_SMALL = 17;

	[NonSerialized]
	[HideInInspector]
	public static int SHOP_MEDIUM = 18;

	[NonSerialized]
	[HideInInspector]
	public static int KUNSTAUSSTELLUNG = 19;

	[NonSerialized]
	[HideInInspector]
	public static int SECURITY = 20;

	[NonSerialized]
	[HideInInspector]
	public static int RESTAURANT_3 = 21;

	[NonSerialized]
	[HideInInspector]
	public static int RESTAURANT_4 = 22;

	[NonSerialized]
	[HideInInspector]
	public static int BRUECKE = 67;

	[NonSerialized]
	[HideInInspector]
	public static int UBAHN = 74;

	[NonSerialized]
	[HideInInspector]
	public static int SAND = 0;

	/// <summary>
	/// This Text reference and the ones below, along with both tooltips, are filled on first use in
	/// UpdateGUI_Daten from fixed guiObjects slots and reused afterwards.
	/// </summary>
	private Text uhrzeitText;

	private Text wochentagText;

	private Text moneyText;

	private Text populationText;

	private Text coinsText;

	/// <summary>
	/// Smoothed XP value for the level bar, eased toward the real value on each refresh.
	/// </summary>
	private float xpShow;

	private tooltipScript moneyTooltip;

	private tooltipScript uhrzeitTooltip;

	[HideInInspector]
	public int prestigeGesamt;

	public GameObject pickTestObject;

	[HideInInspector]
	public float show_xp_mieter;

	private float xp_mieter_lerp;

	private float xp_besucher_lerp;

	private float xp_kunden_lerp;

	private float xp_bonus_lerp;

	private float xp_kuendigungen_lerp;

	private float xp_gesamt_lerp;

	[HideInInspector]
	public int addierteSumme;

	[HideInInspector]
	public Vector2 flyingMoneyPos;

	private GameObject ghost;

	private float balken_qualitaet;

	private float balken_laerm;

	private float balken_schmutz;

	private float balken_sicherheit;

	[HideInInspector]
	public charScript pickCharacter;

	[HideInInspector]
	public charScript selectedPerson_;

	[HideInInspector]
	public objectScript selected_Update_Panel_RoomEigener;

	[HideInInspector]
	public objectScript selected_Update_Panel_RoomMiete;

	[HideInInspector]
	public objectScript selected_Update_Panel_RoomEigentumswohnung;

	[HideInInspector]
	public objectScript selected_Update_Panel_Lift;

	[HideInInspector]
	public objectScript selected_Update_Panel_Treppe;

	private bool oldOrtho;

	/// <summary>
	/// Allocated with four empty slots in the constructor.
	/// </summary>
	private Toggle[] toggleSpeed;

	[HideInInspector]
	public float speedInNum;

	private float animateStarsTimer;

	private float viewUpdateTimer;

	private int grundstueckBuffer;

	private UnityScript.Lang.Array arrRoomsButtons;

	private UnityScript.Lang.Array arrPersonenButtons;

	private UnityScript.Lang.Array unlockArray;

	private float timerUpdate_Achtung_Buttons;

	private int button_KeinMieter_ID;

	private float timerWetterIcon;

	public bool[] bufferAuftragHide;

	private float Update_AuftragsSlotsTimer;

	private GameObject ghostTooltip;

	private objectScript selectedTooltipScript_;

	private int tooltipBuildInfos;

	/// <summary>
	/// Sets defaults before Start runs: build type 1, flying money at the origin, a star timer of
	/// 9, an empty unlock list and -1 for tooltipBuildInfos.
	/// </summary>
	public menuScript()
	{
		buildTyp = 1;
		flyingMoneyPos = new Vector2((float)0, (float)0);
		toggleSpeed = new Toggle[4];
		animateStarsTimer = 9f;
		unlockArray = new UnityScript.Lang.Array();
		tooltipBuildInfos = -1;
	}

	/// <summary>
	/// Caches this GameObject's components, looks up scene objects by name and puts the UI into its
	/// starting state. The objects EventSystem, UI_MAINMENU, MouseCursor and Camera must exist,
	/// because each lookup result is dereferenced directly.
	/// </summary>
	public virtual void Start()
	{
		EventSystem = (UnityEngine.EventSystems.EventSystem)UnityEngine.GameObject.Find("EventSystem").GetComponent(typeof(UnityEngine.EventSystems.EventSystem));
		mS_ = (mainScript)GetComponent(typeof(mainScript));
		tS_ = (textScript)GetComponent(typeof(textScript));
		mmS_ = (mainMenuScript)UnityEngine.GameObject.Find("UI_MAINMENU").GetComponent(typeof(mainMenuScript));
		mouseCursor_ = UnityEngine.GameObject.Find("MouseCursor");
		camera_ = UnityEngine.GameObject.Find("Camera");
		cameraScript_ = (cameraScript)camera_.GetComponent(typeof(cameraScript));
		fpsS_ = (fpsScript)GetComponent(typeof(fpsScript));
		mapScript_ = (mapScript)GetComponent(typeof(mapScript));
		settings_ = (settingsScript)GetComponent(typeof(settingsScript));
		tmS_ = (tooltipMainScript)GetComponent(typeof(tooltipMainScript));
		init_ = (initScript)GetComponent(typeof(initScript));
		auftragsS_ = (auftragsScript)GetComponent(typeof(auftragsScript));
		cameraReal_ = camera_.GetComponent<Camera>();
		mouseCursorRenderer = (Renderer)mouseCursor_.GetComponent(typeof(Renderer));
		// CameraSelect is optional; without it both select-camera fields stay null.
		if ((bool)UnityEngine.GameObject.Find("CameraSelect"))
		{
			cameraRenderSettings_ = (CameraRenderSettings)UnityEngine.GameObject.Find("CameraSelect").GetComponent(typeof(CameraRenderSettings));
			cameraSelect_ = (Camera)UnityEngine.GameObject.Find("CameraSelect").GetComponent(typeof(Camera));
		}
		// Inspector-assigned values win; each lookup runs only for a field that is still empty.
		if (!(bool)buildGrid_)
		{
			buildGrid_ = mS_.buildGridObject;
		}
		if (!(bool)canvasIngame)
		{
			canvasIngame = UnityEngine.GameObject.Find("CanvasIngame");
		}
		if (!(bool)inactiveUI)
		{
			inactiveUI = UnityEngine.GameObject.Find("InactiveGUI");
		}
		// Audio sources are gathered before EnableBuildMenu runs, and modus is reset to 0 so the
		// first pass starts with Pick.
		GetAudioSources();
		DisableGuiCharacters();
		modus = 0;
		// noSound brackets just this call and is cleared right after, so later menu changes run
		// with it false.
		noSound = true;
		EnableBuildMenu(1);
		noSound = false;
	}

	/// <summary>
	/// One GUI pass that does nothing while mS_.activateGUI is false, so no panels, mode handling
	/// or toggle reads happen then.
	/// </summary>
	public virtual void UpdateMe()
	{
		if (!mS_.activateGUI)
		{
			return;
		}
		RoomInfo_UpdateFillBalken();
		ShowStatsView();
		ShowUnlock();
		UpdateGUI_Daten();
		Update_Panel_Person();
		Update_Panel_RoomMiete();
		Update_Panel_RoomEigener();
		Update_Panel_RoomEigentumswohnung();
		Update_Panel_Lift();
		Update_Panel_Treppe();
		Update_Panel_Minimap();
		Update_Achtung_Buttons();
		Update_Debug();
		Update_StarsTooltip();
		Update_XpMessage();
		Update_SkillMenu();
		Update_PauseDurchMenu();
		Update_WetterIcons();
		Update_AuftragsSlots();
		Tooltip_BuildInfos();
		// A new AnimateStars coroutine is started on each pass.
		StartCoroutine(AnimateStars());
		// GetMouseTilePosition runs before UpdateModus, and Clear runs after it, so the preview is
		// removed in the same pass in which modus leaves 1.
		GetMouseTilePosition();
		UpdateModus();
		GetSpeedNum();
		Clear();
		// These flags are copied from the toggles in guiObjects 0 to 2 at the end of the pass, so
		// anything earlier in the same pass still sees the previous pass's values.
		transportObjectsTransparent = ((Toggle)guiObjects[0].GetComponent(typeof(Toggle))).isOn;
		enableBuildGrid = ((Toggle)guiObjects[1].GetComponent(typeof(Toggle))).isOn;
		orthograpicView = ((Toggle)guiObjects[2].GetComponent(typeof(Toggle))).isOn;
	}

	/// <summary>
	/// Writes current game data into the HUD. It returns at once if mS_ is missing; otherwise it
	/// sets the speed first, then updates clock, money, utilities, happiness, prestige, level,
	/// stars and counters in that order.
	/// </summary>
	public virtual void UpdateGUI_Daten()
	{
		if (!(bool)mS_)
		{
			return;
		}
		SetSpeed();
		if (!(bool)uhrzeitText)
		{
			uhrzeitText = (Text)guiObjects[3].GetComponent(typeof(Text));
		}
		uhrzeitText.text = mS_.GetTimeIn24();
		if (!(bool)wochentagText)
		{
			wochentagText = (Text)guiObjects[168].GetComponent(typeof(Text));
		}
		wochentagText.text = mS_.GetWochentag(true);
		if (!(bool)uhrzeitTooltip)
		{
			uhrzeitTooltip = (tooltipScript)guiObjects[169].GetComponent(typeof(tooltipScript));
		}
		// The tooltip reuses the time string that was just written to uhrzeitText.
		uhrzeitTooltip.c = tS_.text[91] + " " + mS_.day.ToString() + "\n\n" + tS_.text[256] + "\n" + uhrzeitText.text + "\n\n" + mS_.GetWochentag(false);
		// Each minute turns the hand 6 degrees clockwise (negative z), so 15 minutes gives -90.
		// The hour hand turns 30 degrees per hour, one full turn per 12 hours, so 3 gives -90 as
		// well.
		float minuteAngle = 0 - 6 * mS_.GetTimeMinuteFloat();
		Vector3 minuteRotation = guiObjects[4].transform.eulerAngles;
		minuteRotation.z = minuteAngle;
		guiObjects[4].transform.eulerAngles = minuteRotation;
		float hourAngle = 0 - 30 * mS_.GetTimeStundeFloat();
		Vector3 hourRotation = guiObjects[5].transform.eulerAngles;
		hourRotation.z = hourAngle;
		guiObjects[5].transform.eulerAngles = hourRotation;
		if (!(bool)moneyText)
		{
			moneyText = (Text)guiObjects[14].GetComponent(typeof(Text));
		}
		moneyText.text = "$" + mS_.GetMoney(mS_.money);
		// A negative balance turns the text red; zero and above stay black.
		if (mS_.money < 0L)
		{
			moneyText.color = Color.red;
		}
		else
		{
			moneyText.color = Color.black;
		}
		if (!(bool)moneyTooltip)
		{
			moneyTooltip = (tooltipScript)guiObjects[14].GetComponent(typeof(tooltipScript));
		}
		// The tooltip shows the raw money value, while the label uses GetMoney formatting.
		moneyTooltip.c = tS_.text[1] + "\n\n [ $" + mS_.money.ToString() + " ]";
		((Text)guiObjects[346].GetComponent(typeof(Text))).text = (mS_.strom - mS_.verbrauchStrom).ToString();
		((Text)guiObjects[347].GetComponent(typeof(Text))).text = (mS_.wasser - mS_.verbrauchWasser).ToString();
		((Text)guiObjects[348].GetComponent(typeof(Text))).text = (mS_.multimedia - mS_.verbrauchMultimedia).ToString();
		// Each utility shows supply minus use and turns red below zero: a supply of 10 with a use
		// of 12 shows -2 in red.
		if (mS_.strom - mS_.verbrauchStrom < 0)
		{
			((Text)guiObjects[346].GetComponent(typeof(Text))).color = Color.red;
		}
		else
		{
			((Text)guiObjects[346].GetComponent(typeof(Text))).color = Color.black;
		}
		if (mS_.wasser - mS_.verbrauchWasser < 0)
		{
			((Text)guiObjects[347].GetComponent(typeof(Text))).color = Color.red;
		}
		else
		{
			((Text)guiObjects[347].GetComponent(typeof(Text))).color = Color.black;
		}
		if (mS_.multimedia - mS_.verbrauchMultimedia < 0)
		{
			((Text)guiObjects[348].GetComponent(typeof(Text))).color = Color.red;
		}
		else
		{
			((Text)guiObjects[348].GetComponent(typeof(Text))).color = Color.black;
		}
		((Text)guiObjects[84].GetComponent(typeof(Text))).text = Mathf.RoundToInt(mS_.GetTransportHappynessPercent()).ToString() + "%";
		((Text)guiObjects[198].GetComponent(typeof(Text))).text = prestigeGesamt.ToString();
		// Below maxLevel the bar eases toward GetXpPercent. Lerp with t 0.8 keeps 80% of the old
		// value, so from 0 toward 50 it shows 10, then 18, and the factor 0.01 maps 100 to a full
		// bar. At maxLevel the bar is full and text 387 replaces the level label.
		if (mS_.level < mS_.maxLevel)
		{
			((Text)guiObjects[85].GetComponent(typeof(Text))).text = tS_.text[180] + " " + mS_.level.ToString();
			xpShow = Mathf.Lerp(mS_.GetXpPercent(), xpShow, 0.8f);
			((Image)guiObjects[86].GetComponent(typeof(Image))).fillAmount = xpShow * 0.01f;
		}
		else
		{
			((Text)guiObjects[85].GetComponent(typeof(Text))).text = tS_.text[387];
			((Image)guiObjects[86].GetComponent(typeof(Image))).fillAmount = 1f;
		}
		// The tooltip shows xp against NeedXP until maxLevel is reached.
		if (mS_.level < mS_.maxLevel)
		{
			((tooltipScript)guiObjects[85].GetComponent(typeof(tooltipScript))).c = tS_.text[173] + "\n\n" + tS_.text[181] + " " + mS_.xp.ToString() + " / " + mS_.NeedXP().ToString();
		}
		else
		{
			((tooltipScript)guiObjects[85].GetComponent(typeof(tooltipScript))).c = tS_.text[387];
		}
		// Slot 87 is visible only while skillpoints is above zero.
		if (mS_.skillpoints > 0)
		{
			guiObjects[87].SetActive(true);
		}
		else
		{
			guiObjects[87].SetActive(false);
		}
		if (!(bool)populationText)
		{
			populationText = (Text)guiObjects[15].GetComponent(typeof(Text));
		}
		// The character count is formatted with the same GetMoney helper as money.
		populationText.text = mS_.GetMoney((long)mapScript_.arrayChars.Length);
		if (!(bool)coinsText)
		{
			coinsText = (Text)guiObjects[19].GetComponent(typeof(Text));
		}
		coinsText.text = mS_.GetMoney(mS_.coins);
		((Text)guiObjects[42].GetComponent(typeof(Text))).text = mS_.towerName;
		// Stars light up cumulatively: with stars at 3, slots 51 to 53 take colors[6] and 54 and
		// 55 stay black.
		if (mS_.stars >= 1)
		{
			((Image)guiObjects[51].GetComponent(typeof(Image))).color = colors[6];
		}
		else
		{
			((Image)guiObjects[51].GetComponent(typeof(Image))).color = Color.black;
		}
		if (mS_.stars >= 2)
		{
			((Image)guiObjects[52].GetComponent(typeof(Image))).color = colors[6];
		}
		else
		{
			((Image)guiObjects[52].GetComponent(typeof(Image))).color = Color.black;
		}
		if (mS_.stars >= 3)
		{
			((Image)guiObjects[53].GetComponent(typeof(Image))).color = colors[6];
		}
		else
		{
			((Image)guiObjects[53].GetComponent(typeof(Image))).color = Color.black;
		}
		if (mS_.stars >= 4)
		{
			((Image)guiObjects[54].GetComponent(typeof(Image))).color = colors[6];
		}
		else
		{
			((Image)guiObjects[54].GetComponent(typeof(Image))).color = Color.black;
		}
		if (mS_.stars >= 5)
		{
			((Image)guiObjects[55].GetComponent(typeof(Image))).color = colors[6];
		}
		else
		{
			((Image)guiObjects[55].GetComponent(typeof(Image))).color = Color.black;
		}
		// Toggle 145 shows or hides slot 144.
		if (((Toggle)guiObjects[145].GetComponent(typeof(Toggle))).isOn)
		{
			guiObjects[144].SetActive(true);
		}
		else
		{
			guiObjects[144].SetActive(false);
		}
		if (settings_.showFPS)
		{
			// activeSelf is checked first, so SetActive is called only when the state actually
			// changes.
			if (!guiObjects[221].activeSelf)
			{
				guiObjects[221].SetActive(true);
			}
			((Text)guiObjects[221].GetComponent(typeof(Text))).text = fpsS_.fpsString;
		}
		else if (guiObjects[221].activeSelf)
		{
			guiObjects[221].SetActive(false);
		}
		// Counters are refreshed only while their build menu, entry 10 or 6, is open.
		if (buildMenus[10].activeSelf)
		{
			((Text)guiObjects[260].GetComponent(typeof(Text))).text = mapScript_.maxObjects[64].ToString();
			((Text)guiObjects[261].GetComponent(typeof(Text))).text = mapScript_.maxObjects[65].ToString();
			((Text)guiObjects[262].GetComponent(typeof(Text))).text = mapScript_.maxObjects[66].ToString();
		}
		if (buildMenus[6].activeSelf)
		{
			((Text)guiObjects[336].GetComponent(typeof(Text))).text = mapScript_.maxObjects[60].ToString();
			((Text)guiObjects[337].GetComponent(typeof(Text))).text = mapScript_.maxObjects[57].ToString();
			((Text)guiObjects[338].GetComponent(typeof(Text))).text = mapScript_.maxObjects[31].ToString();
			((Text)guiObjects[339].GetComponent(typeof(Text))).text = mapScript_.maxObjects[33].ToString();
			((Text)guiObjects[340].GetComponent(typeof(Text))).text = mapScript_.maxObjects[19].ToString();
			((Text)guiObjects[341].GetComponent(typeof(Text))).text = mapScript_.maxObjects[12].ToString();
			((Text)guiObjects[342].GetComponent(typeof(Text))).text = mapScript_.maxObjects[58].ToString();
			((Text)guiObjects[343].GetComponent(typeof(Text))).text = mapScript_.maxObjects[28].ToString();
			((Text)guiObjects[344].GetComponent(typeof(Text))).text = mapScript_.maxObjects[15].ToString();
		}
	}

	/// <summary>
	/// Applies the current modus to the build grid, the cursor and the mouse action.
	/// </summary>
	public virtual void UpdateModus()
	{
		// The grid is switched before the pointer check, so it follows modus even while the mouse
		// is over UI.
		switch (modus)
		{
		case 0:
			EnableBuildGrid(false);
			break;
		case 1:
			EnableBuildGrid(true);
			break;
		case 2:
			EnableBuildGrid(false);
			break;
		}
		// Over UI the cursor gets true and the method returns, so no Pick, Build or Demolish
		// happens through a UI element.
		if (EventSystem.IsPointerOverGameObject())
		{
			SetMouseCursor(true);
			return;
		}
		// Away from UI, only mode 1 passes false.
		switch (modus)
		{
		case 0:
			SetMouseCursor(true);
			break;
		case 1:
			SetMouseCursor(false);
			break;
		case 2:
			SetMouseCursor(true);
			break;
		}
		switch (modus)
		{
		case 0:
			Pick(false);
			break;
		case 1:
			// Mode 1 starts a new Build coroutine on every pass.
			StartCoroutine(Build());
			break;
		case 2:
			Demolish();
			break;
		}
	}

	/// <summary>
	/// Removes the preview object whenever modus is anything other than 1, and does nothing if no
	/// preview exists.
	/// </summary>
	public virtual void Clear()
	{
		if (modus != 1 && (bool)vorschauObject_)
		{
			UnityEngine.Object.Destroy(vorschauObject_);
		}
	}
}
