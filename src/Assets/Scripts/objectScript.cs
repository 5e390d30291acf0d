/*
 * Drives one grid object through construction, finished graphics, occupancy, income and costs,
 * wear and renovation, neighbour effects and demolition. UpdateMe and FixedUpdateMe are not Unity
 * messages and take an elapsed time from their caller. UpdateStandard counts constructTimer down
 * and, once it drops below 0, swaps the construction object for a tile from SetGFX and raises
 * mapScript_.updateAllRoomGFX so that UpdateGFX redraws edges against the neighbours. State is
 * shared through mapScript_ grids: SetMapArrays and DestroyMe own the object's cells, the Add*
 * methods write effect and coverage grids, and CalcUnzufriedenheit reads them back into complaint
 * flags that steer FindNewMieter and MieterAusziehen. Transport objects use separate transport
 * arrays.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

/// <summary>
/// Behaviour is picked at run time by the is* flags, not by subclasses. IsTransport (isTreppe or
/// isLift), isSand, isBruecke, isLobby, isFloor, isSkyLobby and isRoom each send the object down
/// different branches of most methods below. A prefab's flag set must therefore match the graphics
/// and arrays it provides.
/// </summary>
[System.Serializable]
public class objectScript : MonoBehaviour
{
	/// <summary>
	/// Resolved by FindScript from the GameObject named "Main". UpdateMe returns at once while it
	/// is unset, and nearly every grid read and write in this class goes through it.
	/// </summary>
	[HideInInspector]
	public mapScript mapScript_;

	[HideInInspector]
	public GameObject main_;

	[HideInInspector]
	public menuScript menuScript_;

	[HideInInspector]
	public initScript init_;

	[HideInInspector]
	public mainScript mS_;

	[HideInInspector]
	public auftragsScript auftragsS_;

	/// <summary>
	/// doorScript found on a child named "DOOR"; UpdateAnimatedDoor ticks it only while the object
	/// is visible.
	/// </summary>
	private doorScript animatedDoorS_;

	/// <summary>
	/// When true, FindNewMieter and MieterAusziehen return without doing anything, and SetGFX
	/// treats a room as having no occupant even if mieterID is set.
	/// </summary>
	public bool keinMieter = true;

	/// <summary>
	/// Sand objects skip the door, light, color quad and icon lookups in FindScript and get no
	/// construction or demolition particles. Start finishes their construction at once, and SetGFX
	/// takes their tile from externTiles by row.
	/// </summary>
	public bool isSand = false;

	public bool isLobby = false;

	public bool isSkyLobby = false;

	public bool isFloor = false;

	public bool isBruecke = false;

	public bool isRoom = false;

	public bool isTreppe = false;

	public bool isLift = false;

	public bool isOffice = false;

	public bool isWohnung = false;

	public bool isEigentumswohnung = false;

	public bool isHotel = false;

	public bool isParking = false;

	public bool isCinema = false;

	public bool isCasino = false;

	public bool isPool = false;

	public bool isZoo = false;

	public bool isWaschsalon = false;

	public bool isRecycling = false;

	public bool isRestaurant = false;

	public bool isSeeworld = false;

	public bool isMedicalCenter = false;

	public bool isKunstausstellung = false;

	public bool isFitnessstudio = false;

	public bool isBuecherei = false;

	public bool isKlo = false;

	public bool isShop = false;

	public bool isLagerraum = false;

	public bool isServer = false;

	public bool isSecurity = false;

	public bool isFeuerwehr = false;

	public bool isBank = false;

	public bool isUBahn = false;

	public bool isKonferenzraum = false;

	public bool isInstandhaltung = false;

	public bool isBunker = false;

	public bool isSpielhalle = false;

	public bool isHotelreinigung = false;

	public bool isBrandschutz = false;

	public bool isLaermschutz = false;

	public bool isMiscQuality = false;

	public bool isMiscClean = false;

	public bool isMiscSecurity = false;

	public bool isAbgebrannt = false;

	public bool isStrom = false;

	public bool isWasser = false;

	public bool isMultimedia = false;

	public bool isSternenwarte = false;

	public bool isBotanGarten = false;

	public bool isDisco = false;

	public bool isTheater = false;

	public bool isKirche = false;

	public bool isHubschrauber = false;

	public bool isBaloon = false;

	public bool isMuseum = false;

	public bool isBallraum = false;

	public bool isReinigung = false;

	public bool isPost = false;

	public bool isAutovermietung = false;

	public bool isDachterasse = false;

	public bool randomHomeSlot = false;

	public bool isRandomTarget = false;

	public bool canBuildInSand = false;

	public bool canBuildOverSand = true;

	/// <summary>
	/// Raised by MieterAusziehen when an occupant gives notice. FindNewMieter refuses a new
	/// occupant while it is set, and nothing in this class clears it.
	/// </summary>
	public bool keinenNeuenMieterErlauben = false;

	/// <summary>
	/// Set when a hotel occupant leaves with anlass 1. While it is true, FindNewMieter stops and
	/// SetGFX shows tiles[2]; HotelReinigung or Renoviere clears it.
	/// </summary>
	public bool hotelSchmutzig = false;

	/// <summary>
	/// Used as the index into mapScript_.maxObjects in Demolish, compared with the menuScript type
	/// constants, and passed to mS_.RoomName in CreateAbgebrannt.
	/// </summary>
	public int typ = -1;

	public int ID = -1;

	public string myName = string.Empty;

	/// <summary>
	/// Range 0 to 100. UpdateZustand lowers it by a random 0 to 0.5 per call and clamps it at 0. At
	/// 0, UpdateRenovierung starts a renovation, and Renoviere sets it back to 100. At an average
	/// of 0.25 per call, a full room reaches 0 after about 400 calls.
	/// </summary>
	public float zustand = 100f;

	/// <summary>
	/// Width in grid columns; myHeight is the height in floors. Each floor is two world units tall,
	/// which is why child offsets use (myHeight - 1) * 2 and particles use j * 2.
	/// </summary>
	public int mySize = 1;

	public int myHeight = 1;

	public int preis = 1000;

	public int prestige = 1;

	/// <summary>
	/// Hour window for a new occupant. FindNewMieter compares mS_.GetTimeStundeInt() against both
	/// ends, inclusive.
	/// </summary>
	public float einziehenMin = 6;

	public float einziehenMax = 20;

	/// <summary>
	/// Overwritten by SetRandomOeffnungszeiten with a random eight-hour span for isOffice and
	/// isShop rooms.
	/// </summary>
	public float betretenMin = 21;

	public float betretenMax = 23;

	public float useMin = 360;

	public float useMax = 540;

	public bool workUnendlich = false;

	public int stromVerbrauch = 1;

	public int wasserVerbrauch = 1;

	public int multimediaVerbrauch = 1;

	/// <summary>
	/// These three flags are set outside this class. Each one picks a warning icon in FixedUpdateMe
	/// (5, 6 or 7, checked in that order), blocks FindNewMieter, forces a move-out on the next
	/// MieterAusziehen with anlass 0, and suspends GetUnterhaltskosten.
	/// </summary>
	public bool keinStrom = false;

	public bool keinWasser = false;

	public bool keinMultimedia = false;

	/// <summary>
	/// Set by MieterAusziehen to one of a fixed set of values for why the occupant left. The checks
	/// run in sequence and each later match overwrites the value, so the last true condition
	/// decides it.
	/// </summary>
	public int auszugsgrundTextzeile = -1;

	/// <summary>
	/// For laerm, schmutz, sicherheit and qualitaet, a positive value spreads outward from this
	/// object through AddLaerm, AddSchmutz, AddSicherheit and AddQuality. A zero or negative value
	/// takes the area branches instead. Those branches are used by isRecycling, isMiscClean,
	/// isSecurity and isMiscSecurity and by the non-positive quality branch; they add the value
	/// over a wide area and clamp cells at 0.
	/// </summary>
	public float laerm = 0;

	public float sicherheit = 0;

	public float qualitaet = 0;

	public float schmutz = 0;

	public bool onClick = true;

	public bool cameraRumble = true;

	/// <summary>
	/// InitAfterBuy sets this to mySize * myHeight * 8 for non-sand objects, so a 3-wide, 1-high
	/// room takes 24 time units, or 12 with GetConstructBoost. SetBuildAnimTime uses it to map
	/// build progress onto the construction clip.
	/// </summary>
	public float timeToConstruct = 1f;

	/// <summary>
	/// InitAfterBuy scales miete, zahlung and verkauf once and copies them into the standard*
	/// fields. GetMietPreis, GetZahlungsHoehe and GetVerkaufsPreis compare the current value
	/// against that copy.
	/// </summary>
	public int miete = 0;

	public int zahlung = 0;

	public int verkauf = 0;

	public int unterhaltskosten = 0;

	/// <summary>
	/// Counts rent collections for the current occupant in MieterAusziehen; RemoveMieter resets it
	/// to 0.
	/// </summary>
	public int tageMieter = 0;

	public bool open = false;

	//renovierung

	public bool isOnRenovierung = false;

	public GameObject myRenovierung_Object;

	public GameObject myConstruct_Object;

	//stats

	public int kunden = 0;

	public int kundenGestern = 0;

	public int umsatz = 0;

	public int umsatzGestern = 0;

	public bool instandhaltungUnterwegs = false;

	public bool hotelfrauUnterwegs = false;

	public int aktiveBauarbeiter;

	/// <summary>
	/// charScript entries working on this object. While constructTimer is not negative,
	/// UpdateBauarbeiter removes destroyed entries and entries now aimed at another object.
	/// </summary>
	public UnityScript.Lang.Array numBauarbeiter = new UnityScript.Lang.Array();

	public int maxBauarbeiter = 3;

	public int personenHeute = 0;

	public int personenGestern = 0;

	public int standardMiete = 0;

	public int standardPreis = 0;

	public int standardVerkaufspreis = 0;

	/// <summary>
	/// Number of true beschwerde_* flags after the last CalcUnzufriedenheit.
	/// GetUnzufriedenheitStatus reads it, and FindNewMieter uses it as the bound of a random roll.
	/// </summary>
	public int amountBeschwerden = 0;

	public bool beschwerde_laerm = false;

	public bool beschwerde_schmutz = false;

	public bool beschwerde_sicherheit = false;

	public bool beschwerde_wohnqualitaet = false;

	public bool beschwerde_wenigGaeste = false;

	public bool beschwerde_zuVielPersonenaufkommen = false;

	public bool beschwerde_mietpreis = false;

	public bool beschwerde_wc = false;

	public bool beschwerde_medical = false;

	public bool beschwerde_restaurant = false;

	public bool beschwerde_waschsalon = false;

	public bool beschwerde_lagerraum = false;

	public bool beschwerde_serverraum = false;

	public bool beschwerde_konferenzraum = false;

	public bool beschwerde_bank = false;

	public bool beschwerde_bunker = false;

	/// <summary>
	/// When this is not -1 and no occupant is recorded, Start creates an occupant with this
	/// graphics index.
	/// </summary>
	public int forcedMieterGFX = -1;

	public GameObject vorschauPrefab;

	//extern

	public GameObject[] tiles;

	public GameObject[] externTiles;

	public int maxSlots;

	public int usedSlots;

	/// <summary>
	/// Index into tiles of the variant SetGFX last showed; -1 until then. UpdateGFX and
	/// UpdateRenovierung read it, and RemoveUnusedTiles does nothing while it is -1.
	/// </summary>
	public int gfxIndex = -1;

	/// <summary>
	/// ID of the occupant character, or -1 for none. FindMyMieter uses it to find the object named
	/// "CHAR_" plus this ID.
	/// </summary>
	public int mieterID = -1;

	//private

	private float timerShowNewMieter = 0;

	/// <summary>
	/// Side walls, built lazily by InstantiateWall. Entry j * 2 is the left wall of floor j and j *
	/// 2 + 1 the right one. An empty array means the prefabs are missing; null means not built yet.
	/// </summary>
	private GameObject[] wall;

	/// <summary>
	/// One roof piece per column, built the first time UpdateGFX finds open space above. dachAussen
	/// holds the left [0] and right [1] outer roof edges.
	/// </summary>
	private GameObject[] dach;

	private GameObject[] dachAussen;

	private GameObject doorLeft;

	private GameObject doorRight;

	private GameObject sandLeft;

	private GameObject sandRight;

	private GameObject sandWeg;

	private GameObject ventilator;

	/// <summary>
	/// Renderer on the "VisibleCheck" child. IsVisible reports true whenever it is missing.
	/// </summary>
	private Renderer visibleCheckRenderer;

	private roomLightScript myLightScript;

	private Renderer colorQuadRenderer;

	//public

	public GameObject colorQuad;

	/// <summary>
	/// Only element 0 of construct and renovierung is ever instantiated. An empty array disables
	/// the construction or renovation object.
	/// </summary>
	public GameObject[] construct;

	public GameObject[] renovierung;

	public GameObject distanceQuad;

	[HideInInspector]
	public Vector3 screenPos;

	public GameObject myIcon;

	public Renderer myIconRenderer;

	public GameObject myMieter;

	public charScript myMieterScript_;

	/// <summary>
	/// Roof variants, chosen by column index modulo 10 in SetDachGFX, so at least ten entries are
	/// needed. A prefab named "GFX_DACH_LEER" also marks its cell in mapScript_.mapFreeDach.
	/// </summary>
	public GameObject[] prefabDach;

	public GameObject prefabLinks;

	public GameObject prefabRechts;

	public GameObject prefabDachLinks;

	public GameObject prefabDachRechts;

	/// <summary>
	/// Shown and hidden together with the right door in UpdateGFX.
	/// </summary>
	public GameObject prefabDoor;

	/// <summary>
	/// Index into mapScript_.liftPrefabs, used by BuildNewLift.
	/// </summary>
	public int prefabLift;

	/// <summary>
	/// Construction countdown. UpdateStandard keeps working while it is 0 or more and finishes when
	/// it drops below 0. Most other checks treat a value of 0 or less as finished.
	/// </summary>
	public float constructTimer;

	public bool tooltip_noBalken = false;

	public int tooltip_liftMaxPersonen = 8;

	public float tooltip_liftSpeed = 2;

	//timer

	private float tickTimer = 0;

	/// <summary>
	/// Random delay of 0 to 2 time units between light updates in UpdateLight.
	/// </summary>
	private float updateLightTimer = 0;

	//light

	private bool constructInitDone = false;

	/// <summary>
	/// lightScript components under this object. FindAllLights refills the list one frame after
	/// each graphics change.
	/// </summary>
	public UnityScript.Lang.Array arrLights;

	//map

	private int myStaticPosX = -1;

	private int myStaticPosY = -1;

	//icon

	private int iconIndex = -1;

	private Vector3 orgIconPos;

	//lift

	[HideInInspector]
	public GameObject myLift;

	/// <summary>
	/// FindScript runs first because every later step reads its references. Sand and burnt objects
	/// call UpdateStandard with a huge time so an unfinished timer ends in one call; because that
	/// time is at least 9999, no completion particle is shown. It then zeroes the construction
	/// clip's speed and sets its time from the timer; both calls do nothing until
	/// myConstruct_Object exists.
	/// </summary>
	public virtual void Start()
	{
		bool a = true;
		FindScript();
		if (!IsTransport())
		{
			InitObject();
		}
		if (isTreppe == a)
		{
			InitTreppe();
		}
		if (isLift == a)
		{
			InitLift();
		}
		if (isSand == a || isAbgebrannt == a)
		{
			UpdateStandard(9999999f);
		}
		SetBuildAnimSpeed((float)0);
		SetBuildAnimTime();
		// A forced graphics index only applies while mieterID is -1, so an existing occupant ID is
		// kept.
		if (forcedMieterGFX != -1 && mieterID == -1)
		{
			CreateMieter(forcedMieterGFX);
		}
	}

	/// <summary>
	/// Scales the prefab prices by difficulty and starts construction. faktor is 1.15 minus 0.05
	/// per schwierigkeit step; schwierigkeit 1 gives 1.10, so miete 1000 becomes standardMiete
	/// 1100, truncated to int. Each call multiplies the current values again, so it must run only
	/// once per purchase. Sand keeps its prefab timeToConstruct, every other object gets mySize *
	/// myHeight * 8, and the result is copied into constructTimer.
	/// </summary>
	public virtual void InitAfterBuy()
	{
		FindScript();
		float faktor = 1.15f - (float)mS_.mainMenuScript_.schwierigkeit * 0.05f;
		standardMiete = (int)((float)miete * faktor);
		standardPreis = (int)((float)zahlung * faktor);
		standardVerkaufspreis = (int)((float)verkauf * faktor);
		miete = standardMiete;
		zahlung = standardPreis;
		verkauf = standardVerkaufspreis;
		StartCoroutine(BauParticle());
		if (!isSand)
		{
			timeToConstruct = mySize * myHeight * 8;
		}
		constructTimer = timeToConstruct;
	}

	/// <summary>
	/// Each reference is looked up only while it is missing, so callers can invoke this repeatedly.
	/// It needs a GameObject named "Main" carrying the manager components. Optional children are
	/// found by exact name: "DOOR", "Light", "ColorQuad", "VisibleCheck" and "Icon"; sand objects
	/// skip all of them except VisibleCheck.
	/// </summary>
	public virtual void FindScript()
	{
		bool b = true;
		if (!main_)
		{
			main_ = GameObject.Find("Main");
		}
		if (!mS_)
		{
			mS_ = (mainScript)main_.GetComponent(typeof(mainScript));
		}
		if (!mapScript_)
		{
			mapScript_ = (mapScript)main_.GetComponent(typeof(mapScript));
		}
		if (!init_)
		{
			init_ = (initScript)main_.GetComponent(typeof(initScript));
		}
		if (!menuScript_)
		{
			menuScript_ = (menuScript)main_.GetComponent(typeof(menuScript));
		}
		if (!auftragsS_)
		{
			auftragsS_ = (auftragsScript)main_.GetComponent(typeof(auftragsScript));
		}
		Transform transform = null;
		if (!isSand && !animatedDoorS_)
		{
			transform = base.transform.Find("DOOR");
			if ((bool)transform)
			{
				animatedDoorS_ = (doorScript)transform.gameObject.GetComponent(typeof(doorScript));
			}
		}
		if (!isSand && !myLightScript)
		{
			transform = base.transform.Find("Light");
			if ((bool)transform)
			{
				myLightScript = (roomLightScript)transform.gameObject.GetComponent(typeof(roomLightScript));
			}
		}
		// The color quad and the icon start hidden; SetColorQuad and SetIcon show them when
		// needed.
		if (!isSand && !colorQuad)
		{
			transform = base.transform.Find("ColorQuad");
			if ((bool)transform)
			{
				colorQuad = transform.gameObject;
				colorQuadRenderer = (Renderer)colorQuad.GetComponent(typeof(Renderer));
				colorQuad.SetActive(false);
			}
		}
		if (!visibleCheckRenderer)
		{
			transform = base.transform.Find("VisibleCheck");
			if ((bool)transform)
			{
				visibleCheckRenderer = (Renderer)transform.gameObject.GetComponent(typeof(Renderer));
			}
		}
		if (!isSand && !myIcon)
		{
			transform = base.transform.Find("Icon");
			if ((bool)transform)
			{
				myIcon = transform.gameObject;
				orgIconPos = myIcon.transform.localPosition;
				myIconRenderer = (Renderer)myIcon.GetComponent(typeof(Renderer));
				if (myIcon.activeSelf == b)
				{
					myIcon.SetActive(false);
				}
			}
		}
	}

	/// <summary>
	/// Creates the two outer roof edges at the top floor's height: the left one at local x 0,
	/// turned 180 degrees about y, and the right one at mySize - 1. Without both prefabs the array
	/// is left empty, and the length checks in UpdateGFX then show nothing. isSand and isBruecke
	/// objects leave dachAussen null.
	/// </summary>
	public virtual void InstantiateDachRand()
	{
		GameObject gameObject = null;
		if (!isSand && !isBruecke)
		{
			if ((bool)prefabDachLinks && (bool)prefabDachRechts)
			{
				dachAussen = new GameObject[2];
				gameObject = (GameObject)Object.Instantiate(prefabDachLinks, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
				dachAussen[0] = gameObject;
				gameObject.transform.parent = base.transform;
				gameObject.transform.localPosition = new Vector3((float)0, (float)((myHeight - 1) * 2), (float)0);
				gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)180, (float)0);
				gameObject = (GameObject)Object.Instantiate(prefabDachRechts, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
				dachAussen[1] = gameObject;
				gameObject.transform.parent = base.transform;
				gameObject.transform.localPosition = new Vector3((float)(mySize - 1), (float)((myHeight - 1) * 2), (float)0);
				gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)0, (float)0);
			}
			else
			{
				dachAussen = new GameObject[0];
			}
		}
	}

	/// <summary>
	/// Builds one roof piece per column through SetDachGFX. With no prefabDach entries the array
	/// stays empty, and UpdateGFX skips roofs.
	/// </summary>
	public virtual void InstantiateDach()
	{
		int num = 0;
		if (!isSand && !isBruecke)
		{
			if (UnityScript.Lang.Extensions.get_length(prefabDach) > 0)
			{
				dach = new GameObject[mySize];
				num = 0;
				while (num < mySize)
				{
					SetDachGFX(num);
					num++;
				}
			}
			else
			{
				dach = new GameObject[0];
			}
		}
	}

	/// <summary>
	/// Builds the left and right walls of the ground floor, plus the second floor when myHeight is
	/// 2. The array has myHeight * 2 slots; slots for floors above the second stay null, and
	/// EnableTileForce and DisableTileForce ignore null.
	/// </summary>
	public virtual void InstantiateWall()
	{
		GameObject gameObject = null;
		if (!isSand && !isBruecke)
		{
			if ((bool)prefabLinks && (bool)prefabRechts)
			{
				wall = new GameObject[myHeight * 2];
				gameObject = (GameObject)Object.Instantiate(prefabLinks, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
				wall[0] = gameObject;
				gameObject.transform.parent = base.transform;
				gameObject.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
				gameObject.transform.eulerAngles = new Vector3((float)0, (float)(-90), (float)0);
				gameObject = (GameObject)Object.Instantiate(prefabRechts, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
				wall[1] = gameObject;
				gameObject.transform.parent = base.transform;
				gameObject.transform.localPosition = new Vector3((float)(mySize - 1), (float)0, (float)0);
				gameObject.transform.eulerAngles = new Vector3((float)0, (float)(-90), (float)0);
				if (myHeight == 2)
				{
					gameObject = (GameObject)Object.Instantiate(prefabLinks, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
					wall[2] = gameObject;
					gameObject.transform.parent = base.transform;
					gameObject.transform.localPosition = new Vector3((float)0, (float)2, (float)0);
					gameObject.transform.eulerAngles = new Vector3((float)0, (float)(-90), (float)0);
					gameObject = (GameObject)Object.Instantiate(prefabRechts, new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
					wall[3] = gameObject;
					gameObject.transform.parent = base.transform;
					gameObject.transform.localPosition = new Vector3((float)(mySize - 1), (float)2, (float)0);
					gameObject.transform.eulerAngles = new Vector3((float)0, (float)(-90), (float)0);
				}
			}
			else
			{
				wall = new GameObject[0];
			}
		}
	}

	/// <summary>
	/// Only non-sand objects get a type color; CreateTypColor further limits it to rooms.
	/// </summary>
	public virtual void InitObject()
	{
		if (!isSand)
		{
			CreateTypColor();
		}
	}

	/// <summary>
	/// Fills each empty cell on the row above this object through mapScript_.CreateObject: type 2,
	/// or type 7 on rows that menuScript_.IsLobbyEtage reports. It is skipped while
	/// mS_.loadSavegame is set. It reads mapTyp at y + 1, so the object must not sit on the top map
	/// row.
	/// </summary>
	public virtual void InitTreppe()
	{
		bool g = true;
		if (mS_.loadSavegame == g)
		{
			return;
		}
		if (!mapScript_)
		{
			FindScript();
		}
		int x = GetX();
		int y = GetY();
		for (int i = 0; i < mySize; i = i + 1)
		{
			if (mapScript_.mapTyp[x + i, y + 1] == -1)
			{
				if (!menuScript_.IsLobbyEtage(y + 1))
				{
					mapScript_.CreateObject(2, x + i, y + 1, false);
				}
				else
				{
					mapScript_.CreateObject(7, x + i, y + 1, false);
				}
			}
		}
	}

	/// <summary>
	/// Skipped while mS_.loadSavegame is set; otherwise BuildNewLift decides whether to create a
	/// lift object.
	/// </summary>
	public virtual void InitLift()
	{
		bool a = true;
		if (mS_.loadSavegame == a)
		{
			return;
		}
		if (!mapScript_)
		{
			FindScript();
		}
		BuildNewLift();
	}

	/// <summary>
	/// Per-tick update. Non-transport objects call UpdateStandard with t fixed at 0, which can
	/// build the construction object but never moves constructTimer; transport objects switch tiles
	/// instead. Occupant lookup, renovation and worker pruning run on every call. Lights, door, the
	/// VENTILATOR child and child lights run only while visible.
	/// </summary>
	public virtual void UpdateMe(float tTime)
	{
		bool a = true;
		tickTimer = tTime;
		if (!mapScript_)
		{
			return;
		}
		if (!IsTransport())
		{
			UpdateStandard((float)0);
		}
		else
		{
			UpdateTransport();
		}
		FindMyMieter();
		UpdateRenovierung();
		UpdateBauarbeiter();
		if (IsVisible() == a)
		{
			UpdateLight(tickTimer);
			UpdateAnimatedDoor();
			UpdateVentilator();
			UpdateAllLights(tickTimer);
		}
		tickTimer = 0;
	}

	/// <summary>
	/// Hides the distance quad unless this object is selected. Then, only while visible, it
	/// refreshes the warning color and picks the icon in order: keinStrom, then keinWasser, then
	/// keinMultimedia. Otherwise it picks index 0, which SetIcon moves off-screen; that call is
	/// skipped when 0 is already set.
	/// </summary>
	public virtual void FixedUpdateMe(float tTime)
	{
		bool a = true;
		UpdateDistanceQuad();
		if (!IsVisible())
		{
			return;
		}
		tickTimer = tTime;
		UpdateWarnColor();
		if ((bool)myIcon)
		{
			if (keinStrom == a)
			{
				SetIcon(5);
			}
			else
			{
				if (keinWasser == a)
				{
					SetIcon(6);
				}
				else
				{
					if (keinMultimedia == a)
					{
						SetIcon(7);
					}
					else
					{
						if (iconIndex != 0)
						{
							SetIcon(0);
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Only runs while constructTimer is 0 or more. It removes one stale entry: a destroyed or null
	/// one, or one whose charScript now targets another object. It then restarts by recursion
	/// because RemoveAt shifts the later indices, so each removal adds one nested call.
	/// </summary>
	public virtual void UpdateBauarbeiter()
	{
		if (!(constructTimer >= (float)0))
		{
			return;
		}
		for (int i = 0; i < numBauarbeiter.length; i = i + 1)
		{
			if (!Boo.Lang.Runtime.RuntimeServices.ToBool(numBauarbeiter[i]))
			{
				numBauarbeiter.RemoveAt(i);
				UpdateBauarbeiter();
				break;
			}
			charScript charScript = (charScript)numBauarbeiter[i];
			if (charScript.targetObjectScript_ != this)
			{
				numBauarbeiter.RemoveAt(i);
				UpdateBauarbeiter();
				break;
			}
		}
	}

	/// <summary>
	/// Spins the VENTILATOR child about world y at 250 degrees per unit of tickTimer.
	/// </summary>
	public virtual void UpdateVentilator()
	{
		if (!ventilator)
		{
			return;
		}
		Vector3 eulerAngles = ventilator.transform.eulerAngles;
		eulerAngles.y += tickTimer * 250f;
		ventilator.transform.eulerAngles = eulerAngles;
	}

	public virtual void UpdateAnimatedDoor()
	{
		if (!animatedDoorS_)
		{
			return;
		}
		animatedDoorS_.UpdateMe();
	}

	/// <summary>
	/// Resolves the occupant by name (mieterID 12 gives "CHAR_12") and then caches its charScript.
	/// GameObject.Find is only called while myMieter is unset.
	/// </summary>
	public virtual void FindMyMieter()
	{
		if (mieterID != -1)
		{
			if (!myMieter)
			{
				myMieter = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("CHAR_", mieterID.ToString()));
			}
			if ((bool)myMieter && !myMieterScript_)
			{
				myMieterScript_ = (charScript)myMieter.GetComponent(typeof(charScript));
			}
		}
	}

	/// <summary>
	/// Limits room light updates to random intervals of 0 to 2 time units, counting down by t.
	/// </summary>
	public virtual void UpdateLight(float t)
	{
		if (!IsVisible())
		{
			return;
		}
		if (!myLightScript)
		{
			return;
		}
		updateLightTimer -= t;
		if (!(updateLightTimer <= (float)0))
		{
			return;
		}
		updateLightTimer = Random.Range((float)0, (float)2);
		myLightScript.UpdateMe();
	}

	/// <summary>
	/// Resets the layer to 0, undoing the layer 10 set by Select. Rooms and isMiscSecurity,
	/// isLaermschutz or isBrandschutz objects that are not reachable show material 2 and return, so
	/// the unreachable warning takes priority over the new-occupant flash. Otherwise material 5
	/// shows while timerShowNewMieter is positive, and the quad is hidden afterwards.
	/// </summary>
	public virtual void UpdateWarnColor()
	{
		bool a = true;
		if (!IsVisible())
		{
			return;
		}
		if (base.gameObject.layer != 0)
		{
			SetLayerRecursively(base.gameObject, 0);
		}
		if (isRoom == a || isMiscSecurity == a || isLaermschutz == a || isBrandschutz == a)
		{
			if (!IsErreichbar())
			{
				SetColorQuad(2);
				return;
			}
		}
		if (!(timerShowNewMieter <= (float)0))
		{
			timerShowNewMieter -= tickTimer;
			SetColorQuad(5);
		}
		else
		{
			if ((bool)colorQuad && colorQuad.activeSelf == a)
			{
				colorQuad.SetActive(false);
			}
		}
	}

	/// <summary>
	/// Shows the quad with mS_.miscMaterials[mat]; does nothing when no quad renderer was found.
	/// </summary>
	public virtual void SetColorQuad(int mat)
	{
		if (!colorQuadRenderer)
		{
			return;
		}
		if (!colorQuad.activeSelf)
		{
			colorQuad.SetActive(true);
		}
		colorQuadRenderer.material = mS_.miscMaterials[mat];
	}

	public virtual void UpdateIcons()
	{
		if (!IsVisible())
		{
			return;
		}
		if (iconIndex == 1)
		{
		}
	}

	/// <summary>
	/// Unity's overloaded bool makes a destroyed object return false. Otherwise it reads
	/// mapErreichbarkeit at the object's origin cell only.
	/// </summary>
	public virtual bool IsErreichbar()
	{
		bool result;
		if (!this)
		{
			result = false;
		}
		else
		{
			result = mapScript_.mapErreichbarkeit[GetX(), GetY()];
		}
		return result;
	}

	/// <summary>
	/// Shows tiles[1] and hides tiles[0] only when menuScript_.transportObjectsTransparent is on
	/// and the object is not on layer 10. In every other case, including while selected, tiles[0]
	/// is shown.
	/// </summary>
	public virtual void UpdateTransport()
	{
		if (!IsVisible())
		{
			return;
		}
		if ((bool)menuScript_)
		{
			if (!menuScript_.transportObjectsTransparent || base.gameObject.layer == 10)
			{
				EnableTileForce(tiles[0]);
				DisableTileForce(tiles[1]);
			}
			else
			{
				EnableTileForce(tiles[1]);
				DisableTileForce(tiles[0]);
			}
		}
	}

	/// <summary>
	/// True when the object's kind has its matching mS_.skills entry: isLobby and isFloor use 0,
	/// isOffice 1, isWohnung and isEigentumswohnung 2, isRestaurant 3, isShop 4, isHotel 5,
	/// IsAttraktion 6 and IsService 7. UpdateStandard then counts construction down at double
	/// speed.
	/// </summary>
	public virtual bool GetConstructBoost()
	{
		bool b = true;
		return (isLobby == b && mS_.skills[0] == b) || (isFloor == b && mS_.skills[0] == b) || (isOffice == b && mS_.skills[1] == b) || (isWohnung == b && mS_.skills[2] == b) || (isEigentumswohnung == b && mS_.skills[2] == b) || (isRestaurant == b && mS_.skills[3] == b) || (isShop == b && mS_.skills[4] == b) || (isHotel == b && mS_.skills[5] == b) || (IsAttraktion() == b && mS_.skills[6] == b) || IsService() == b && mS_.skills[7] == b;
	}

	/// <summary>
	/// Redraws edge pieces from the neighbouring map cells, where a type of -1 counts as empty. num
	/// is the column left of the object, num2 the column right of it, and num3 the row above its
	/// top floor, so that column pair and that row must exist in mapTyp. Transport objects are
	/// skipped.
	/// </summary>
	public virtual void UpdateGFX()
	{
		bool a = true;
		if (IsTransport() == a)
		{
			return;
		}
		int x = GetX();
		int y = GetY();
		int num = x - 1;
		int num2 = x + mySize;
		if (!isSand)
		{
			int num3 = y + 1 + (myHeight - 1);
			if (!isBruecke)
			{
				// A roof piece shows on each column whose cell above the top floor is empty; roof
				// pieces are built the first time they are needed.
				for (int i = 0; i < mySize; i = i + 1)
				{
					if (mapScript_.mapTyp[x + i, num3] == -1)
					{
						if (dach == null)
						{
							InstantiateDach();
						}
						if (UnityScript.Lang.Extensions.get_length(dach) > 0)
						{
							EnableTileForce(dach[i]);
						}
					}
					else
					{
						if (dach != null && UnityScript.Lang.Extensions.get_length(dach) > 0)
						{
							DisableTileForce(dach[i]);
						}
					}
				}
				// The left outer edge needs three empty cells: above the left neighbour, the left
				// neighbour at the top floor, and above this object's first column. The right edge
				// mirrors this with num2 and num2 - 1.
				if (mapScript_.mapTyp[num, num3] == -1 && mapScript_.mapTyp[num, y + (myHeight - 1)] == -1 && mapScript_.mapTyp[x, num3] == -1)
				{
					if (dachAussen == null)
					{
						InstantiateDachRand();
					}
					if (UnityScript.Lang.Extensions.get_length(dachAussen) > 0)
					{
						EnableTileForce(dachAussen[0]);
					}
				}
				else
				{
					if (dachAussen != null && UnityScript.Lang.Extensions.get_length(dachAussen) > 0)
					{
						DisableTileForce(dachAussen[0]);
					}
				}
				if (mapScript_.mapTyp[num2, num3] == -1 && mapScript_.mapTyp[num2, y + (myHeight - 1)] == -1 && mapScript_.mapTyp[num2 - 1, num3] == -1)
				{
					if (dachAussen == null)
					{
						InstantiateDachRand();
					}
					if (UnityScript.Lang.Extensions.get_length(dachAussen) > 0)
					{
						EnableTileForce(dachAussen[1]);
					}
				}
				else
				{
					if (dachAussen != null && UnityScript.Lang.Extensions.get_length(dachAussen) > 0)
					{
						DisableTileForce(dachAussen[1]);
					}
				}
				for (int j = 0; j < myHeight; j = j + 1)
				{
					bool flag;
					// On each floor, a lobby hides its tile when either neighbour is empty. A
					// floor or sky lobby swaps its tile for tiles[10] instead. With both
					// neighbours filled, the normal tile returns.
					if (isLobby == a)
					{
						flag = false;
						if (mapScript_.mapTyp[num, y + j] == -1)
						{
							if (gfxIndex > -1)
							{
								DisableTileForce(tiles[gfxIndex]);
							}
							flag = true;
						}
						if (mapScript_.mapTyp[num2, y + j] == -1)
						{
							if (gfxIndex > -1)
							{
								DisableTileForce(tiles[gfxIndex]);
							}
							flag = true;
						}
						if (!flag && gfxIndex > -1)
						{
							EnableTileForce(tiles[gfxIndex]);
						}
					}
					else
					{
						if (isFloor == a || isSkyLobby == a)
						{
							flag = false;
							if (mapScript_.mapTyp[num, y + j] == -1)
							{
								if (gfxIndex > -1)
								{
									DisableTileForce(tiles[gfxIndex]);
									EnableTileForce(tiles[10]);
								}
								flag = true;
							}
							if (mapScript_.mapTyp[num2, y + j] == -1)
							{
								if (gfxIndex > -1)
								{
									DisableTileForce(tiles[gfxIndex]);
									EnableTileForce(tiles[10]);
								}
								flag = true;
							}
							if (!flag && gfxIndex > -1)
							{
								EnableTileForce(tiles[gfxIndex]);
								DisableTileForce(tiles[10]);
							}
						}
					}
					// Side walls appear only where the neighbour cell on that floor is empty.
					if (mapScript_.mapTyp[num, y + j] == -1)
					{
						if (wall == null)
						{
							InstantiateWall();
						}
						EnableTileForce(wall[j * 2]);
					}
					else
					{
						if (wall != null)
						{
							DisableTileForce(wall[j * 2]);
						}
					}
					if (mapScript_.mapTyp[num2, y + j] == -1)
					{
						if (wall == null)
						{
							InstantiateWall();
						}
						EnableTileForce(wall[1 + j * 2]);
					}
					else
					{
						if (wall != null)
						{
							DisableTileForce(wall[1 + j * 2]);
						}
					}
				}
			}
			if (isBruecke == a)
			{
				// An isBruecke object shows a door wherever the neighbour is not also BRUECKE.
				// Other objects hide a door where the neighbour is LEER or SAND, and prefabDoor
				// follows the right door.
				if ((bool)doorLeft)
				{
					if (mapScript_.mapTyp[num, y] != menuScript.BRUECKE)
					{
						EnableTileForce(doorLeft);
					}
					else
					{
						DisableTileForce(doorLeft);
					}
				}
				if ((bool)doorRight)
				{
					if (mapScript_.mapTyp[num2, y] != menuScript.BRUECKE)
					{
						EnableTileForce(doorRight);
					}
					else
					{
						DisableTileForce(doorRight);
					}
				}
			}
			else
			{
				if ((bool)doorLeft)
				{
					if (mapScript_.mapTyp[num, y] == menuScript.LEER || mapScript_.mapTyp[num, y] == menuScript.SAND)
					{
						DisableTileForce(doorLeft);
					}
					else
					{
						EnableTileForce(doorLeft);
					}
				}
				if ((bool)doorRight)
				{
					if (mapScript_.mapTyp[num2, y] == menuScript.LEER || mapScript_.mapTyp[num2, y] == menuScript.SAND)
					{
						DisableTileForce(doorRight);
						if ((bool)prefabDoor && prefabDoor.activeSelf == a)
						{
							prefabDoor.SetActive(false);
						}
					}
					else
					{
						EnableTileForce(doorRight);
						if ((bool)prefabDoor && !prefabDoor.activeSelf)
						{
							prefabDoor.SetActive(true);
						}
					}
				}
			}
		}
		else
		{
			if (isSand == a)
			{
				// Sand edges show wherever the neighbour is not sand; the sand_Weg piece shows
				// only on row 9.
				if ((bool)sandLeft)
				{
					if (mapScript_.mapTyp[num, y] != menuScript.SAND)
					{
						EnableTileForce(sandLeft);
					}
					else
					{
						DisableTileForce(sandLeft);
					}
				}
				if ((bool)sandRight)
				{
					if (mapScript_.mapTyp[num2, y] != menuScript.SAND)
					{
						EnableTileForce(sandRight);
					}
					else
					{
						DisableTileForce(sandRight);
					}
				}
				if (y == 9)
				{
					EnableTileForce(sandWeg);
				}
				else
				{
					DisableTileForce(sandWeg);
				}
			}
		}
	}

	/// <summary>
	/// Advances construction by t, or by 2 * t with GetConstructBoost. With constructTimer 24 and t
	/// 0.5 per call, the timer drops below 0 on call 49, or on call 25 with the boost. The first
	/// running call builds the construction object, hides all tiles and takes its doors. The
	/// finishing call destroys that object, shows a particle unless t is 9999 or more, picks the
	/// final tile and flags all room graphics.
	/// </summary>
	public virtual void UpdateStandard(float t)
	{
		if (!(constructTimer < (float)0))
		{
			if (!GetConstructBoost())
			{
				SetBuildAnimTime();
				constructTimer -= t;
			}
			else
			{
				SetBuildAnimTime();
				constructTimer = constructTimer - t * 2f;
			}
			if (!constructInitDone)
			{
				constructInitDone = true;
				if (UnityScript.Lang.Extensions.get_length(construct) > 0)
				{
					CreateConstructObject();
				}
				DisableAllTiles();
				FindDoors(myConstruct_Object);
			}
			if (!(constructTimer >= 0))
			{
				if (UnityScript.Lang.Extensions.get_length(construct) > 0)
				{
					Object.Destroy(myConstruct_Object);
					if (!(t >= (float)9999))
					{
						CreateRoomCompleteParticle();
					}
				}
				SetGFXComplete();
				mapScript_.updateAllRoomGFX = true;
			}
		}
	}

	/// <summary>
	/// Picks the roof variant from the absolute column, reduced below 10 by subtraction. GetX 23
	/// with i 1 gives 24 and then 4, so roof patterns repeat every ten columns across the map.
	/// </summary>
	public virtual void SetDachGFX(int i)
	{
		int dachIndex = GetX() + i;
		int y = GetY();
		while (dachIndex >= 10)
		{
			dachIndex -= 10;
		}
		GameObject gameObject = (GameObject)Object.Instantiate(prefabDach[dachIndex], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
		dach[i] = gameObject;
		gameObject.transform.parent = base.transform;
		gameObject.transform.localPosition = new Vector3((float)i, (float)((myHeight - 1) * 2), (float)0);
		gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)0, (float)0);
		if (((Object)prefabDach[dachIndex]).name == "GFX_DACH_LEER")
		{
			mapScript_.mapFreeDach[GetX() + i, y] = true;
		}
	}

	/// <summary>
	/// Waits one frame, then collects every lightScript under this object into arrLights.
	/// </summary>
	public virtual IEnumerator FindAllLights()
	{
		yield return null;
		arrLights = new UnityScript.Lang.Array();
		arrLights = (UnityScript.Lang.Array)GetComponentsInChildren(typeof(lightScript));
	}

	/// <summary>
	/// Ticks each collected light with the elapsed time; does nothing until FindAllLights has run.
	/// </summary>
	public virtual void UpdateAllLights(float time_)
	{
		if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(arrLights, null))
		{
			return;
		}
		for (int i = 0; i < arrLights.length; i = i + 1)
		{
			lightScript lightScript = (lightScript)arrLights[i];
			lightScript.UpdateMe(time_);
		}
	}

	/// <summary>
	/// Shows one chosen variant instead of SetGFX's pick, instantiating it from externTiles when
	/// the slot is empty; gfxIndex is left unchanged. Non-sand objects then refresh lights, doors
	/// and the VENTILATOR child. Sand objects take their edge pieces and start RemoveUnusedTiles.
	/// </summary>
	public virtual void SetGFXSpecific(int i)
	{
		bool a = true;
		DisableAllTiles();
		if (!tiles[i])
		{
			InstantiateExternTile(i);
		}
		EnableTileForce(tiles[i]);
		if (!isSand)
		{
			StartCoroutine(FindAllLights());
			FindDoors(tiles[i]);
			FindVentilator(tiles[i]);
		}
		else
		{
			if (isSand == a)
			{
				FindSandGFX(tiles[i]);
				StartCoroutine(RemoveUnusedTiles());
			}
		}
	}

	/// <summary>
	/// Applies SetGFX and then rebinds doors, the VENTILATOR child and lights to the chosen tile.
	/// Non-sand objects also run UpdateGFX so edges match the neighbours; sand rebinds its edge
	/// pieces and drops unused tiles.
	/// </summary>
	public virtual void SetGFXComplete()
	{
		bool a = true;
		int index = SetGFX();
		if (!isSand)
		{
			StartCoroutine(FindAllLights());
			FindDoors(tiles[index]);
			FindVentilator(tiles[index]);
			UpdateGFX();
		}
		else
		{
			if (isSand == a)
			{
				FindSandGFX(tiles[index]);
				StartCoroutine(RemoveUnusedTiles());
			}
		}
	}

	/// <summary>
	/// Hides every tile, picks one, shows it, stores it in gfxIndex and returns it.
	/// </summary>
	public virtual int SetGFX()
	{
		int num = 0;
		DisableAllTiles();
		int result;
		if (IsTransport())
		{
			if ((bool)tiles[0])
			{
				EnableTileForce(tiles[0]);
			}
			gfxIndex = 0;
			result = 0;
		}
		else
		{
			// Lobbies, floors and sky lobbies repeat their pattern every ten columns. A floor
			// below row 10 in position 1, 2, 4 or 5 of that cycle uses tile 9 instead; column 14
			// gives 4 and then 9.
			if (isLobby || isFloor || isSkyLobby)
			{
				int x = GetX();
				while (x >= 10)
				{
					x = x - 10;
				}
				if (isFloor && GetY() < 10)
				{
					switch (x)
					{
						case 1:
						case 2:
						case 4:
						case 5:
							x = 9;
							break;
					    default:
							break;
					}
				}
				EnableTileForce(tiles[x]);
				gfxIndex = x;
				result = x;
			}
			else
			{
				// Sand uses fixed tiles for rows 9, 7, 6 and 4. Rows 7, 6 and 4 alternate between
				// two tiles on even and odd columns.
				if (isSand)
				{
					if (GetY() == 9)
					{
						InstantiateExternTile(0);
						gfxIndex = 0;
						result = 0;
					}
					else
					{
						if (GetY() == 7 && GetX() % 2 == 0)
						{
							InstantiateExternTile(14);
							gfxIndex = 14;
							result = 14;
						}
						else
						{
							if (GetY() == 7 && GetX() % 2 == 1)
							{
								InstantiateExternTile(15);
								gfxIndex = 15;
								result = 15;
							}
							else
							{
								if (GetY() == 6 && GetX() % 2 == 0)
								{
									InstantiateExternTile(14);
									gfxIndex = 14;
									result = 14;
								}
								else
								{
									if (GetY() == 6 && GetX() % 2 == 1)
									{
										InstantiateExternTile(15);
										gfxIndex = 15;
										result = 15;
									}
									else
									{
										if (GetY() == 4 && GetX() % 2 == 0)
										{
											InstantiateExternTile(16);
											gfxIndex = 16;
											result = 16;
										}
										else
										{
											if (GetY() == 4 && GetX() % 2 == 1)
											{
												InstantiateExternTile(17);
												gfxIndex = 17;
												result = 17;
											}
											else
											{
												// Other sand rows start from tile 1 and run a chain
												// of random rolls, where each later roll that hits
												// overwrites the earlier choice. Random.Range with
												// ints excludes the upper bound, so the ranges are
												// 1–13, 18–23, 24–25, 26–28, 29–31, 32–34, 35–37,
												// 38–40 and 41–50.
												num = 1;
												if (Random.Range(0, 100) > 80)
												{
													num = Random.Range(1, 14);
												}
												if (Random.Range(0, 100) > 95)
												{
													num = Random.Range(18, 24);
												}
												if (Random.Range(0, 100) > 98)
												{
													num = Random.Range(24, 26);
												}
												if (Random.Range(0, 400) == 1)
												{
													num = Random.Range(26, 29);
												}
												if (Random.Range(0, 400) == 1)
												{
													num = Random.Range(29, 32);
												}
												if (Random.Range(0, 300) == 1)
												{
													num = Random.Range(32, 35);
												}
												if (Random.Range(0, 300) == 1)
												{
													num = Random.Range(35, 38);
												}
												if (Random.Range(0, 300) == 1)
												{
													num = Random.Range(38, 41);
												}
												if (Random.Range(0, 100) > 95)
												{
													num = Random.Range(41, 51);
												}
												InstantiateExternTile(num);
												gfxIndex = num;
												result = num;
											}
										}
									}
								}
							}
						}
					}
				}
				else
				{
					// Objects that are not rooms get any variant at random.
					if (!isRoom)
					{
						num = Random.Range(0, UnityScript.Lang.Extensions.get_length(tiles));
						if ((bool)tiles[num])
						{
							EnableTileForce(tiles[num]);
						}
					}
					else
					{
						// Rooms without an occupant use tile 0, or tile 2 for a dirty hotel. An
						// occupied hotel uses tile 1, and other occupied rooms pick at random from
						// index 1 up, leaving tile 0 for empty rooms.
						if (mieterID == -1 || keinMieter)
						{
							if (isHotel && hotelSchmutzig && (bool)tiles[2])
							{
								EnableTileForce(tiles[2]);
								gfxIndex = 2;
								return 2;
							}
							if ((bool)tiles[0])
							{
								EnableTileForce(tiles[0]);
							}
						}
						else
						{
							if (isHotel)
							{
								if ((bool)tiles[1])
								{
									EnableTileForce(tiles[1]);
								}
								gfxIndex = 1;
								return 1;
							}
							num = Random.Range(1, UnityScript.Lang.Extensions.get_length(tiles));
							if ((bool)tiles[num])
							{
								EnableTileForce(tiles[num]);
							}
						}
					}
					gfxIndex = num;
					result = num;
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Asks mapScript_ once and caches the column in myStaticPosX.
	/// </summary>
	public virtual int GetX()
	{
		int result;
		if (myStaticPosX != -1)
		{
			result = myStaticPosX;
		}
		else
		{
			myStaticPosX = mapScript_.GetX(base.gameObject);
			result = mapScript_.GetX(base.gameObject);
		}
		return result;
	}

	public virtual int GetY()
	{
		int result;
		if (myStaticPosY != -1)
		{
			result = myStaticPosY;
		}
		else
		{
			myStaticPosY = mapScript_.GetY(base.gameObject);
			result = mapScript_.GetY(base.gameObject);
		}
		return result;
	}

	/// <summary>
	/// Instantiates externTiles[i] into slot i as a child at the local origin.
	/// </summary>
	public virtual void InstantiateExternTile(int i)
	{
		tiles[i] = (GameObject)Object.Instantiate(externTiles[i]);
		tiles[i].transform.parent = base.gameObject.transform;
		tiles[i].transform.localPosition = new Vector3((float)0, (float)0, (float)0);
	}

	/// <summary>
	/// Activates g only when it is inactive. A null or destroyed object is ignored, so callers can
	/// pass slots that were never built.
	/// </summary>
	public virtual void EnableTileForce(GameObject g)
	{
		if (!g)
		{
			return;
		}
		if (!g.activeSelf)
		{
			g.SetActive(true);
		}
	}

	/// <summary>
	/// Deactivates g only when it is active; null or destroyed objects are ignored.
	/// </summary>
	public virtual void DisableTileForce(GameObject g)
	{
		bool a = true;
		if (!g)
		{
			return;
		}
		if (g.activeSelf == a)
		{
			g.SetActive(false);
		}
	}

	public virtual void DisableAllTiles()
	{
		for (int i = 0; i < UnityScript.Lang.Extensions.get_length(tiles); i = i + 1)
		{
			DisableTileForce(tiles[i]);
		}
	}

	/// <summary>
	/// Waits one frame, then destroys this object and releases its grid cells. Unity destroys
	/// objects at the end of the frame, so GetX and the map checks still work right after the call.
	/// Transport objects clear their transport type, ID and object cells; other objects only clear
	/// mapObjectScript.
	/// </summary>
	public virtual IEnumerator DestroyMe()
	{
		bool a = true;
		yield return null;
		if ((bool)base.gameObject)
		{
			Object.Destroy(base.gameObject);
			int i = 0;
			int j = 0;
			if (IsTransport() == a)
			{
				for (i = 0; i < mySize; i = i + 1)
				{
					for (j = 0; j < myHeight; j = j + 1)
					{
						if (mapScript_.mapObjectTransport[GetX() + i, GetY() + j] == base.gameObject)	// nur Zellen, die noch zu diesem Objekt gehoeren
						{
							mapScript_.mapTypTransport[GetX() + i, GetY() + j] = -1;
							mapScript_.mapIDTransport[GetX() + i, GetY() + j] = -1;
							mapScript_.mapObjectTransport[GetX() + i, GetY() + j] = null;
						}
					}
				}
				yield break;
			}
			for (i = 0; i < mySize; i = i + 1)
			{
				for (j = 0; j < myHeight; j = j + 1)
				{
					if (mapScript_.mapObjectScript[GetX() + i, GetY() + j] == this)	// ein neues Objekt an seiner Stelle behaelt seine Zellen
					{
						mapScript_.mapObjectScript[GetX() + i, GetY() + j] = null;
					}
				}
			}
		}
	}

	/// <summary>
	/// Binds the door_left and door_right children of go. If go has no door_left, it returns before
	/// looking for door_right, and references from earlier calls are kept.
	/// </summary>
	public virtual void FindDoors(GameObject go)
	{
		if (!go)
		{
			return;
		}
		Transform transform = go.transform.Find("door_left");
		if ((bool)transform)
		{
			doorLeft = transform.gameObject;
		}
		else
		{
			return;
		}
		transform = go.transform.Find("door_right");
		if ((bool)transform)
		{
			doorRight = transform.gameObject;
		}
	}

	/// <summary>
	/// Binds the VENTILATOR child of go when present; otherwise the previous reference is kept.
	/// </summary>
	public virtual void FindVentilator(GameObject go)
	{
		if (!go)
		{
			return;
		}
		Transform transform = go.transform.Find("VENTILATOR");
		if ((bool)transform)
		{
			ventilator = transform.gameObject;
		}
	}

	/// <summary>
	/// Binds the sand_L, sand_R and sand_Weg pieces of go. Without sand_L it stops early and keeps
	/// the earlier references.
	/// </summary>
	public virtual void FindSandGFX(GameObject go)
	{
		if (!go)
		{
			return;
		}
		Transform transform = go.transform.Find("sand_L");
		if ((bool)transform)
		{
			sandLeft = transform.gameObject;
		}
		else
		{
			return;
		}
		transform = go.transform.Find("sand_R");
		if ((bool)transform)
		{
			sandRight = transform.gameObject;
		}
		transform = go.transform.Find("sand_Weg");
		if ((bool)transform)
		{
			sandWeg = transform.gameObject;
		}
	}

	public virtual bool IsTransport()
	{
		bool b = true;
		return isTreppe == b || isLift == b;
	}

	/// <summary>
	/// Places a burnt object with a matching footprint over this one. Height 1 with widths 1 to 9,
	/// and height 2 with width 6, each map to one fixed object type; any other footprint creates
	/// nothing. newObjectID is reset to -1 first, so a changed value shows that CreateObject made
	/// an object. That object is then found as "O_" plus the ID and named from this object's typ.
	/// </summary>
	public virtual void CreateAbgebrannt()
	{
		if (!mS_.tS_)
		{
			return;
		}
		mapScript_.newObjectID = -1;
		if (myHeight == 1)
		{
			int num = mySize;
			if (num == 1)
			{
				mapScript_.CreateObject(48, GetX(), GetY(), false);
			}
			else
			{
				if (num == 2)
				{
					mapScript_.CreateObject(39, GetX(), GetY(), false);
				}
				else
				{
					if (num == 3)
					{
						mapScript_.CreateObject(37, GetX(), GetY(), false);
					}
					else
					{
						if (num == 4)
						{
							mapScript_.CreateObject(40, GetX(), GetY(), false);
						}
						else
						{
							if (num == 5)
							{
								mapScript_.CreateObject(43, GetX(), GetY(), false);
							}
							else
							{
								if (num == 6)
								{
									mapScript_.CreateObject(41, GetX(), GetY(), false);
								}
								else
								{
									if (num == 7)
									{
										mapScript_.CreateObject(44, GetX(), GetY(), false);
									}
									else
									{
										if (num == 8)
										{
											mapScript_.CreateObject(42, GetX(), GetY(), false);
										}
										else
										{
											if (num == 9)
											{
												mapScript_.CreateObject(38, GetX(), GetY(), false);
											}
										}
									}
								}
							}
						}
					}
				}
			}
		}
		if (myHeight == 2)
		{
			int num2 = mySize;
			if (num2 == 6)
			{
				mapScript_.CreateObject(45, GetX(), GetY(), false);
			}
		}
		if (mapScript_.newObjectID != -1)
		{
			GameObject gameObject = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("O_", mapScript_.newObjectID.ToString()));
			if ((bool)gameObject)
			{
				((objectScript)gameObject.GetComponent(typeof(objectScript))).myName = mS_.RoomName(typ, true);
			}
		}
	}

	/// <summary>
	/// Clears the object's cells first, then cascades to neighbours, refills the cells, plays
	/// effects and destroys itself.
	/// </summary>
	public virtual void Demolish()
	{
		bool l = true;
		if (!mapScript_)
		{
			FindScript();
		}
		SetMapArrays(-1, -1, (GameObject)null);
		// Adjacent BRUECKE objects are demolished too. SetMapArrays has already set this object's
		// cells to -1, so the neighbour no longer sees this one as BRUECKE. The cascade therefore
		// runs outward along the whole run without coming back.
		if (isBruecke == l)
		{
			GameObject gameObject;
			objectScript objectScript;
			if (mapScript_.mapTyp[GetX() - 1, GetY()] == menuScript.BRUECKE)
			{
				gameObject = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("O_", mapScript_.mapID[GetX() - 1, GetY()].ToString()));
				if ((bool)gameObject)
				{
					objectScript = (objectScript)gameObject.GetComponent(typeof(objectScript));
					if ((bool)objectScript)
					{
						objectScript.Demolish();
					}
				}
			}
			if (mapScript_.mapTyp[GetX() + 1, GetY()] == menuScript.BRUECKE)
			{
				gameObject = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("O_", mapScript_.mapID[GetX() + 1, GetY()].ToString()));
				if ((bool)gameObject)
				{
					objectScript = (objectScript)gameObject.GetComponent(typeof(objectScript));
					if ((bool)objectScript)
					{
						objectScript.Demolish();
					}
				}
			}
		}
		// Ordinary objects leave type-2 objects in every cell they covered. If construction had
		// finished (constructTimer below 0), the refill is made with costs and construction time
		// disabled; both flags are reset after each cell.
		if (!IsTransport() && typ != menuScript.FLOOR && typ != menuScript.LOBBY && typ != menuScript.SKYLOBBY && typ != menuScript.BRUECKE)
		{
			int num = 0;
			int num2 = 0;
			for (num = 0; num < mySize; num = num + 1)
			{
				for (num2 = 0; num2 < myHeight; num2 = num2 + 1)
				{
					if (!(constructTimer >= (float)0))
					{
						mapScript_.disableCosts = true;
						mapScript_.disableContructionTime = true;
					}
					mapScript_.CreateObject(2, GetX() + num, GetY() + num2, false);
					mapScript_.disableCosts = false;
					mapScript_.disableContructionTime = false;
				}
			}
		}
		// A FLOOR below row 10 is replaced with type 0. A UBAHN also refills the row below it with
		// type 0, matching the extra row that SetMapArrays claims.
		if (typ == menuScript.FLOOR)
		{
			if (GetY() < 10)
			{
				mapScript_.CreateObject(0, GetX(), GetY(), false);
			}
		}
		int num3 = 0;
		if (typ == menuScript.UBAHN)
		{
			for (num3 = 0; num3 < mySize; num3 = num3 + 1)
			{
				mapScript_.CreateObject(0, GetX() + num3, GetY() - 1, false);
			}
		}
		menuScript_.PlaySound(3, true);
		DemolishParticle();
		if (cameraRumble == l)
		{
			if ((bool)menuScript_)
			{
				menuScript_.cameraScript_.PlayRumble();
			}
		}
		if ((bool)myMieterScript_)
		{
			myMieterScript_.DestroyMe();
		}
		mapScript_.updateAllRoomGFX = true;
		// A limit of -1 in maxObjects is left alone; any other limit gets one slot back.
		if ((int)mapScript_.maxObjects[typ] != -1)
		{
			mapScript_.maxObjects[typ] = mapScript_.maxObjects[typ] + 1;
		}
		Object.Destroy(base.gameObject);
	}

	/// <summary>
	/// Writes newTyp and newID into every cell of the footprint. Non-transport objects always write
	/// this script into mapObjectScript, even when clearing with -1, and destroy any mapMuell
	/// object on the cell; isUBahn objects also claim the row below. Transport objects write the
	/// separate transport arrays with go.
	/// </summary>
	public virtual void SetMapArrays(int newTyp, int newID, GameObject go)
	{
		if (!mapScript_)
		{
			FindScript();
		}
		int x = GetX();
		int y = GetY();
		for (int j = 0; j < mySize; j = j + 1)
		{
			for (int k = 0; k < myHeight; k = k + 1)
			{
				if (!IsTransport())
				{
					mapScript_.mapTyp[x + j, y + k] = newTyp;
					mapScript_.mapID[x + j, y + k] = newID;
					mapScript_.mapObjectScript[x + j, y + k] = this;
					if ((bool)mapScript_.mapMuell[x + j, y + k])
					{
						Object.Destroy(mapScript_.mapMuell[x + j, y + k]);
					}
					if (isUBahn)
					{
						mapScript_.mapTyp[x + j, y - 1] = newTyp;
						mapScript_.mapID[x + j, y - 1] = newID;
						mapScript_.mapObjectScript[x + j, y - 1] = this;
						if ((bool)mapScript_.mapMuell[x + j, y - 1])
						{
							Object.Destroy(mapScript_.mapMuell[x + j, y - 1]);
						}
					}
				}
				else
				{
					mapScript_.mapTypTransport[x + j, y + k] = newTyp;
					mapScript_.mapIDTransport[x + j, y + k] = newID;
					mapScript_.mapObjectTransport[x + j, y + k] = go;
				}
			}
		}
	}

	/// <summary>
	/// isLift, isTreppe and isBruecke objects are highlighted by setting the camera select color
	/// and moving them to layer 10. Everything else uses color quad material 3.
	/// </summary>
	public virtual void Select(Color col)
	{
		bool a = true;
		if (isLift == a || isTreppe == a || isBruecke == a)
		{
			menuScript_.SetCameraSelectColor(col);
			if (base.gameObject.layer == 10)
			{
				return;
			}
			SetLayerRecursively(base.gameObject, 10);
		}
		else
		{
			SetColorQuad(3);
		}
	}

	public virtual void ColorizeRoom(int mat)
	{
		SetColorQuad(mat);
	}

	/// <summary>
	/// Sets the layer down the hierarchy. An object on layer 5 or tagged "IS" keeps its layer, and
	/// its whole subtree is skipped.
	/// </summary>
	public virtual void SetLayerRecursively(GameObject obj, int newLayer)
	{
		if (obj.layer != 5 && obj.tag != "IS")
		{
			obj.layer = newLayer;
			Transform transform;
			foreach (Transform item in obj.transform)
			{
				transform = item;
				SetLayerRecursively(transform.gameObject, newLayer);
			}
		}
	}

	/// <summary>
	/// Assigns newMaterial to every object in the hierarchy tagged "Border", including obj itself.
	/// Each such object must have a Renderer.
	/// </summary>
	public virtual void SetBlackFront(GameObject obj, Material newMaterial)
	{
		if (obj.tag == "Border")
		{
			((Renderer)obj.GetComponent(typeof(Renderer))).material = newMaterial;
		}
		Transform transform;
		foreach (Transform item in obj.transform)
		{
			transform = item;
			SetBlackFront(transform.gameObject, newMaterial);
		}
	}

	/// <summary>
	/// Keeps the icon active and swaps its material from menuScript_.iconMaterial. Index 0 moves
	/// the icon to 99999 on every axis instead of deactivating it; any other index puts it back at
	/// orgIconPos. myIcon must exist.
	/// </summary>
	public virtual void SetIcon(int index)
	{
		iconIndex = index;
		if (!myIcon.activeSelf)
		{
			myIcon.SetActive(true);
		}
		myIconRenderer.material = menuScript_.iconMaterial[index];
		if (index > 0)
		{
			myIcon.transform.localPosition = orgIconPos;
		}
		else
		{
			myIcon.transform.localPosition = new Vector3((float)99999, (float)99999, (float)99999);
		}
	}

	/// <summary>
	/// Coroutine that makes one attempt to seat an occupant. It waits a random 0 to 4 seconds and
	/// then idles while mS_.speed is 0. Every gate must then pass, and any failure ends the attempt
	/// with no retry here.
	/// </summary>
	public virtual IEnumerator FindNewMieter()
	{
		bool a = true;
		yield return new WaitForSeconds(Random.Range((float)0, (float)4));
		while (mS_.speed == 0)
		{
			yield return null;
		}
		if (keinMieter == a)
		{
			yield break;
		}
		if (!isRoom)
		{
			yield break;
		}
		if (mieterID != -1)
		{
			yield break;
		}
		if (!(constructTimer <= (float)0))
		{
			yield break;
		}
		if (isOnRenovierung == a)
		{
			yield break;
		}
		if (keinenNeuenMieterErlauben == a)
		{
			yield break;
		}
		if (hotelSchmutzig == a)
		{
			yield break;
		}
		if (keinStrom == a)
		{
			yield break;
		}
		if (keinWasser == a)
		{
			yield break;
		}
		if (keinMultimedia == a)
		{
			yield break;
		}
		if ((bool)myMieter)
		{
			yield break;
		}
		if (mS_.event_fire == a)
		{
			yield break;
		}
		if (mS_.event_ufo == a)
		{
			yield break;
		}
		if (mS_.event_erdbeben == a)
		{
			yield break;
		}
		if (mS_.event_seuche == a)
		{
			yield break;
		}
		if (mS_.event_zombie == a)
		{
			yield break;
		}
		if (!(mS_.GetTimeStundeInt() >= einziehenMin))
		{
			yield break;
		}
		if (!(mS_.GetTimeStundeInt() <= einziehenMax))
		{
			yield break;
		}
		// Base odds: with schwierigkeit 2 (diff 20) and a skill value of 10, the roll is
		// Random.Range(0, 110) and passes at 50 or below, about 45 percent of the time.
		int diff = mS_.mainMenuScript_.schwierigkeit * 10;
		if (!(Random.Range((float)0, (float)(100 + diff - mS_.SKILL_GetFindNewMieterTime())) <= 50))
		{
			yield break;
		}
		// The price gates pass when Random.Range(0, n + 1) returns 0, with n from GetMietPreis or
		// GetVerkaufsPreis. Level 0 always passes, level 1 passes half the time, and level 2 a
		// third of the time.
		if (miete > 0)
		{
			if (Random.Range(0, GetMietPreis() + 1) != 0)
			{
				yield break;
			}
		}
		if (verkauf > 0)
		{
			if (Random.Range(0, GetVerkaufsPreis() + 1) != 0)
			{
				yield break;
			}
		}
		if (!(mS_.GetTransportHappynessPercent() <= Random.Range((float)0, (float)100)))
		{
			yield break;
		}
		// Complaint gate: any result above 0 from Random.Range(0, n) fails. With 0 or 1 complaints
		// it always passes; with 3 it passes one time in three.
		if (Random.Range(0, GetAmountBeschwerden()) > 0)
		{
			yield break;
		}
		if (!IsErreichbar())
		{
			yield break;
		}
		if (IsNachbarAbgebrannt() == a)
		{
			yield break;
		}
		// On success, the satisfaction cells are cleared, the occupant is created and the tile is
		// switched to the occupied variant. Only then do the type-specific payment and order hooks
		// run.
		ResetUnzufriedenheit();
		CreateMieter(-1);
		SetGFXComplete();
		if (isEigentumswohnung == a)
		{
			StartCoroutine(GetVerkauf());
			auftragsS_.AuftragWohnungsverkauf();
		}
		if (isHotel == a)
		{
			StartCoroutine(GetZahlung());
			auftragsS_.AuftragHotel();
		}
		if (isParking == a)
		{
			StartCoroutine(GetZahlung());
			auftragsS_.AuftragParkplatz();
		}
		if (isOffice == a || isShop == a || isWohnung == a)
		{
			mS_.tutS_.Action(20);
			auftragsS_.AuftragMietvertrag();
		}
		CreateNewMieterPartikel();
	}

	/// <summary>
	/// Centres the particle over the room at x + mySize * 0.5 - 0.5, so a 3-wide room gets an
	/// offset of 1, its middle column. It is shown only while visible and starts the 0.5 color
	/// flash.
	/// </summary>
	public virtual void CreateNewMieterPartikel()
	{
		if (IsVisible())
		{
			GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabsParticle[6], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
			gameObject.transform.position = base.transform.position;
			Vector3 position = gameObject.transform.position;
			position.x += mySize * 0.5f - 0.5f;
			gameObject.transform.position = position;
			gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)0, (float)0);
			timerShowNewMieter = 0.5f;
		}
	}

	/// <summary>
	/// Same placement as CreateNewMieterPartikel, using particle prefab 18.
	/// </summary>
	public virtual void CreateKaufeEigentumswohnungPartikel()
	{
		if (IsVisible())
		{
			GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabsParticle[18], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
			gameObject.transform.position = base.transform.position;
			Vector3 position = gameObject.transform.position;
			position.x += mySize * 0.5f - 0.5f;
			gameObject.transform.position = position;
			gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)0, (float)0);
			timerShowNewMieter = 0.5f;
		}
	}

	/// <summary>
	/// Price level: 0 below standardMiete, 1 at it, 2 above it. With standardMiete 1100, a miete of
	/// 1000 gives 0, 1100 gives 1 and 1200 gives 2.
	/// </summary>
	public virtual int GetMietPreis()
	{
		return (miete >= standardMiete) ? ((miete != standardMiete) ? ((miete <= standardMiete) ? 0 : 2) : 1) : 0;
	}

	/// <summary>
	/// Same three levels for zahlung against standardPreis.
	/// </summary>
	public virtual int GetZahlungsHoehe()
	{
		return (zahlung >= standardPreis) ? ((zahlung != standardPreis) ? ((zahlung <= standardPreis) ? 1 : 2) : 1) : 0;
	}

	/// <summary>
	/// Same three levels for verkauf against standardVerkaufspreis.
	/// </summary>
	public virtual int GetVerkaufsPreis()
	{
		return (verkauf >= standardVerkaufspreis) ? ((verkauf != standardVerkaufspreis) ? ((verkauf <= standardVerkaufspreis) ? 0 : 2) : 1) : 0;
	}

	/// <summary>
	/// Checks the base-row cell just left of the object and the one just right of its last column.
	/// A type that mS_.IsTypAbgebrannt accepts is confirmed by finding the object "O_" plus its ID
	/// and checking its isAbgebrannt flag.
	/// </summary>
	public virtual bool IsNachbarAbgebrannt()
	{
		bool l = true;
		int x = GetX();
		int y = GetY();
		GameObject gameObject;
		objectScript objectScript;
		if (mS_.IsTypAbgebrannt(mapScript_.mapTyp[x - 1, y]) == l)
		{
			gameObject = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("O_", mapScript_.mapID[x - 1, y].ToString()));
			if ((bool)gameObject)
			{
				objectScript = (objectScript)gameObject.GetComponent(typeof(objectScript));
				if ((bool)objectScript && objectScript.isAbgebrannt == l)
				{
					return l;
				}
			}
		}
		if (mS_.IsTypAbgebrannt(mapScript_.mapTyp[x + mySize, y]) == l)
		{
			gameObject = GameObject.Find(Boo.Lang.Runtime.RuntimeServices.op_Addition("O_", mapScript_.mapID[x + mySize, y].ToString()));
			if ((bool)gameObject)
			{
				objectScript = (objectScript)gameObject.GetComponent(typeof(objectScript));
				if ((bool)objectScript && objectScript.isAbgebrannt == l)
				{
					return l;
				}
			}
		}
		return false;
	}

	/// <summary>
	/// Runs a periodic occupant event chosen by anlass and returns the rent collected. It returns 0
	/// whenever a precondition is missing: keinMieter set, not a room, still under construction, or
	/// no occupant.
	/// </summary>
	public virtual int MieterAusziehen(int anlass)
	{
		bool l = true;
		int result;
		if (keinMieter == l)
		{
			result = 0;
		}
		else
		{
			if (!isRoom)
			{
				result = 0;
			}
			else
			{
				if (!(constructTimer <= (float)0))
				{
					result = 0;
				}
				else
				{
					if (mieterID == -1)
					{
						result = 0;
					}
					else
					{
						if (!myMieter)
						{
							result = 0;
						}
						else
						{
							bool a = false;
							int einnahme = 0;
							// anlass 0 applies to isOffice, isShop and isWohnung rooms. Rent is
							// collected unless the room is being renovated, and then a roll
							// against GetAuszugsChance may give notice.
							if (anlass == 0)
							{
								if (isOffice == l || isShop == l || isWohnung == l)
								{
									if (!isOnRenovierung)
									{
										einnahme = GetMiete();
									}
									else
									{
										einnahme = 0;
									}
									tageMieter++;
									auftragsS_.AuftragMiete(einnahme);
									if (!(Random.Range((float)0, (float)100) >= GetAuszugsChance()))
									{
										a = true;
										// The reason starts at a default, and each true complaint
										// flag overwrites it in turn. beschwerde_mietpreis is
										// checked last, so it wins whenever it is set.
										auszugsgrundTextzeile = 426;
										if (beschwerde_laerm == l)
										{
											auszugsgrundTextzeile = 432;
										}
										if (beschwerde_schmutz == l)
										{
											auszugsgrundTextzeile = 427;
										}
										if (beschwerde_sicherheit == l)
										{
											auszugsgrundTextzeile = 428;
										}
										if (beschwerde_wohnqualitaet == l)
										{
											auszugsgrundTextzeile = 429;
										}
										if (beschwerde_wenigGaeste == l)
										{
											auszugsgrundTextzeile = 430;
										}
										if (beschwerde_zuVielPersonenaufkommen == l)
										{
											auszugsgrundTextzeile = 431;
										}
										if (beschwerde_wc == l)
										{
											auszugsgrundTextzeile = 434;
										}
										if (beschwerde_medical == l)
										{
											auszugsgrundTextzeile = 435;
										}
										if (beschwerde_restaurant == l)
										{
											auszugsgrundTextzeile = 436;
										}
										if (beschwerde_waschsalon == l)
										{
											auszugsgrundTextzeile = 437;
										}
										if (beschwerde_lagerraum == l)
										{
											auszugsgrundTextzeile = 438;
										}
										if (beschwerde_serverraum == l)
										{
											auszugsgrundTextzeile = 439;
										}
										if (beschwerde_konferenzraum == l)
										{
											auszugsgrundTextzeile = 440;
										}
										if (beschwerde_bank == l)
										{
											auszugsgrundTextzeile = 441;
										}
										if (beschwerde_bunker == l)
										{
											auszugsgrundTextzeile = 442;
										}
										if (beschwerde_mietpreis == l)
										{
											auszugsgrundTextzeile = 433;
										}
									}
									// These conditions force a move-out regardless of the roll and
									// override the reason. In the renovation case the occupant
									// leaves when Random.Range(0, 100) > 75, which is 24 of 100
									// values.
									if (!IsErreichbar())
									{
										a = true;
										auszugsgrundTextzeile = 420;
									}
									if (keinStrom == l)
									{
										a = true;
										auszugsgrundTextzeile = 421;
									}
									if (keinWasser == l)
									{
										a = true;
										auszugsgrundTextzeile = 422;
									}
									if (keinMultimedia == l)
									{
										a = true;
										auszugsgrundTextzeile = 423;
									}
									if (IsNachbarAbgebrannt() == l)
									{
										a = true;
										auszugsgrundTextzeile = 424;
									}
									if (isOnRenovierung == l)
									{
										if (Random.Range(0, 100) > 75)
										{
											a = true;
											auszugsgrundTextzeile = 425;
										}
									}
									// Notice counts toward mS_.kuendigungen and blocks any later
									// occupant for this room.
									if (a == l)
									{
										mS_.kuendigungen = mS_.kuendigungen + 1;
										keinenNeuenMieterErlauben = true;
									}
								}
							}
							else
							{
								// anlass 1 always ends a hotel stay and marks the room dirty, and
								// anlass 2 always ends a parking stay. Other combinations do
								// nothing.
								if (anlass == 1)
								{
									if (isHotel == l)
									{
										a = true;
										hotelSchmutzig = true;
									}
								}
								else
								{
									if (anlass == 2)
									{
										if (isParking == l)
										{
											a = true;
										}
									}
								}
							}
							if (a == l)
							{
								RemoveMieter();
							}
							result = einnahme;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Percent chance per anlass 0 event: 1, plus 25 per satisfaction level, plus 2 per difficulty
	/// step, minus the SKILL_GetSympathie value, floored at 0. Level 1, schwierigkeit 2 and a skill
	/// of 5 give 1 + 25 + 4 - 5 = 25.
	/// </summary>
	public virtual float GetAuszugsChance()
	{
		float chance = 1f;
		chance = chance + (float)GetUnzufriedenheitStatus() * 25f;
		chance = chance + (float)mS_.mainMenuScript_.schwierigkeit * 2f;
		chance = chance - (float)mS_.SKILL_GetSympathie();
		if (!(chance >= (float)0))
		{
			chance = 0;
		}
		return chance;
	}

	/// <summary>
	/// 0 or 1 complaints give 0, 2 or 3 give 1, and 4 or more give 2.
	/// </summary>
	public virtual int GetUnzufriedenheitStatus()
	{
		return (amountBeschwerden > 1) ? ((!(amountBeschwerden >= 2 && amountBeschwerden <= 3)) ? 2 : 1) : 0;
	}

	/// <summary>
	/// Coroutine that rebuilds the complaint flags for a room and writes the resulting level into
	/// mapZufriedenheit over the whole footprint. Unless instant is set, it first waits a random 0
	/// to 2 seconds.
	/// </summary>
	public virtual IEnumerator CalcUnzufriedenheit(bool instant)
	{
		bool a = true;
		if (!isRoom)
		{
			yield break;
		}
		if (!instant)
		{
			yield return new WaitForSeconds(Random.Range((float)0, (float)2));
		}
		int x = 0;
		int y = 0;
		int myX = GetX();
		int myY = GetY();
		beschwerde_schmutz = false;
		beschwerde_sicherheit = false;
		beschwerde_wohnqualitaet = false;
		beschwerde_wenigGaeste = false;
		beschwerde_zuVielPersonenaufkommen = false;
		beschwerde_laerm = false;
		beschwerde_mietpreis = false;
		beschwerde_wc = false;
		beschwerde_medical = false;
		beschwerde_restaurant = false;
		beschwerde_waschsalon = false;
		beschwerde_lagerraum = false;
		beschwerde_serverraum = false;
		beschwerde_konferenzraum = false;
		beschwerde_bank = false;
		beschwerde_bunker = false;
		// The grid checks read the origin cell: mapLaerm, mapSchmutz, mapSicherheit and mapQuality
		// each raise a complaint above 0.5. A coverage check passes if either the origin cell or
		// the cell just right of the room (myX + mySize) is covered. Some checks apply only once
		// the matching mS_.unlock entry is set and GetMietPreis reaches 1 or 2.
		if (isShop == a)
		{
			// The traffic checks run only when mS_.uhrzeit is 0. A shop complains below 5;
			// isOffice and isWohnung rooms complain above 10.
			if (!(mapScript_.mapPersonenaufkommenTag[myX, myY] >= 5) && mS_.uhrzeit == 0)
			{
				beschwerde_wenigGaeste = true;
			}
			if (!(mapScript_.mapLaerm[myX, myY] <= 0.5f))
			{
				beschwerde_laerm = true;
			}
			if (!(mapScript_.mapSchmutz[myX, myY] <= 0.5f))
			{
				beschwerde_schmutz = true;
			}
			if (!(mapScript_.mapSicherheit[myX, myY] <= 0.5f))
			{
				beschwerde_sicherheit = true;
			}
			if (!(mapScript_.mapQuality[myX, myY] <= 0.5f))
			{
				beschwerde_wohnqualitaet = true;
			}
			if (GetMietPreis() == 2)
			{
				beschwerde_mietpreis = true;
			}
			if (!mapScript_.mapEssen[myX, myY] && !mapScript_.mapEssen[myX + mySize, myY])
			{
				beschwerde_restaurant = true;
			}
			if (mS_.unlock[72] == a && !mapScript_.mapLager[myX, myY] && !mapScript_.mapLager[myX + mySize, myY])
			{
				beschwerde_lagerraum = true;
			}
			if (mS_.unlock[29] == a && GetMietPreis() >= 1 && !mapScript_.mapWC[myX, myY] && !mapScript_.mapWC[myX + mySize, myY])
			{
				beschwerde_wc = true;
			}
			if (mS_.unlock[56] == a && GetMietPreis() >= 1 && !mapScript_.mapBank[myX, myY] && !mapScript_.mapBank[myX + mySize, myY])
			{
				beschwerde_bank = true;
			}
			if (mS_.unlock[13] == a && GetMietPreis() >= 2 && !mapScript_.mapWaschsalon[myX, myY] && !mapScript_.mapWaschsalon[myX + mySize, myY])
			{
				beschwerde_waschsalon = true;
			}
		}
		if (isOffice == a)
		{
			if (!(mapScript_.mapPersonenaufkommenTag[myX, myY] <= 10f) && mS_.uhrzeit == 0)
			{
				beschwerde_zuVielPersonenaufkommen = true;
			}
			if (!(mapScript_.mapLaerm[myX, myY] <= 0.5f))
			{
				beschwerde_laerm = true;
			}
			if (!(mapScript_.mapSchmutz[myX, myY] <= 0.5f))
			{
				beschwerde_schmutz = true;
			}
			if (!(mapScript_.mapSicherheit[myX, myY] <= 0.5f))
			{
				beschwerde_sicherheit = true;
			}
			if (!(mapScript_.mapQuality[myX, myY] <= 0.5f))
			{
				beschwerde_wohnqualitaet = true;
			}
			if (GetMietPreis() == 2)
			{
				beschwerde_mietpreis = true;
			}
			if (!mapScript_.mapEssen[myX, myY] && !mapScript_.mapEssen[myX + mySize, myY])
			{
				beschwerde_restaurant = true;
			}
			if (mS_.unlock[73] == a && !mapScript_.mapServer[myX, myY] && !mapScript_.mapServer[myX + mySize, myY])
			{
				beschwerde_serverraum = true;
			}
			if (mS_.unlock[29] == a && GetMietPreis() >= 1 && !mapScript_.mapWC[myX, myY] && !mapScript_.mapWC[myX + mySize, myY])
			{
				beschwerde_wc = true;
			}
			if (mS_.unlock[59] == a && GetMietPreis() >= 1 && !mapScript_.mapKonferenzraum[myX, myY] && !mapScript_.mapKonferenzraum[myX + mySize, myY])
			{
				beschwerde_konferenzraum = true;
			}
			if (mS_.unlock[13] == a && GetMietPreis() >= 2 && !mapScript_.mapWaschsalon[myX, myY] && !mapScript_.mapWaschsalon[myX + mySize, myY])
			{
				beschwerde_waschsalon = true;
			}
		}
		if (isWohnung == a)
		{
			if (!(mapScript_.mapPersonenaufkommenTag[myX, myY] <= 10f) && mS_.uhrzeit == 0)
			{
				beschwerde_zuVielPersonenaufkommen = true;
			}
			if (!(mapScript_.mapLaerm[myX, myY] <= 0.5f))
			{
				beschwerde_laerm = true;
			}
			if (!(mapScript_.mapSchmutz[myX, myY] <= 0.5f))
			{
				beschwerde_schmutz = true;
			}
			if (!(mapScript_.mapSicherheit[myX, myY] <= 0.5f))
			{
				beschwerde_sicherheit = true;
			}
			if (!(mapScript_.mapQuality[myX, myY] <= 0.5f))
			{
				beschwerde_wohnqualitaet = true;
			}
			if (GetMietPreis() == 2)
			{
				beschwerde_mietpreis = true;
			}
			if (!mapScript_.mapEssen[myX, myY] && !mapScript_.mapEssen[myX + mySize, myY])
			{
				beschwerde_restaurant = true;
			}
			if (mS_.unlock[32] == a && !mapScript_.mapMedic[myX, myY] && !mapScript_.mapMedic[myX + mySize, myY])
			{
				beschwerde_medical = true;
			}
			if (mS_.unlock[55] == a && GetMietPreis() >= 1 && !mapScript_.mapBunker[myX, myY] && !mapScript_.mapBunker[myX + mySize, myY])
			{
				beschwerde_bunker = true;
			}
			if (mS_.unlock[13] == a && GetMietPreis() >= 2 && !mapScript_.mapWaschsalon[myX, myY] && !mapScript_.mapWaschsalon[myX + mySize, myY])
			{
				beschwerde_waschsalon = true;
			}
		}
		if (isHotel == a)
		{
			if (!(mapScript_.mapLaerm[myX, myY] <= 0.5f))
			{
				beschwerde_laerm = true;
			}
			if (!(mapScript_.mapSicherheit[myX, myY] <= 0.5f))
			{
				beschwerde_sicherheit = true;
			}
			if (!(mapScript_.mapSchmutz[myX, myY] <= 0.5f))
			{
				beschwerde_schmutz = true;
			}
			if (!(mapScript_.mapQuality[myX, myY] <= 0.5f))
			{
				beschwerde_wohnqualitaet = true;
			}
			if (GetMietPreis() == 2)
			{
				beschwerde_mietpreis = true;
			}
			if (mS_.unlock[29] == a && GetMietPreis() >= 1 && !mapScript_.mapWC[myX, myY] && !mapScript_.mapWC[myX + mySize, myY])
			{
				beschwerde_wc = true;
			}
			if (mS_.unlock[13] == a && GetMietPreis() >= 2 && !mapScript_.mapWaschsalon[myX, myY] && !mapScript_.mapWaschsalon[myX + mySize, myY])
			{
				beschwerde_waschsalon = true;
			}
		}
		// Parking only checks mapSicherheit and the price level.
		if (isParking == a)
		{
			if (!(mapScript_.mapSicherheit[myX, myY] <= 0.5f))
			{
				beschwerde_sicherheit = true;
			}
			if (GetMietPreis() == 2)
			{
				beschwerde_mietpreis = true;
			}
		}
		// Counts every flag, including ones that no branch above could set; those all start false.
		amountBeschwerden = 0;
		if (beschwerde_schmutz == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_sicherheit == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_wohnqualitaet == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_wenigGaeste == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_zuVielPersonenaufkommen == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_laerm == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_mietpreis == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_wc == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_medical == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_restaurant == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_waschsalon == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_lagerraum == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_serverraum == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_konferenzraum == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_bank == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		if (beschwerde_bunker == a)
		{
			amountBeschwerden = amountBeschwerden + 1;
		}
		x = 0;
		while (x < mySize)
		{
			y = 0;
			while (y < myHeight)
			{
				mapScript_.mapZufriedenheit[myX + x, myY + y] = GetUnzufriedenheitStatus();
				y = y + 1;
			}
			x = x + 1;
		}
	}

	/// <summary>
	/// Sets mapZufriedenheit to 0 across the footprint before a new occupant arrives.
	/// </summary>
	public virtual void ResetUnzufriedenheit()
	{
		int i = 0;
		int j = 0;
		int x = GetX();
		int y = GetY();
		for (i = 0; i < mySize; i = i + 1)
		{
			for (j = 0; j < myHeight; j = j + 1)
			{
				mapScript_.mapZufriedenheit[x + i, y + j] = 0;
			}
		}
	}

	public virtual int GetAmountBeschwerden()
	{
		return amountBeschwerden;
	}

	/// <summary>
	/// Books verkauf once with AddMoney, passing 3 as the second argument. The flying-money effect
	/// afterwards is only visual: it waits up to a second and checks with !this that the object
	/// still exists.
	/// </summary>
	public virtual IEnumerator GetVerkauf()
	{
		if (verkauf <= 0)
		{
			yield break;
		}
		if (!menuScript_)
		{
			yield break;
		}
		mS_.AddMoney((long)verkauf, 3);
		if (!IsVisible())
		{
			yield break;
		}
		yield return new WaitForSeconds(Random.Range((float)0, (float)1));
		if (!this)
		{
			yield break;
		}
		float x = (float)GetX() + (float)mySize * 0.5f;
		float y = (float)GetY();
		menuScript_.CreateFlyingMoney((long)verkauf, x, y, Color.green);
	}

	/// <summary>
	/// Counts one customer on every call for a room, even when zahlung is 0. A positive payment is
	/// booked once per matching branch (AddMoney argument 1 for hotel, 2 for restaurant, 3 for
	/// IsService, 4 for IsAttraktion) and added to umsatz and mS_.kunden. The flying-money effect
	/// follows only while visible.
	/// </summary>
	public virtual IEnumerator GetZahlung()
	{
		bool a = true;
		if (!isRoom)
		{
			yield break;
		}
		kunden = kunden + 1;
		if (zahlung <= 0)
		{
			yield break;
		}
		if (!menuScript_)
		{
			yield break;
		}
		mS_.stats_attraktion_stunde_buffer += zahlung;
		if (isHotel == a)
		{
			mS_.AddMoney((long)zahlung, 1);
			auftragsS_.AuftragUmsatz(zahlung);
			mS_.tagesUmsatzHotel = mS_.tagesUmsatzHotel + zahlung;
		}
		if (isRestaurant == a)
		{
			auftragsS_.AuftragRestaurant();
			mS_.AddMoney((long)zahlung, 2);
			auftragsS_.AuftragUmsatz(zahlung);
		}
		if (IsService() == a)
		{
			mS_.AddMoney((long)zahlung, 3);
			auftragsS_.AuftragUmsatz(zahlung);
		}
		if (IsAttraktion() == a)
		{
			auftragsS_.AuftragAttraktion();
			mS_.AddMoney((long)zahlung, 4);
			auftragsS_.AuftragUmsatz(zahlung);
		}
		mS_.kunden = mS_.kunden + 1;
		umsatz = umsatz + zahlung;
		if (!IsVisible())
		{
			yield break;
		}
		yield return new WaitForSeconds(Random.Range((float)0, (float)1));
		if (!this)
		{
			yield break;
		}
		float x = (float)GetX() + (float)mySize * 0.5f;
		float y = (float)GetY();
		menuScript_.CreateFlyingMoney((long)zahlung, x, y, Color.green);
	}

	/// <summary>
	/// Books miete with AddMoney argument 0 and starts the flying-money effect. It returns 0
	/// without booking for non-rooms, non-positive rent, a missing occupant or a missing
	/// menuScript_.
	/// </summary>
	public virtual int GetMiete()
	{
		int result;
		if (!isRoom)
		{
			result = 0;
		}
		else
		{
			if (miete <= 0)
			{
				result = 0;
			}
			else
			{
				if (mieterID == -1)
				{
					result = 0;
				}
				else
				{
					if (!myMieter)
					{
						result = 0;
					}
					else
					{
						if (!menuScript_)
						{
							result = 0;
						}
						else
						{
							mS_.AddMoney((long)miete, 0);
							StartCoroutine(CreateFlyingMiete(miete));
							result = miete;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Wears a room down; isInstandhaltung, isEigentumswohnung and burnt rooms do not wear. The
	/// return value is always 0.
	/// </summary>
	public virtual int UpdateZustand()
	{
		bool b = true;
		int result;
		if (!isRoom)
		{
			result = 0;
		}
		else
		{
			if (isInstandhaltung == b)
			{
				result = 0;
			}
			else
			{
				if (isEigentumswohnung == b)
				{
					result = 0;
				}
				else
				{
					if (!(zustand > (float)0))
					{
						result = 0;
					}
					else
					{
						if (isAbgebrannt == b)
						{
							result = 0;
						}
						else
						{
							zustand -= Random.Range((float)0, (float)0.5f);
							if (!(zustand >= (float)0))
							{
								zustand = 0;
							}
							result = 0;
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Waits a random 0 to 1 second and, if the object still exists, shows the amount in green
	/// above the room's centre.
	/// </summary>
	public virtual IEnumerator CreateFlyingMiete(int i)
	{
		if (!IsVisible())
		{
			yield break;
		}
		yield return new WaitForSeconds(Random.Range((float)0, (float)1));
		if (!this)
		{
			yield break;
		}
		float x = (float)GetX() + (float)mySize * 0.5f;
		float y = (float)GetY();
		menuScript_.CreateFlyingMoney((long)i, x, y, Color.green);
	}

	/// <summary>
	/// Charges the upkeep from CalcUnterhaltungskosten as a negative amount with AddMoney argument
	/// 5 and returns it. Nothing is charged while renovating, while keinMultimedia, keinStrom or
	/// keinWasser is set, or before constructTimer drops below 0.
	/// </summary>
	public virtual int GetUnterhaltskosten()
	{
		bool b = true;
		int result;
		if (unterhaltskosten <= 0)
		{
			result = 0;
		}
		else
		{
			if (!menuScript_)
			{
				result = 0;
			}
			else
			{
				if (isOnRenovierung == b)
				{
					result = 0;
				}
				else
				{
					if (keinMultimedia == b)
					{
						result = 0;
					}
					else
					{
						if (keinStrom == b)
						{
							result = 0;
						}
						else
						{
							if (keinWasser == b)
							{
								result = 0;
							}
							else
							{
								if (!(constructTimer < (float)0))
								{
									result = 0;
								}
								else
								{
									mS_.AddMoney((long)(-CalcUnterhaltungskosten()), 5);
									StartCoroutine(CreateFlyingUnterhaltungskosten(CalcUnterhaltungskosten()));
									result = CalcUnterhaltungskosten();
								}
							}
						}
					}
				}
			}
		}
		return result;
	}

	/// <summary>
	/// Moves kunden and umsatz into kundenGestern and umsatzGestern, zeroes them and returns the
	/// moved umsatz. Nothing happens without menuScript_.
	/// </summary>
	public virtual int ResetKundenUmsatz()
	{
		int result;
		if (!menuScript_)
		{
			result = 0;
		}
		else
		{
			kundenGestern = kunden;
			umsatzGestern = umsatz;
			kunden = 0;
			umsatz = 0;
			result = umsatzGestern;
		}
		return result;
	}

	/// <summary>
	/// Same as CreateFlyingMiete, but drawn in red.
	/// </summary>
	public virtual IEnumerator CreateFlyingUnterhaltungskosten(int i)
	{
		if (!IsVisible())
		{
			yield break;
		}
		yield return new WaitForSeconds(Random.Range((float)0, (float)1));
		if (!this)
		{
			yield break;
		}
		float x = (float)GetX() + (float)mySize * 0.5f;
		float y = (float)GetY();
		menuScript_.CreateFlyingMoney((long)i, x, y, Color.red);
	}

	/// <summary>
	/// Replaces any existing occupant object with a new character from mS_.CreateChar, passing gfx
	/// through. It links room and character in both directions and rolls new opening hours.
	/// </summary>
	public virtual void CreateMieter(int gfx)
	{
		if (gfx != -1)
		{
			Debug.Log((object)"ForcedMieter");
		}
		if ((bool)myMieter)
		{
			Object.Destroy(myMieter);
		}
		myMieter = mS_.CreateChar(gfx, -1);
		myMieterScript_ = (charScript)myMieter.GetComponent(typeof(charScript));
		mieterID = myMieterScript_.ID;
		myMieterScript_.roomID = ID;
		myMieterScript_.myRoom_ = base.gameObject;
		myMieterScript_.myRoomScript_ = this;
		SetRandomOeffnungszeiten();
	}

	/// <summary>
	/// The character is destroyed and every reference cleared before SetGFXComplete runs, so SetGFX
	/// sees mieterID -1 and shows the empty variant.
	/// </summary>
	public virtual void RemoveMieter()
	{
		if (!myMieter)
		{
			return;
		}
		if (!myMieterScript_)
		{
			myMieterScript_ = (charScript)myMieter.GetComponent(typeof(charScript));
		}
		myMieterScript_.DestroyMe();
		mieterID = -1;
		myMieter = null;
		myMieterScript_ = null;
		tageMieter = 0;
		SetGFXComplete();
	}

	/// <summary>
	/// Objects without a VisibleCheck renderer always count as visible.
	/// </summary>
	public virtual bool IsVisible()
	{
		return !visibleCheckRenderer || visibleCheckRenderer.isVisible;
	}

	/// <summary>
	/// Decides whether this transport cell starts its own lift. No lift is created if the cell
	/// below is occupied while the two above are LEER, or if the cell above is occupied while the
	/// two below are LEER. Otherwise one liftPrefabs[prefabLift] is placed at x, y * init_.yOffset.
	/// It reads rows y - 2 to y + 2.
	/// </summary>
	public virtual void BuildNewLift()
	{
		bool bauen = true;
		int x = GetX();
		int y = GetY();
		if (mapScript_.mapTypTransport[x, y - 1] != menuScript.LEER && mapScript_.mapTypTransport[x, y + 1] == menuScript.LEER && mapScript_.mapTypTransport[x, y + 2] == menuScript.LEER)
		{
			bauen = false;
		}
		if (mapScript_.mapTypTransport[x, y + 1] != menuScript.LEER && mapScript_.mapTypTransport[x, y - 1] == menuScript.LEER && mapScript_.mapTypTransport[x, y - 2] == menuScript.LEER)
		{
			bauen = false;
		}
		if (bauen)
		{
			Object.Instantiate(mapScript_.liftPrefabs[prefabLift], new Vector3((float)x, (float)y * init_.yOffset, (float)0), Quaternion.identity);
		}
	}

	/// <summary>
	/// Destroys every tile except gfxIndex, one per frame, while guiObjects[120] is shown. It ends
	/// early if mS_.mainMenuScript_.menus[14] is active after a frame.
	/// </summary>
	public virtual IEnumerator RemoveUnusedTiles()
	{
		if (gfxIndex == -1)
		{
			yield break;
		}
		if (!menuScript_.guiObjects[120].activeSelf)
		{
			menuScript_.guiObjects[120].SetActive(true);
		}
		int i = 0;
		for (i = 0; i < UnityScript.Lang.Extensions.get_length(tiles); i = i + 1)
		{
			if ((bool)tiles[i] && i != gfxIndex)
			{
				Object.Destroy(tiles[i]);
				tiles[i] = null;
				yield return null;
				if (mS_.mainMenuScript_.menus[14].activeSelf == true)
				{
					yield break;
				}
			}
		}
		if (menuScript_.guiObjects[120].activeSelf == true)
			menuScript_.guiObjects[120].SetActive(false);
	}

	/// <summary>
	/// Spawns one build particle per cell, one per frame, offset x columns and y * 2 world units
	/// from the object's position. Sand gets none.
	/// </summary>
	public virtual IEnumerator BauParticle()
	{
		bool rs = true;
		if (isSand == rs)
		{
			yield break;
		}
		int x = 0;
		while (x < mySize)
		{
			int y = 0;
			while (y < myHeight)
			{
				GameObject go = (GameObject)Object.Instantiate(mS_.prefabsParticle[1], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
				go.transform.position = base.transform.position;
				float num;
				float a = num = go.transform.position.x + (float)x;
				Vector3 b;
				Vector3 position = b = go.transform.position;
				float x2;
				position.x = x2 = a;
				Vector3 position2;
				go.transform.position = position2 = b;
				float num2;
				float c = num2 = go.transform.position.y + (float)y * 2f;
				Vector3 d;
				Vector3 position3 = d = go.transform.position;
				float y2;
				position3.y = y2 = c;
				Vector3 position4;
				go.transform.position = position4 = d;
				yield return null;
				y++;
			}
			x++;
		}
	}

	/// <summary>
	/// Same placement as BauParticle, but every cell in one call, using particle prefab 0.
	/// </summary>
	public virtual void DemolishParticle()
	{
		bool on = true;
		if (isSand == on)
		{
			return;
		}
		for (int i = 0; i < mySize; i = i + 1)
		{
			for (int j = 0; j < myHeight; j = j + 1)
			{
				GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabsParticle[0], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
				gameObject.transform.position = base.transform.position;
				float num;
				float a = num = gameObject.transform.position.x + (float)i;
				Vector3 position;
				Vector3 position2 = position = gameObject.transform.position;
				float x;
				position2.x = x = a;
				Vector3 position3;
				gameObject.transform.position = position3 = position;
				float num2;
				num2 = gameObject.transform.position.y + (float)j * 2f;
				position = gameObject.transform.position;
				float y;
				position.y = y = num2;
				Vector3 position4;
				gameObject.transform.position = position4 = position;
			}
		}
	}

	/// <summary>
	/// Only for visible objects that are neither sand nor transport; it also starts the 0.5 color
	/// flash.
	/// </summary>
	public virtual void CreateRoomCompleteParticle()
	{
		bool on = true;
		if (isSand == on)
		{
			return;
		}
		if (IsTransport() == on)
		{
			return;
		}
		if (IsVisible() == on)
		{
			timerShowNewMieter = 0.5f;
			for (int i = 0; i < mySize; i = i + 1)
			{
				for (int j = 0; j < myHeight; j = j + 1)
				{
					GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabsParticle[8]);
					gameObject.transform.position = base.transform.position;
					float num;
					float a = num = gameObject.transform.position.x + (float)i;
					Vector3 position;
					Vector3 position2 = position = gameObject.transform.position;
					float x;
					position2.x = x = a;
					Vector3 position3;
					gameObject.transform.position = position3 = position;
					float num2;
					num2 = gameObject.transform.position.y + (float)j * 2f;
					position = gameObject.transform.position;
					float y;
					position.y = y = num2;
					Vector3 position4;
					gameObject.transform.position = position4 = position;
				}
			}
		}
	}

	/// <summary>
	/// Marks this room's coverage grid on every reachable cell in a box extending 25 columns and 6
	/// rows beyond its footprint. Each service type writes its own grid, and a room with several
	/// flags writes each. Example: x 30, width 2, y 12, height 1 covers columns 5 to 56 and rows 6
	/// to 18. Unreachable, unfinished or renovating rooms write nothing.
	/// </summary>
	public virtual void AddBeschwerdeRoom()
	{
		if (!isRoom)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung)
		{
			return;
		}
		if (!mapScript_.mapErreichbarkeit[GetX(), GetY()])
		{
			return;
		}
		if (!isLagerraum && !isServer && !isKlo && !isMedicalCenter && !isWaschsalon && !isKonferenzraum && !isBank && !isBunker && !isRestaurant)
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		for (num = x - 25; num < x + mySize + 25; num = num + 1)
		{
			for (num2 = y - 6; num2 < y + myHeight + 6; num2 = num2 + 1)
			{
				if (!mapScript_.OutOfMap(num, num2) && mapScript_.mapErreichbarkeit[num, num2])
				{
					if (isLagerraum)
					{
						mapScript_.mapLager[num, num2] = true;
					}
					if (isServer)
					{
						mapScript_.mapServer[num, num2] = true;
					}
					if (isKlo)
					{
						mapScript_.mapWC[num, num2] = true;
					}
					if (isMedicalCenter)
					{
						mapScript_.mapMedic[num, num2] = true;
					}
					if (isWaschsalon)
					{
						mapScript_.mapWaschsalon[num, num2] = true;
					}
					if (isKonferenzraum)
					{
						mapScript_.mapKonferenzraum[num, num2] = true;
					}
					if (isBank)
					{
						mapScript_.mapBank[num, num2] = true;
					}
					if (isBunker)
					{
						mapScript_.mapBunker[num, num2] = true;
					}
					if (isRestaurant)
					{
						mapScript_.mapEssen[num, num2] = true;
					}
				}
			}
		}
	}

	/// <summary>
	/// Restaurant coverage only, in a box extending 20 columns and 5 rows beyond the footprint,
	/// again only on reachable cells.
	/// </summary>
	public virtual void AddEssen()
	{
		if (!isRestaurant)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung)
		{
			return;
		}
		if (!mapScript_.mapErreichbarkeit[GetX(), GetY()])
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		for (num = x - 20; num < x + mySize + 20; num = num + 1)
		{
			for (num2 = y - 5; num2 < y + myHeight + 5; num2 = num2 + 1)
			{
				if (!mapScript_.OutOfMap(num, num2) && mapScript_.mapErreichbarkeit[num, num2])
				{
					mapScript_.mapEssen[num, num2] = true;
				}
			}
		}
	}

	/// <summary>
	/// Marks mapInstandhaltung on reachable cells 15 columns to each side, or 19 with
	/// mS_.skills[25], and on rows y - 6 to y + 6 whatever the height.
	/// </summary>
	public virtual void AddInstandhaltung()
	{
		bool l = true;
		if (!isInstandhaltung)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == l)
		{
			return;
		}
		if (!mapScript_.mapErreichbarkeit[GetX(), GetY()])
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		int reichweite = 0;
		if (mS_.skills[25] == l)
		{
			reichweite = 19;
		}
		else
		{
			reichweite = 15;
		}
		for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
		{
			for (num2 = y - 6; num2 < y + 7; num2 = num2 + 1)
			{
				if (!mapScript_.OutOfMap(num, num2) && mapScript_.mapErreichbarkeit[num, num2] == l)
				{
					mapScript_.mapInstandhaltung[num, num2] = true;
				}
			}
		}
	}

	/// <summary>
	/// Same shape as AddInstandhaltung, writing mapHotelreinigung, with mS_.skills[56] widening the
	/// range.
	/// </summary>
	public virtual void AddHotelreinigung()
	{
		bool l = true;
		if (!isHotelreinigung)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == l)
		{
			return;
		}
		if (!mapScript_.mapErreichbarkeit[GetX(), GetY()])
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		int reichweite = 0;
		if (mS_.skills[56] == l)
		{
			reichweite = 19;
		}
		else
		{
			reichweite = 15;
		}
		for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
		{
			for (num2 = y - 6; num2 < y + 7; num2 = num2 + 1)
			{
				if (!mapScript_.OutOfMap(num, num2) && mapScript_.mapErreichbarkeit[num, num2] == l)
				{
					mapScript_.mapHotelreinigung[num, num2] = true;
				}
			}
		}
	}

	/// <summary>
	/// Same shape, writing mapFeuerwehr, with mS_.skills[27] widening the range.
	/// </summary>
	public virtual void AddFeuerwehr()
	{
		bool l = true;
		if (!isFeuerwehr)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == l)
		{
			return;
		}
		if (!mapScript_.mapErreichbarkeit[GetX(), GetY()])
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		int reichweite = 0;
		if (mS_.skills[27] == l)
		{
			reichweite = 19;
		}
		else
		{
			reichweite = 15;
		}
		for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
		{
			for (num2 = y - 6; num2 < y + 7; num2 = num2 + 1)
			{
				if (!mapScript_.OutOfMap(num, num2) && mapScript_.mapErreichbarkeit[num, num2] == l)
				{
					mapScript_.mapFeuerwehr[num, num2] = true;
				}
			}
		}
	}

	/// <summary>
	/// Adds half of GetLaerm() to each footprint cell, then half again on rows y - 1 to y +
	/// myHeight across the footprint columns and to both sides, so footprint cells get the full
	/// value. reichweite is RoundToInt(laerm * 6). For laerm 0.5 it is 3, which reaches 2 cells
	/// left (the left loop stops before x - reichweite) and 3 right. A type-49 cell stops the
	/// spread that way on that row. Reachability is not checked.
	/// </summary>
	public virtual void AddLaerm()
	{
		bool m = true;
		if (!isRoom)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == m)
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		if (!(laerm <= (float)0))
		{
			float a = GetLaerm();
			num = x;
			while (num < x + mySize)
			{
				num2 = y;
				while (num2 < y + myHeight)
				{
					if (!mapScript_.OutOfMap(num, num2))
					{
						mapScript_.mapLaerm[num, num2] = mapScript_.mapLaerm[num, num2] + a * 0.5f;
					}
					num2 = num2 + 1;
				}
				num = num + 1;
			}
			int reichweite = Mathf.RoundToInt(laerm * 6f);
			num2 = y - 1;
			while (num2 < y + myHeight + 1)
			{
				num = x;
				while (num < x + mySize)
				{
					if (!mapScript_.OutOfMap(num, num2))
					{
						if (mapScript_.mapTyp[num, num2] == 49)
						{
							break;
						}
						mapScript_.mapLaerm[num, num2] = mapScript_.mapLaerm[num, num2] + a * 0.5f;
					}
					num = num + 1;
				}
				num = x - 1;
				while (num > x - reichweite)
				{
					if (!mapScript_.OutOfMap(num, num2))
					{
						if (mapScript_.mapTyp[num, num2] == 49)
						{
							break;
						}
						mapScript_.mapLaerm[num, num2] = mapScript_.mapLaerm[num, num2] + a * 0.5f;
					}
					num = num - 1;
				}
				num = x + mySize;
				while (num < x + mySize + reichweite)
				{
					if (!mapScript_.OutOfMap(num, num2))
					{
						if (mapScript_.mapTyp[num, num2] == 49)
						{
							break;
						}
						mapScript_.mapLaerm[num, num2] = mapScript_.mapLaerm[num, num2] + a * 0.5f;
					}
					num = num + 1;
				}
				num2 = num2 + 1;
			}
		}
	}

	/// <summary>
	/// A positive schmutz spreads only along the base row, on reachable cells. Half of GetSchmutz()
	/// goes on the footprint, then half again from x - r to x + mySize + r - 1, where r =
	/// RoundToInt(schmutz * 9); schmutz 0.3 gives r 3. A zero or negative value is used by
	/// isRecycling over a box 15 (or 19 with mS_.skills[26]) columns to each side and 6 rows up and
	/// down. It is also used by isMiscClean along its row, 18 columns to each side. Both clamp
	/// cells at 0 and ignore reachability.
	/// </summary>
	public virtual void AddSchmutz()
	{
		bool m = true;
		if (!isRoom)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == m)
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		if (schmutz > (float)0)
		{
			float a = GetSchmutz();
			for (num = x; num < x + mySize; num = num + 1)
			{
				if (!mapScript_.OutOfMap(num, y))
				{
					if (mapScript_.mapErreichbarkeit[num, y] == m)
					{
						mapScript_.mapSchmutz[num, y] = mapScript_.mapSchmutz[num, y] + a * 0.5f;
					}
				}
			}
			int reichweite = Mathf.RoundToInt(schmutz * 9f);
			num = x - reichweite;
			while (num < x + mySize + reichweite)
			{
				if (!mapScript_.OutOfMap(num, y))
				{
					if (mapScript_.mapErreichbarkeit[num, y] == m)
					{
						mapScript_.mapSchmutz[num, y] = mapScript_.mapSchmutz[num, y] + a * 0.5f;
					}
				}
				num = num + 1;
			}
		}
		else
		{
			int reichweite = 0;
			if (isRecycling == m)
			{
				if (mS_.skills[26] == m)
				{
					reichweite = 19;
				}
				else
				{
					reichweite = 15;
				}
				for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
				{
					for (num2 = y - 6; num2 < y + 7; num2 = num2 + 1)
					{
						if (!mapScript_.OutOfMap(num, num2))
						{
							mapScript_.mapSchmutz[num, num2] = mapScript_.mapSchmutz[num, num2] + schmutz;
							if (!(mapScript_.mapSchmutz[num, num2] >= (float)0))
							{
								mapScript_.mapSchmutz[num, num2] = (float)0;
							}
						}
					}
				}
			}
			if (isMiscClean == m)
			{
				for (num = x - 18; num < x + mySize + 18; num = num + 1)
				{
					if (!mapScript_.OutOfMap(num, y))
					{
						mapScript_.mapSchmutz[num, y] = mapScript_.mapSchmutz[num, y] + schmutz;
						if (!(mapScript_.mapSchmutz[num, y] >= (float)0))
						{
							mapScript_.mapSchmutz[num, y] = (float)0;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Unlike the other Add methods, isMiscSecurity objects pass the gate even when they are not
	/// rooms. Positive values follow the same base-row pattern as AddSchmutz, with r =
	/// RoundToInt(sicherheit * 9). Otherwise isSecurity adds over a box 15 columns to each side (19
	/// with mS_.skills[24]), and isMiscSecurity adds along its row; both clamp at 0.
	/// </summary>
	public virtual void AddSicherheit()
	{
		bool m = true;
		if (!isMiscSecurity && !isRoom)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == m)
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		if (sicherheit > (float)0)
		{
			float a = GetSicherheit();
			for (num = x; num < x + mySize; num = num + 1)
			{
				if (!mapScript_.OutOfMap(num, y))
				{
					if (mapScript_.mapErreichbarkeit[num, y] == m)
					{
						mapScript_.mapSicherheit[num, y] = mapScript_.mapSicherheit[num, y] + a * 0.5f;
					}
				}
			}
			int reichweite = Mathf.RoundToInt(sicherheit * 9f);
			for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
			{
				if (!mapScript_.OutOfMap(num, y))
				{
					if (mapScript_.mapErreichbarkeit[num, y] == m)
					{
						mapScript_.mapSicherheit[num, y] = mapScript_.mapSicherheit[num, y] + a * 0.5f;
					}
				}
			}
		}
		else
		{
			if (isSecurity == m)
			{
				int reichweite;
				if (mS_.skills[24] == m)
				{
					reichweite = 19;
				}
				else
				{
					reichweite = 15;
				}
				for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
				{
					for (num2 = y - 6; num2 < y + 7; num2 = num2 + 1)
					{
						if (!mapScript_.OutOfMap(num, num2))
						{
							mapScript_.mapSicherheit[num, num2] = mapScript_.mapSicherheit[num, num2] + sicherheit;
							if (!(mapScript_.mapSicherheit[num, num2] >= (float)0))
							{
								mapScript_.mapSicherheit[num, num2] = (float)0;
							}
						}
					}
				}
			}
			else
			{
				if (isMiscSecurity == m)
				{
					for (num = x - 18; num < x + mySize + 18; num = num + 1)
					{
						if (!mapScript_.OutOfMap(num, y))
						{
							mapScript_.mapSicherheit[num, y] = mapScript_.mapSicherheit[num, y] + sicherheit;
							if (!(mapScript_.mapSicherheit[num, y] >= (float)0))
							{
								mapScript_.mapSicherheit[num, y] = (float)0;
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// A positive qualitaet adds half of GetQuality() on the footprint's base row. It then adds
	/// half again on reachable cells in rows y - 1 to y + myHeight, over a band
	/// RoundToInt(qualitaet * 6) columns to each side. Otherwise, objects without isMiscQuality add
	/// qualitaet over 10 columns to each side and rows y - 5 to y + myHeight + 4. isMiscQuality
	/// objects add it along their row, 18 columns to each side. Both clamp at 0.
	/// </summary>
	public virtual void AddQuality()
	{
		bool m = true;
		if (!isRoom)
		{
			return;
		}
		if (!(constructTimer <= (float)0))
		{
			return;
		}
		if (isOnRenovierung == m)
		{
			return;
		}
		int num = 0;
		int num2 = 0;
		int x = GetX();
		int y = GetY();
		if (qualitaet > (float)0)
		{
			float a = GetQuality();
			for (num = x; num < x + mySize; num = num + 1)
			{
				if (!mapScript_.OutOfMap(num, y))
				{
					if (mapScript_.mapErreichbarkeit[num, y] == m)
					{
						mapScript_.mapQuality[num, y] = mapScript_.mapQuality[num, y] + a * 0.5f;
					}
				}
			}
			int reichweite = Mathf.RoundToInt(qualitaet * 6f);
			num = x - reichweite;
			while (num < x + mySize + reichweite)
			{
				for (num2 = y - 1; num2 < y + myHeight + 1; num2 = num2 + 1)
				{
					if (!mapScript_.OutOfMap(num, num2))
					{
						if (mapScript_.mapErreichbarkeit[num, num2] == m)
						{
							mapScript_.mapQuality[num, num2] = mapScript_.mapQuality[num, num2] + a * 0.5f;
						}
					}
				}
				num = num + 1;
			}
		}
		else
		{
			if (!isMiscQuality)
			{
				int reichweite = 10;
				for (num = x - reichweite; num < x + mySize + reichweite; num = num + 1)
				{
					for (num2 = (int)((float)y - reichweite * 0.5f); num2 < y + myHeight + reichweite * 0.5f; num2 = num2 + 1)
					{
						if (!mapScript_.OutOfMap(num, num2))
						{
							mapScript_.mapQuality[num, num2] = mapScript_.mapQuality[num, num2] + qualitaet;
							if (!(mapScript_.mapQuality[num, num2] >= (float)0))
							{
								mapScript_.mapQuality[num, num2] = (float)0;
							}
						}
					}
				}
			}
			else
			{
				for (num = x - 18; num < x + mySize + 18; num = num + 1)
				{
					if (!mapScript_.OutOfMap(num, y))
					{
						mapScript_.mapQuality[num, y] = mapScript_.mapQuality[num, y] + qualitaet;
						if (!(mapScript_.mapQuality[num, y] >= (float)0))
						{
							mapScript_.mapQuality[num, y] = (float)0;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Sets every construction clip to time 4 / timeToConstruct * elapsed time, so the clip covers
	/// its first 4 seconds over the whole build. With timeToConstruct 24 and constructTimer 12
	/// left, it sits at 2 seconds. A clip that is not playing is started first.
	/// </summary>
	public virtual void SetBuildAnimTime()
	{
		bool m = true;
		if (isSand == m)
		{
			return;
		}
		if (!(timeToConstruct <= (float)0) && UnityScript.Lang.Extensions.get_length(construct) > 0 && (bool)myConstruct_Object)
		{
			Component[] componentsInChildren = myConstruct_Object.GetComponentsInChildren<Animation>();
			int i = 0;
			Component[] array = componentsInChildren;
			for (int length = array.Length; i < length; i++)
			{
				if (!((Animation)(object)array[i]).isPlaying)
				{
					((Animation)(object)array[i]).Play();
				}
				string text = ((Object)((Animation)(object)array[i]).clip).name;
				float num = 4f / timeToConstruct * (timeToConstruct - constructTimer);
				((Animation)(object)array[i])[text].time = num;
			}
		}
	}

	/// <summary>
	/// Sets each construction clip's speed to 0, so the clip only moves when SetBuildAnimTime sets
	/// its time.
	/// </summary>
	public virtual void SetBuildAnimSpeed(float s)
	{
		bool l = true;
		if (isSand == l)
		{
			return;
		}
		if (!(timeToConstruct <= (float)0) && UnityScript.Lang.Extensions.get_length(construct) > 0 && (bool)myConstruct_Object)
		{
			Component[] componentsInChildren = myConstruct_Object.GetComponentsInChildren<Animation>();
			int i = 0;
			Component[] array = componentsInChildren;
			for (int length = array.Length; i < length; i++)
			{
				string text = ((Object)((Animation)(object)array[i]).clip).name;
				((Animation)(object)array[i])[text].speed = (float)0;
			}
		}
	}

	/// <summary>
	/// Finds the lowest row of the contiguous transport column that contains this cell. It scans
	/// down from y and returns the row above the first empty cell; with rows 5 to 8 filled and row
	/// 4 empty, y 8 gives 5. Row 0 is never checked, so a column reaching row 1 yields -1.
	/// </summary>
	public virtual int ErmittleLiftMinEtage()
	{
		int etage = 0;
		int result = -1;
		int x = GetX();
		int y = GetY();
		for (etage = y; etage > 0; etage = etage - 1)
		{
			if (mapScript_.mapTypTransport[x, etage] == -1)
			{
				result = etage + 1;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Mirrors ErmittleLiftMinEtage upward: returns the row below the first empty transport cell,
	/// or -1 if the column reaches the last map row.
	/// </summary>
	public virtual int ErmittleLiftMaxEtage()
	{
		int etage = 0;
		int result = -1;
		int x = GetX();
		int y = GetY();
		for (etage = y; etage < mapScript_.mapY; etage = etage + 1)
		{
			if (mapScript_.mapTypTransport[x, etage] == -1)
			{
				result = etage - 1;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Clears mapLiftWarteetage along the contiguous transport cells below and above this cell,
	/// stopping at the first empty cell in each direction. Row 0 is not cleared.
	/// </summary>
	public virtual void ClearWarteEtage()
	{
		int etage = 0;
		int x = GetX();
		int y = GetY();
		for (etage = y; etage > 0; etage = etage - 1)
		{
			if (mapScript_.mapTypTransport[x, etage] != -1)
			{
				mapScript_.mapLiftWarteetage[x, etage] = false;
				continue;
			}
			break;
		}
		for (etage = y; etage < mapScript_.mapY; etage = etage + 1)
		{
			if (mapScript_.mapTypTransport[x, etage] != -1)
			{
				mapScript_.mapLiftWarteetage[x, etage] = false;
				continue;
			}
			break;
		}
	}

	/// <summary>
	/// Returns the nearest flagged waiting row, searching down from y first (rows above 0) and then
	/// up; returns -1 when none is set.
	/// </summary>
	public virtual int GetWarteEtage()
	{
		bool l = true;
		int etage = 0;
		int x = GetX();
		int y = GetY();
		for (etage = y; etage > 0; etage = etage - 1)
		{
			if (mapScript_.mapLiftWarteetage[x, etage] == l)
			{
				return etage;
			}
		}
		for (etage = y; etage < mapScript_.mapY; etage = etage + 1)
		{
			if (mapScript_.mapLiftWarteetage[x, etage] == l)
			{
				return etage;
			}
		}
		return -1;
	}

	/// <summary>
	/// Finds the lift in mapScript_.arrayLifts at this column whose minY and maxY equal this
	/// column's extent, caches it in myLift and returns it. Returns null when none matches.
	/// </summary>
	public virtual GameObject GetMyLift()
	{
		GameObject result;
		if ((bool)myLift)
		{
			result = myLift;
		}
		else
		{
			int i = 0;
			int x = GetX();
			int minEtage = ErmittleLiftMinEtage();
			int maxEtage = ErmittleLiftMaxEtage();
			for (i = 0; i < UnityScript.Lang.Extensions.get_length(mapScript_.arrayLifts); i = i + 1)
			{
				if ((bool)mapScript_.arrayLifts[i] && mapScript_.GetX(mapScript_.arrayLifts[i]) == x)
				{
					liftScript liftScript = (liftScript)mapScript_.arrayLifts[i].GetComponent(typeof(liftScript));
					if (minEtage == liftScript.minY && maxEtage == liftScript.maxY)
					{
						myLift = mapScript_.arrayLifts[i];
						return mapScript_.arrayLifts[i];
					}
				}
			}
			result = null;
		}
		return result;
	}

	/// <summary>
	/// Applies the upkeep skill as a percentage discount and rounds: unterhaltskosten 200 with a
	/// skill of 10 gives 200 * 0.9 = 180.
	/// </summary>
	public virtual int CalcUnterhaltungskosten()
	{
		if (!mS_)
		{
			FindScript();
		}
		float faktor = ((float)100 - mS_.SKILL_GetUnterhaltungskosten()) * 0.01f;
		return Mathf.RoundToInt((float)unterhaltskosten * faktor);
	}

	/// <summary>
	/// Renovation costs 30 percent of preis, reduced by the skill percentage: preis 1000 with a
	/// skill of 20 gives 1000 * 0.3 * 0.8 = 240.
	/// </summary>
	public virtual int CalcRenovierungskosten()
	{
		if (!mS_)
		{
			FindScript();
		}
		float faktor = ((float)100 - mS_.SKILL_GetRenovierungskosten()) * 0.01f;
		return Mathf.RoundToInt((float)preis * 0.3f * faktor);
	}

	/// <summary>
	/// Both category checks require isRoom; GetConstructBoost, GetZahlung and GetSchmutz use them.
	/// </summary>
	public virtual bool IsAttraktion()
	{
		bool b = true;
		return (isRoom && (isCinema == b || isCasino == b || isPool == b || isSeeworld == b || isKunstausstellung == b || isSpielhalle == b || isFitnessstudio == b || isZoo == b || isBuecherei == b || isSternenwarte == b || isDisco == b || isBotanGarten == b || isTheater == b || isKirche == b || isHubschrauber == b || isBaloon == b || isMuseum == b || isBallraum == b || isDachterasse == b));
	}

	public virtual bool IsService()
	{
		bool b = true;
		return (isRoom && (isWaschsalon == b || isMedicalCenter == b || isKlo == b || isServer == b || isLagerraum == b || isParking == b || isSecurity == b || isRecycling == b || isFeuerwehr == b || isInstandhaltung == b || isBunker == b || isBank == b || isKonferenzraum == b || isHotelreinigung == b || isUBahn == b || isStrom == b || isWasser == b || isMultimedia == b || isReinigung == b || isPost == b || isAutovermietung == b));
	}

	public virtual float GetZustand()
	{
		return zustand;
	}

	/// <summary>
	/// When zustand reaches 0, a room with a renovation prefab enters renovation. Its occupant is
	/// sent outside and the current tile is hidden, which needs gfxIndex to be set. Map effects are
	/// then recomputed, and the renovation object is built once and supplies the doors. The block
	/// runs again if that object goes missing. Once zustand is positive again, any leftover
	/// renovation object is destroyed.
	/// </summary>
	public virtual void UpdateRenovierung()
	{
		if (!(zustand > (float)0))
		{
			if (!isRoom)
			{
				return;
			}
			if (UnityScript.Lang.Extensions.get_length(renovierung) <= 0)
			{
				return;
			}
			if (!isOnRenovierung || !myRenovierung_Object)
			{
				isOnRenovierung = true;
				if ((bool)myMieterScript_)
				{
					myMieterScript_.MoveOutside();
					myMieterScript_.SetOutside();
				}
				DisableTileForce(tiles[gfxIndex]);
				mapScript_.UpdateRoomAuswirkungen();
				if (!myRenovierung_Object)
				{
					myRenovierung_Object = (GameObject)Object.Instantiate(renovierung[0], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
					myRenovierung_Object.transform.parent = base.gameObject.transform;
					myRenovierung_Object.transform.eulerAngles = new Vector3((float)0, (float)180, (float)0);
					myRenovierung_Object.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
					FindDoors(myRenovierung_Object);
					mapScript_.updateAllRoomGFX = true;
				}
			}
		}
		else
		{
			if ((bool)myRenovierung_Object)
			{
				Object.Destroy(myRenovierung_Object);
			}
		}
	}

	/// <summary>
	/// Ends a renovation. Unless kostenlos is set, it charges CalcRenovierungskosten with AddMoney
	/// argument 7; if money is short it aborts, showing an error only for manual calls. It then
	/// restores zustand to 100, clears the renovation, dirty and maintenance flags, and picks a
	/// tile with SetGFX. The next UpdateRenovierung removes the renovation object itself.
	/// </summary>
	public virtual void Renoviere(bool automatic, bool kostenlos)
	{
		if (!isOnRenovierung)
		{
			return;
		}
		int kosten = CalcRenovierungskosten();
		if (!mS_.tS_)
		{
			return;
		}
		if (!kostenlos)
		{
			if (kosten > mS_.money)
			{
				if (!automatic)
				{
					StartCoroutine(menuScript_.ShowBuildErrorText(mS_.tS_.text[116]));
					menuScript_.PlaySound(18, true);
				}
				return;
			}
			mS_.AddMoney((long)(-kosten), 7);
			StartCoroutine(CreateFlyingUnterhaltungskosten(kosten));
		}
		zustand = 100f;
		isOnRenovierung = false;
		hotelSchmutzig = false;
		instandhaltungUnterwegs = false;
		SetGFX();
		if (IsVisible())
		{
			GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabsParticle[9], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
			gameObject.transform.position = base.transform.position;
			Vector3 position = gameObject.transform.position;
			position.x += mySize * 0.5f - 0.5f;
			gameObject.transform.position = position;
			gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)0, (float)0);
			timerShowNewMieter = 0.5f;
		}
		mapScript_.updateAllRoomGFX = true;
	}

	/// <summary>
	/// Clears hotelSchmutzig and hotelfrauUnterwegs on a dirty hotel room. SetGFX then shows tile
	/// 0, or tile 1 if the room is occupied.
	/// </summary>
	public virtual void HotelReinigung()
	{
		if (!isHotel)
		{
			return;
		}
		if (!hotelSchmutzig)
		{
			return;
		}
		if (!mS_.tS_)
		{
			return;
		}
		hotelfrauUnterwegs = false;
		hotelSchmutzig = false;
		SetGFX();
		if (IsVisible())
		{
			GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabsParticle[21], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
			gameObject.transform.position = base.transform.position;
			Vector3 position = gameObject.transform.position;
			position.x += mySize * 0.5f - 0.5f;
			gameObject.transform.position = position;
			gameObject.transform.eulerAngles = new Vector3((float)(-90), (float)0, (float)0);
			timerShowNewMieter = 0.5f;
		}
	}

	/// <summary>
	/// Builds the construction object once from construct[0], turned 180 degrees about y and placed
	/// at the local origin.
	/// </summary>
	public virtual void CreateConstructObject()
	{
		if (!myConstruct_Object)
		{
			myConstruct_Object = (GameObject)Object.Instantiate(construct[0], new Vector3((float)0, (float)0, (float)0), Quaternion.identity);
			myConstruct_Object.transform.parent = base.gameObject.transform;
			myConstruct_Object.transform.eulerAngles = new Vector3((float)0, (float)180, (float)0);
			myConstruct_Object.transform.localPosition = new Vector3((float)0, (float)0, (float)0);
		}
	}

	public virtual void ActivateDistanceQuad()
	{
		if (!distanceQuad)
		{
			return;
		}
		if (!distanceQuad.activeSelf)
		{
			distanceQuad.SetActive(true);
		}
	}

	/// <summary>
	/// Hides the distance quad on each fixed update unless this object is the one selected in
	/// either menuScript_ room panel; ActivateDistanceQuad shows it again.
	/// </summary>
	public virtual void UpdateDistanceQuad()
	{
		bool a = true;
		if (!distanceQuad)
		{
			return;
		}
		if (menuScript_.selected_Update_Panel_RoomEigener == this)
		{
			return;
		}
		if (menuScript_.selected_Update_Panel_RoomMiete == this)
		{
			return;
		}
		if (distanceQuad.activeSelf == a)
		{
			distanceQuad.SetActive(false);
		}
	}

	/// <summary>
	/// Only isOffice and isShop rooms close, and only when mS_.wochentag is 3.
	/// </summary>
	public virtual bool GetWochenendeClosed()
	{
		bool b = true;
		int result;
		if (mS_.wochentag == 3)
		{
			if (isOffice == b)
			{
				result = 1;
			}
			else
			{
				if (isShop == b)
				{
					result = 1;
				}
				else
				{
					result = 0;
				}
			}
		}
		else
		{
			result = 0;
		}
		return result != 0;
	}

	/// <summary>
	/// Returns laerm unchanged in both branches; a non-negative value only makes it call FindScript
	/// first.
	/// </summary>
	public virtual float GetLaerm()
	{
		float result;
		if (!(laerm >= (float)0))
		{
			result = laerm;
		}
		else
		{
			if (!mS_)
			{
				FindScript();
			}
			result = laerm;
		}
		return result;
	}

	/// <summary>
	/// A non-negative schmutz drops by 20 percent when the room's category skill is owned:
	/// skills[52] for isRestaurant, 53 for IsAttraktion, 54 for IsService. 0.5 becomes 0.4;
	/// negative values pass through unchanged.
	/// </summary>
	public virtual float GetSchmutz()
	{
		bool c = true;
		float result;
		if (!(schmutz >= (float)0))
		{
			result = schmutz;
		}
		else
		{
			if (!mS_)
			{
				FindScript();
			}
			bool skillBonus = false;
			if (isRestaurant == c && mS_.skills[52] == c)
			{
				skillBonus = true;
			}
			if (IsAttraktion() == c && mS_.skills[53] == c)
			{
				skillBonus = true;
			}
			if (IsService() == c && mS_.skills[54] == c)
			{
				skillBonus = true;
			}
			result = (skillBonus != c) ? schmutz : (schmutz * 0.8f);
		}
		return result;
	}

	public virtual float GetQuality()
	{
		return qualitaet;
	}

	public virtual float GetSicherheit()
	{
		return sicherheit;
	}

	/// <summary>
	/// Creates the type-color helper from mS_.prefabMisc[4] as a child, binds it to this object and
	/// registers it in mapScript_.arrTypColorScript. Only rooms that are not sand or transport get
	/// one.
	/// </summary>
	public virtual void CreateTypColor()
	{
		bool c = true;
		if (!isRoom)
		{
			return;
		}
		if (isSand == c)
		{
			return;
		}
		if (isTreppe == c)
		{
			return;
		}
		if (isLift == c)
		{
			return;
		}
		GameObject gameObject = (GameObject)Object.Instantiate(mS_.prefabMisc[4]);
		gameObject.transform.parent = base.gameObject.transform;
		typColorScript typColorScript = (typColorScript)gameObject.GetComponent(typeof(typColorScript));
		typColorScript.InitTypColor(this);
		mapScript_.arrTypColorScript.Add(typColorScript);
		typColorScript.UpdateMe();
	}

	/// <summary>
	/// Random.Range with ints excludes 14, so betretenMin is 6 to 13 and betretenMax is 14 to 21.
	/// </summary>
	public virtual void SetRandomOeffnungszeiten()
	{
		bool a = true;
		if (isOffice == a)
		{
			betretenMin = Random.Range(6, 14);
			betretenMax = betretenMin + 8;
		}
		else
		{
			if (isShop == a)
			{
				betretenMin = Random.Range(6, 14);
				betretenMax = betretenMin + 8;
			}
		}
	}

	/// <summary>
	/// Returns 125 percent of verkauf, truncated: 999 gives 1248.
	/// </summary>
	public virtual int GetReuckkaufPreis()
	{
		return (int)((float)verkauf * 1.25f);
	}
}
