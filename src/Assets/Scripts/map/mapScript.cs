/*
 * Keeps a grid of the building area in parallel mapX by mapY arrays (object type, ID, script,
 * reachability and per-cell influence values) and rebuilds cached lists of objects, characters,
 * lights and spawn points from tagged scene objects. Start allocates the grids before anything
 * writes to them, fetches the sibling scripts, then clears the map and creates the overlay
 * textures, the init prefab and the background skyline. Unless a savegame is loading, Update
 * refreshes the per-frame target lists and utility shortages each frame and ticks objects on
 * separate visible and invisible timers. The heavy rescan in UpdateAllRoomGFX runs only after
 * CreateObject or CreateObjectFromSavegame has set updateAllRoomGFX, and it recomputes
 * reachability first because supply totals, construction value, spawn points and the minimap all
 * read mapErreichbarkeit. CreateObject charges the price, may recursively add floors, lobbies,
 * bridges and sand-row floors around the new object, and calls SetMapArrays on it last.
 */
using UnityEngine;
using System.Collections;
using UnityScript.Lang;

[System.Serializable]
public class mapScript : MonoBehaviour
{
    // --- Diese Variablen sind Standard im mapScript (immer die Selben) ---
    public int mapX = 300;                                                      // Die X Größe der Map
    public int mapY = 120;                                                      // Die Y Größe der Map
    public int initBuildingX = 20;                                              // Ab wie vielen Metern das Initgebäude gebaut wird
    public int initBuildingY = 20;                                              // Ab wie vielen Metern das Initgebäude gebaut wird
    /// <summary>
    /// Type constant per cell; after InitNewMap every cell holds menuScript.LEER, and
    /// CreateObject's neighbour rules, DrawMinimap and the reachability walks read it to tell sand,
    /// floor, lobby and bridge cells apart.
    /// </summary>
    public int[,] mapTyp;                                                       // Welcher Typ
    /// <summary>
    /// Transport type per cell, read by the reachability pass through IsIDTreppe and IsIDLift.
    /// </summary>
    public int[,] mapTypTransport;
    public objectScript[,] mapObjectScript;                                     // Welches Script ist am Feld
    /// <summary>
    /// -1 marks an empty cell after InitNewMap; the reachability walks stop at the first -1, and
    /// DrawMinimap counts only IDs above 0 as occupied.
    /// </summary>
    public int[,] mapID;                                                        // Welche Objekt-ID ist an der Stelle
    public int[,] mapIDTransport;                                              // Welche Objekt-ID ist an der Stelle
    public GameObject[,] mapObjectTransport;                                    // In der GameObject liegt, welche ObjektID wo liegt
    /// <summary>
    /// Rebuilt from scratch by UpdateErreichbarkeitsArray, where row 10 is always set; construction
    /// value, spawn filtering and the minimap read it.
    /// </summary>
    public bool[,] mapErreichbarkeit;                                           // Welche Wohnungen sind mit dem Lift erreichbar
    public bool[,] mapWaitForLift;                                              // Liftkoordinaten auf denen gewartet wird
    public bool[,] mapWaitForLiftInner;                                         // Innere Liftkoordinaten auf denen gewartet wird
    public bool[,] mapLiftClose;                                                // Stimmt der Aufzug der in der Mitte steht mit dem Aufzug der Beginnt überein? Wenn nein, kann Person nicht im Aufzug stehen bleiben
    public bool[,] mapLiftWarteetage;                                           // Liftarray mit den Koordinaten der Etagen auf denen Personen auf den Lift warten
    public bool[,] mapFreeDach;
    /// <summary>
    /// Noise, security, quality and dirt grids are zeroed and refilled through the objects' Add
    /// calls in UpdateRoomAuswirkungen; DrawStatsViewTexture scales them by five into levels.
    /// </summary>
    public float[,] mapLaerm;
    /// <summary>
    /// Not cleared by UpdateRoomAuswirkungen; PersonenaufkommenMinimieren decays it instead,
    /// halving values above 0.5 and zeroing the rest.
    /// </summary>
    public float[,] mapPersonenaufkommen;
    public float[,] mapPersonenaufkommenTag;
    public float[,] mapZufriedenheit;
    public float[,] mapSicherheit;
    public float[,] mapQuality;
    public float[,] mapSchmutz;
    /// <summary>
    /// Marks cells occupied by a visible character and its left and right neighbour; FindAllObjects
    /// and FindAllChars reallocate it empty before it is refilled.
    /// </summary>
    public bool[,] mapPerson;
    /// <summary>
    /// Litter object per cell, spawned and removed by UpdateMuell according to the dirt grid.
    /// </summary>
    public GameObject[,] mapMuell;
    public bool[,] mapInstandhaltung;
    public bool[,] mapFeuerwehr;
    public bool[,] mapEssen;
    public bool[,] mapHotelreinigung;
    public bool[,] mapLager;
    public bool[,] mapServer;
    public bool[,] mapWC;
    public bool[,] mapMedic;
    public bool[,] mapWaschsalon;
    public bool[,] mapKonferenzraum;
    public bool[,] mapBank;
    public bool[,] mapBunker;
    // -----------------------

    // -----------------------------------
    // --- Alle Gameobjects im Mapscript ---
    // -----------------------------------
    public GameObject[] objectPrefabs;                                          // Array mit den ganzen Objekten im mapScript
    public int[] maxObjects;                                                    // Array mit den maximalen Objekten eines Typen
    /// <summary>
    /// Number of current objects per type index, sized to maxObjects and recounted on every
    /// UpdateAllRoomGFX pass.
    /// </summary>
    private int[] amountObjects;
    public GameObject[] liftPrefabs;                                            // Array mit den Visuellen fahrenden Liften
    public GameObject[] initPrefabs;
    public GameObject[] activateGameObjects;                                    // Activate GameObjects onStart, like Menu etc.

    // --- Colors ---
    public Color[] infoColors;                                                  // Colors for Infoview
    public Color[] minimapColors;                                               // Colors for Minimap
    // ------------

    // --- Skyline ---
    public GameObject backgroundSkyline;
    public GameObject[] backgroundTowers;
    // ---------------

    // --- Chars ---
    public Array charSpawns;
    // -------------

    // -----------------------------------
    

    // ---------------------------------
    // --- Alle Scripts im Mapscript ---
    // ---------------------------------
    initScript init_;
    menuScript menuScript_;
    mainScript mS_;
    saveScript saveS_;
    cameraScript cameraS_;
    auftragsScript auftragsS_;
    settingsScript settings_;
    // ---------------------------------

    // --------------------------------------------------------------
    // --- Alle im Random genutzten Variablen (müssen onUpdate neu bestimmt werden) ---
    // -----------------------------------
    public GameObject[] arrayLifts;
    /// <summary>
    /// Objects tagged Char, with their scripts at the same index in arrayCharsScripts; FindAllChars
    /// refills both, and a destroyed object leaves a null script slot.
    /// </summary>
    public GameObject[] arrayChars;
    public charScript[] arrayCharsScripts;
    public GameObject[] arrayCharsOutside;
    public charScript[] arrayCharsOutsideScripts;
    /// <summary>
    /// Every object tagged Object, with its objectScript at the same index in arrayObjectScripts;
    /// FindAllObjects indexes both with one counter, so they have to be rebuilt together, as
    /// UpdateAllRoomGFX does.
    /// </summary>
    public GameObject[] arrayObjects;
    public objectScript[] arrayObjectScripts;
    public Array arrayRoomsForRandom = new Array();                                   // Alle Zimmer die random FZ aufgerufen werden können
    public Array arrayRestaurants = new Array();
    public Array arrayAttraktionen = new Array();
    /// <summary>
    /// Rooms under renovation, collected again each frame by FindAllObjects, like the dirty
    /// untenanted hotel rooms in the next list.
    /// </summary>
    public Array arrayIsOnRenovierung = new Array();
    public Array arrayHotelSchmutzig = new Array();
    public Array arrayLobby = new Array();
    /// <summary>
    /// Visible characters and their scripts, collected each frame by FindAllObjects;
    /// arrCharsScriptsVisible is the typed copy of the script list.
    /// </summary>
    public Array arrayCharsVisible = new Array();
    public Array arrayCharsScriptsVisible = new Array();
    public charScript[] arrCharsScriptsVisible;
    // --------------------------------------------------------------

    // --- Statisch am mapScript (NIE onUpdate oder Main ändern) ---
    public Array arrTypColorScript = new Array();
    /// <summary>
    /// Replaced by FindStandaloneLights each time UpdateAllRoomGFX rescans, and may hold null
    /// entries for lights without a lightScript.
    /// </summary>
    public Array arrLightsStandalone = new Array();                             // Static: Lights that are NOT inside an Room -> not used to update within a room (from objectScript)
    // -------------------------------------------------------------

    [HideInInspector]
    public bool disableCosts = false;            // if this is true, we wont pay for construction (useful for savegamebuildings)
    [HideInInspector]
    public bool disableContructionTime = false;  // if this is true, we wont wait for construction (useful for savegamebuildings)


    /// <summary>
    /// Seconds since visible objects were last ticked; Update resets it once it reaches
    /// mS_.tickTimerObjectsVisible, after both update passes have read it.
    /// </summary>
    float tickTimerVisible;
    /// <summary>
    /// Same as tickTimerVisible, for objects that are not visible, against
    /// mS_.tickTimerObjectsInvisible.
    /// </summary>
    float tickTimerInvisible;
    float updateRoomAuswirkungenTimer;
    [HideInInspector]
    public bool updateAllRoomGFX = true;
    [HideInInspector]
    public bool findAllChars = true;
    float checkRessourcenTimer;
    [HideInInspector]
    public int newObjectID = -1;

    /// <summary>
    /// Seconds accumulated toward the next once-a-second call in Update_1Sekunde.
    /// </summary>
    float update_1Sekunde_Timer;
    /// <summary>
    /// One pixel per map cell; Start creates it and DrawStatsViewTexture paints it.
    /// </summary>
    Texture2D statsViewTexture = null;
    /// <summary>
    /// One pixel per map cell; Start creates it and DrawMinimap paints it.
    /// </summary>
    Texture2D minimapTexture = null;
    /// <summary>
    /// Order matters: the grids must exist before InitNewMap writes them, and menuScript_ must be
    /// fetched before the texture methods, which hand their textures to objects held by it.
    /// </summary>
    public virtual void Start()
    {
        CreateMapArrays();

        saveS_ = GetComponent(typeof(saveScript)) as saveScript;
        init_ = GetComponent(typeof(initScript)) as initScript;
        menuScript_ = GetComponent(typeof(menuScript)) as menuScript;
        mS_ = GetComponent(typeof(mainScript)) as mainScript;
        auftragsS_ = GetComponent(typeof(auftragsScript)) as auftragsScript;
        settings_ = GetComponent(typeof(settingsScript)) as settingsScript;
        // Needs a scene object named Camera carrying a cameraScript.
        cameraS_ = GameObject.Find("Camera").GetComponent(typeof(cameraScript)) as cameraScript;
        CreateStatisticTexturen();
        CreateMinimapTexture();

        // Clears every grid cell to empty without laying sand.
        InitNewMap(false);

        InitObjects();
        ActivateGameObjects();
        CreateSkyline();
    }

    /// <summary>
    /// Allocates every per-cell grid at the current mapX by mapY size, 300 by 120 by default;
    /// calling it again replaces all grids with empty ones and drops every reference they held.
    /// </summary>
    public virtual void CreateMapArrays()
    {
        mapTyp = new int[mapX, mapY];
        mapTypTransport = new int[mapX, mapY];
        mapObjectScript = new objectScript[mapX, mapY];
        mapID = new int[mapX, mapY];
        mapIDTransport = new int[mapX, mapY];
        mapObjectTransport = new GameObject[mapX, mapY];

        mapErreichbarkeit = new bool[mapX, mapY];
        mapWaitForLift = new bool[mapX, mapY];
        mapWaitForLiftInner = new bool[mapX, mapY];
        mapLiftClose = new bool[mapX, mapY];
        mapLiftWarteetage = new bool[mapX, mapY];
        mapFreeDach = new bool[mapX, mapY];

        mapLaerm = new float[mapX, mapY];
        mapPersonenaufkommen = new float[mapX, mapY];
        mapPersonenaufkommenTag = new float[mapX, mapY];
        mapZufriedenheit = new float[mapX, mapY];
        mapSicherheit = new float[mapX, mapY];
        mapQuality = new float[mapX, mapY];
        mapSchmutz = new float[mapX, mapY];

        mapPerson = new bool[mapX, mapY];
        mapMuell = new GameObject[mapX, mapY];

        mapInstandhaltung = new bool[mapX, mapY];
        mapFeuerwehr = new bool[mapX, mapY];
        mapEssen = new bool[mapX, mapY];
        mapHotelreinigung = new bool[mapX, mapY];
        mapLager = new bool[mapX, mapY];
        mapServer = new bool[mapX, mapY];
        mapWC = new bool[mapX, mapY];
        mapMedic = new bool[mapX, mapY];
        mapWaschsalon = new bool[mapX, mapY];
        mapKonferenzraum = new bool[mapX, mapY];
        mapBank = new bool[mapX, mapY];
        mapBunker = new bool[mapX, mapY];
    }

    /// <summary>
    /// Turns on each listed object and skips empty slots.
    /// </summary>
    public virtual void ActivateGameObjects()
    {
        for (int a = 0; a < activateGameObjects.Length; a++)
            if (activateGameObjects[a])
                activateGameObjects[a].SetActive(true);
    }

    /// <summary>
    /// Lays rows of random background towers under backgroundSkyline; each row starts at x = -60
    /// and advances by the width of the chosen tower, so rows end at different x.
    /// </summary>
    public virtual void CreateSkyline()
    {
        float posX = 0;
        for (int r = 0; r < 6; r++)
        {
            // Only r values 0, 1, 3 and 5 fall through to build a row; 2 and 4 continue to the
            // next r, which leaves no towers at depths 120 and 160.
            switch (r)
            {
                case 0:
                    break;
                case 1:
                    break;
                case 2:
                    continue;
                case 3:
                    break;
                case 4:
                    continue;
                case 5:
                    break;
                default:
                    continue;
            }

            posX = 0;
            // Each row that is built gets 43 towers.
            for (int i = 0; i < 43; i++)
            {
                int typ = UnityEngine.Random.Range(0, backgroundTowers.Length);
                GameObject newObject = Instantiate(backgroundTowers[typ]);

                // Depth grows by 20 per row index, so the built rows sit at z = 80, 100, 140 and
                // 180; all towers share a base height of 18.7.
                newObject.transform.position = new Vector3(-60 + posX, 18.7f, 80 + r * 20);
                newObject.transform.parent = backgroundSkyline.transform;
                // Moves the next tower's x on by this type's width of 9 to 14 units; types 0, 5
                // and 6 in a row, for example, put towers at x = -60, -51 and -38.
                switch (typ)
                {
                    case 0:
                        posX += 9;
                        break;
                    case 1:
                        posX += 9;
                        break;
                    case 2:
                        posX += 9;
                        break;
                    case 3:
                        posX += 11;
                        break;
                    case 4:
                        posX += 11;
                        break;
                    case 5:
                        posX += 13;
                        break;
                    case 6:
                        posX += 14;
                        break;
                    case 7:
                        posX += 10;
                        break;
                    case 8:
                        posX += 10;
                        break;
                    case 9:
                        posX += 10;
                        break;
                    case 10:
                        posX += 10;
                        break;
                    case 11:
                        posX += 10;
                        break;
                    case 12:
                        posX += 9;
                        break;
                }



            }
        }
    }

    /// <summary>
    /// Runs the whole per-frame pipeline; while mS_.loadSavegame is true it returns at once, so no
    /// timers advance and no lists are rebuilt during loading.
    /// </summary>
    public void Update()
    {
        if (mS_.loadSavegame == true)
            return;

        // Optimierung
        tickTimerVisible += Time.deltaTime;
        tickTimerInvisible += Time.deltaTime;

        // Rebuilds the per-frame target lists and utility shortages from the arrays filled by the
        // last UpdateAllRoomGFX pass, which is started later in this method.
        FindAllObjects();
        // Started every frame, but it does work only while findAllChars is set.
        StartCoroutine(FindAllChars());
        // Update all lights inside rooms
        UpdateStandaloneLights();

        // The fixed pass runs before the normal pass, and both compare the same timers, which are
        // reset only at the end of Update, so an object due this frame gets FixedUpdateMe and then
        // UpdateMe with the same elapsed time.
        UpdateAllObjectsFixed();
        menuScript_.UpdateMe();
        UpdateAllObjects();
        Update_1Sekunde(false);
        // Started every frame, but it does work only while updateAllRoomGFX is set.
        StartCoroutine(UpdateAllRoomGFX());


        CheckRessourcen();
        settings_.SetTickRate();
        // Resets come last, after every pass has read the timers; with a threshold of 0.1 and 0.04
        // second frames, for example, the timer reads 0.12 on the third frame, visible objects get
        // UpdateMe(0.12), and counting starts again from 0.
        if (tickTimerVisible >= mS_.tickTimerObjectsVisible)
            tickTimerVisible = 0;
        if (tickTimerInvisible >= mS_.tickTimerObjectsInvisible)
            tickTimerInvisible = 0;
    }
    
    /// <summary>
    /// Builds a fixed starter layout free of charge and without build time after waiting one frame;
    /// the flags are restored at the end so later placements are charged again.
    /// </summary>
    public virtual IEnumerator CreateSimpleBuilding() //User of this function: initScript
    {
        // Wait 1 Frame
        yield return null;
        disableCosts = true;
        disableContructionTime = true;

        int x = 0;
        int y = 0;

        x = 130;
        // The loop body puts a lobby on row 10 and the increment step puts a floor on row 11
        // before x++, so columns 130 to 152 each get both, 23 tiles of each.
        for (; x < 153; CreateObject(menuScript.FLOOR, x, 11, false), x++)
            CreateObject(menuScript.LOBBY, x, 10, false);

        // A stair on row 10 lets the reachability pass go from the ground row up to row 11, and
        // the one on row 9 lets it reach row 9 from row 10.
        CreateObject(menuScript.STAIR_1, 146, 9, false);
        CreateObject(menuScript.STAIR_1, 146, 10, false);
        // The remaining pieces go on row 9, chosen by raw type index.
        CreateObject(54, 142, 9, false);
        CreateObject(78, 147, 9, false);
        CreateObject(77, 149, 9, false);
        CreateObject(76, 151, 9, false);



        disableCosts = false;
        disableContructionTime = false;
    }

    /// <summary>
    /// Visible and invisible objects are ticked on separate timers, and each object gets its
    /// group's full elapsed time as its step, so with a higher invisible threshold those objects
    /// update less often with larger steps; entries for destroyed objects test false and are
    /// skipped.
    /// </summary>
    public virtual void UpdateAllObjects() //User of this function: mapScript
    {
        if (tickTimerVisible >= mS_.tickTimerObjectsVisible)
            for (int i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i] && arrayObjectScripts[i].IsVisible()==true)
                    arrayObjectScripts[i].UpdateMe(tickTimerVisible);
        if (tickTimerInvisible >= mS_.tickTimerObjectsInvisible)
            for (int i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i] && arrayObjectScripts[i].IsVisible() == false)
                    arrayObjectScripts[i].UpdateMe(tickTimerInvisible);
    }

    /// <summary>
    /// Same visible and invisible split as UpdateAllObjects, but calls FixedUpdateMe; Update runs
    /// it first.
    /// </summary>
    public virtual void UpdateAllObjectsFixed() //User of this function: mapScript
    {
        if (tickTimerVisible >= mS_.tickTimerObjectsVisible)
            for (int i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i] && arrayObjectScripts[i].IsVisible() == true)
                    arrayObjectScripts[i].FixedUpdateMe(tickTimerVisible);
        if (tickTimerInvisible >= mS_.tickTimerObjectsInvisible)
            for (int i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i] && arrayObjectScripts[i].IsVisible() == false)
                    arrayObjectScripts[i].FixedUpdateMe(tickTimerInvisible);
    }

    /// <summary>
    /// Recomputes the per-cell influence grids by clearing them and letting every object in
    /// arrayObjectScripts add its part, so the result reflects only the objects found by the last
    /// rescan; UpdateAllRoomGFX calls it after rebuilding that array.
    /// </summary>
    public virtual void UpdateRoomAuswirkungen() //User of this function: mapScript
    {
        for (int x = 0; x < mapX; x++)
        {
            for (int y = 0; y < mapY; y++)
            {
                mapLaerm[x, y] = 0;
                mapSicherheit[x, y] = 0;
                mapQuality[x, y] = 0;
                mapSchmutz[x, y] = 0;

                mapFeuerwehr[x, y] = false;
                mapEssen[x, y] = false;
                mapLager[x, y] = false;
                mapServer[x, y] = false;
                mapWC[x, y] = false;
                mapMedic[x, y] = false;
                mapWaschsalon[x, y] = false;
                mapKonferenzraum[x, y] = false;
                mapBank[x, y] = false;
                mapBunker[x, y] = false;
            }
        }

        // Each object writes its own effects into the shared grids, which start from cleared
        // values on every pass.
        for (int i = 0; i < arrayObjectScripts.Length; i++)
            if (arrayObjectScripts[i])
            {
                arrayObjectScripts[i].AddLaerm();
                arrayObjectScripts[i].AddSchmutz();
                arrayObjectScripts[i].AddSicherheit();
                arrayObjectScripts[i].AddQuality();

                arrayObjectScripts[i].AddInstandhaltung();
                arrayObjectScripts[i].AddHotelreinigung();
                arrayObjectScripts[i].AddFeuerwehr();
                arrayObjectScripts[i].AddBeschwerdeRoom();
            }
    }

    /// <summary>
    /// True for a visible, non-transport object that still has construct entries and a
    /// constructTimer of 0 or more; UpdateAllRoomGFX also treats constructTimer 0 or more as not
    /// yet finished.
    /// </summary>
    public virtual bool CheckBauAmbienceSound(objectScript oS_)
    {
        return oS_.IsVisible() && (oS_.construct.Length > 0) && oS_.constructTimer>=0 && oS_.IsTransport() == false;
    }


    /// <summary>
    /// Ticks every collected standalone light with the frame time; null entries and entries that
    /// are not a lightScript are skipped, because the as-cast yields null for them.
    /// </summary>
    public virtual void UpdateStandaloneLights() //User of this function: mapScript
    {
        if (arrLightsStandalone == null) return;
        for (int i = 0; i < arrLightsStandalone.length; i++)
        {
            lightScript standaloneLight = arrLightsStandalone[i] as lightScript;
            if (standaloneLight)
            {
                standaloneLight.UpdateMe(Time.deltaTime);

            }
        }
    }

    /// <summary>
    /// Waits one frame, then replaces the list with every Light-tagged object whose root is not
    /// tagged Object, which leaves out lights inside objects; until that frame passes, the previous
    /// list stays in use.
    /// </summary>
    public virtual IEnumerator FindStandaloneLights()
    {
        // Wait 1 Frame
        yield return null;
        arrLightsStandalone = new Array();
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Light");
        for (int i = 0; i < gos.Length; i++)
        {
            if (gos[i].transform.root.tag == "Object") continue;
            // GetComponent returns null when the light has no lightScript; that null is stored and
            // later skipped by UpdateStandaloneLights.
            arrLightsStandalone.Add((lightScript)gos[i].GetComponent(typeof(lightScript)));
        }
    }

    /// <summary>
    /// Full rescan, done only while updateAllRoomGFX is set: reachability first, then object
    /// arrays, type counts, prestige, supply capacity and construction value, then spawns, minimap
    /// and influence grids; after one frame every object refreshes its graphics and
    /// dissatisfaction, and the flag is cleared.
    /// </summary>
    public virtual IEnumerator UpdateAllRoomGFX()
    {
        if (updateAllRoomGFX == true)
        {
            int i = 0;
            // Must come before the loop below, which tests mapErreichbarkeit for the construction
            // value, and before FindCharSpawns and DrawMinimap, which read it too.
            UpdateErreichbarkeitsArray();
            // Counts and totals start from zero here because the loop only adds to them; without
            // these resets every pass would add to the previous totals.
            amountObjects = new int[maxObjects.Length];
            arrayObjects = GameObject.FindGameObjectsWithTag("Object");
            arrayObjectScripts = new objectScript[arrayObjects.Length];
            arrayLobby = new Array();
            arrayLifts = GameObject.FindGameObjectsWithTag("Lift");
            // The light list is replaced one frame later, not here.
            StartCoroutine(FindStandaloneLights());
            menuScript_.prestigeGesamt = 0;
            mS_.constructionValue = 0;
            mS_.strom = 0;
            mS_.wasser = 0;
            mS_.multimedia = 0;
            for (i = 0; i < arrayObjects.Length; i++)
                if (arrayObjects[i])
                {
                    arrayObjectScripts[i] = arrayObjects[i].GetComponent(typeof(objectScript)) as objectScript;
                    // The object's typ indexes amountObjects, so every type in use must be below
                    // maxObjects.Length.
                    amountObjects[arrayObjectScripts[i].typ]++;
                    menuScript_.prestigeGesamt += arrayObjectScripts[i].prestige;
                    if (arrayObjectScripts[i].isLobby==true)
                    {
                        arrayLobby.Push(arrayObjectScripts[i]);
                    }
                    // Only finished objects (constructTimer below 0) that are not under renovation
                    // add capacity, 60 each; two finished power objects give mS_.strom = 120,
                    // which FindAllObjects then compares with consumption.
                    if (arrayObjectScripts[i].isStrom == true && arrayObjectScripts[i].constructTimer < 0 && arrayObjectScripts[i].isOnRenovierung == false)
                        mS_.strom += 60;
                    if (arrayObjectScripts[i].isWasser == true && arrayObjectScripts[i].constructTimer < 0 && arrayObjectScripts[i].isOnRenovierung == false)
                        mS_.wasser += 60;
                    if (arrayObjectScripts[i].isMultimedia == true && arrayObjectScripts[i].constructTimer < 0 && arrayObjectScripts[i].isOnRenovierung == false)
                        mS_.multimedia += 60;
                    // Unfinished, reachable, non-sand, non-transport objects add to
                    // constructionValue by their flags, 0.1 each and 0.4 for a room; the checks
                    // are independent, so an object flagged both isRoom and isBrandschutz adds
                    // 0.5.
                    if (arrayObjectScripts[i].constructTimer >= 0 && arrayObjectScripts[i].isSand == false && mapErreichbarkeit[arrayObjectScripts[i].GetX(), arrayObjectScripts[i].GetY()] == true && arrayObjectScripts[i].IsTransport() == false)
                    {
                        if (arrayObjectScripts[i].isFloor == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isLobby == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isSkyLobby == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isBruecke == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isRoom == true)
                            mS_.constructionValue += 0.4f;
                        if (arrayObjectScripts[i].isBrandschutz == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isLaermschutz == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isMiscQuality == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isMiscClean == true)
                            mS_.constructionValue += 0.1f;
                        if (arrayObjectScripts[i].isMiscSecurity == true)
                            mS_.constructionValue += 0.1f;
                    }
                }


            // Waits a frame inside, so spawns are filtered with the reachability computed above.
            StartCoroutine(FindCharSpawns());


            DrawMinimap();
            // Runs on the arrayObjectScripts just rebuilt above.
            UpdateRoomAuswirkungen();

            // Wait 1 Frame
            yield return null;

            // After the frame wait, the objects refresh their graphics and start
            // CalcUnzufriedenheit once the influence grids above have been filled.
            for (i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i])
                {
                    arrayObjectScripts[i].UpdateGFX();
                    StartCoroutine(arrayObjectScripts[i].CalcUnzufriedenheit(false));

                }
            updateAllRoomGFX = false;
        }
    }

    /// <summary>
    /// Rescans characters only while findAllChars is set, waiting one frame first; characters
    /// inside and outside both count toward mS_.anz_Bauarbeiter and mS_.randomChars, which start
    /// from 0 on each pass.
    /// </summary>
    public virtual IEnumerator FindAllChars()
    {
        if (findAllChars == true)
        {
            // Wait 1 Frame
            yield return null;

            int i = 0;
            
            arrayChars = GameObject.FindGameObjectsWithTag("Char");
            arrayCharsScripts = new charScript[arrayChars.Length];

            arrayCharsOutside = GameObject.FindGameObjectsWithTag("CharOutside");
            arrayCharsOutsideScripts = new charScript[arrayCharsOutside.Length];
            // Clears mapPerson; FindAllObjects marks it again every frame from visible characters.
            mapPerson = new bool[mapX, mapY];
            mS_.randomChars = 0;
            mS_.anz_Bauarbeiter = 0;
            for (i = 0; i < arrayChars.Length; i++)
                if (arrayChars[i])
                {
                    arrayCharsScripts[i] = arrayChars[i].GetComponent(typeof(charScript)) as charScript;
                    if (arrayCharsScripts[i].bauarbeiter == true)
                        mS_.anz_Bauarbeiter++;

                    if (arrayCharsScripts[i].IsBesucher() == true)
                        mS_.randomChars++;


                }
            for (i = 0; i < arrayCharsOutside.Length; i++)
                if (arrayCharsOutside[i])
                {
                    arrayCharsOutsideScripts[i] = arrayCharsOutside[i].GetComponent(typeof(charScript)) as charScript;
                    if (arrayCharsOutsideScripts[i].bauarbeiter == true)
                        mS_.anz_Bauarbeiter++;

                    if (arrayCharsOutsideScripts[i].IsBesucher() == true)
                        mS_.randomChars++;
                }

            findAllChars = false;
        }
    }

    /// <summary>
    /// Runs every frame over the arrays from the last rescan: it recomputes utility consumption and
    /// shortages, collects rooms that need renovation or hotel cleaning, builds the lists of rooms
    /// visitors may pick, and marks cells near visible characters.
    /// </summary>
    public virtual void FindAllObjects() //User of this function: mapScript
    {
        int i = 0;
        arrayRoomsForRandom = new Array();
        arrayRestaurants = new Array();
        arrayAttraktionen = new Array();
        arrayCharsVisible = new Array();
        arrayCharsScriptsVisible = new Array();
        arrayIsOnRenovierung = new Array();
        arrayHotelSchmutzig = new Array();

        // Current hour, compared below with each object's betretenMin and betretenMax.
        int zeit = mS_.GetTimeStundeInt();
        mS_.verbrauchStrom = 0;
        mS_.verbrauchWasser = 0;
        mS_.verbrauchMultimedia = 0;

        mS_.roomZumRenovierenFrei = false;
        mS_.hotelZurReinigungFrei = false;
        for (i=0; i<arrayObjects.Length; i++) // that takes a huge amount of calculation - call me
            if (arrayObjects[i])
            {
                // Sand, lobbies, sky lobbies and floors are left out of the consumption,
                // renovation and hotel checks.
                if (arrayObjectScripts[i].isSand == false && arrayObjectScripts[i].isLobby==false && arrayObjectScripts[i].isSkyLobby == false && arrayObjectScripts[i].isFloor == false)
                {
                    // Consumption is summed in array order, and each consumer is flagged by
                    // whether the running total still fits the capacity; with mS_.strom = 120 and
                    // consumers of 50, 50 and 30, the totals are 50, 100 and 130, so the third and
                    // every later consumer get keinStrom.
                    if (arrayObjectScripts[i].stromVerbrauch>0)
                    {
                        mS_.verbrauchStrom += arrayObjectScripts[i].stromVerbrauch;
                        if (mS_.verbrauchStrom > mS_.strom)
                            arrayObjectScripts[i].keinStrom = true;
                        else
                            arrayObjectScripts[i].keinStrom = false;
                    }
                    if (arrayObjectScripts[i].wasserVerbrauch > 0)
                    {
                        mS_.verbrauchWasser += arrayObjectScripts[i].wasserVerbrauch;
                        if (mS_.verbrauchWasser > mS_.wasser)
                            arrayObjectScripts[i].keinWasser = true;
                        else
                            arrayObjectScripts[i].keinWasser = false;
                    }
                    if (arrayObjectScripts[i].multimediaVerbrauch > 0)
                    {
                        mS_.verbrauchMultimedia += arrayObjectScripts[i].multimediaVerbrauch;
                        if (mS_.verbrauchMultimedia > mS_.multimedia)
                            arrayObjectScripts[i].keinMultimedia = true;
                        else
                            arrayObjectScripts[i].keinMultimedia = false;
                    }




                    // roomZumRenovierenFrei becomes true if any renovating room has no maintenance
                    // worker on the way.
                    if (arrayObjectScripts[i].isOnRenovierung == true)
                    {
                        arrayIsOnRenovierung.Push(arrayObjectScripts[i]);
                        if (arrayObjectScripts[i].instandhaltungUnterwegs == false)
                            mS_.roomZumRenovierenFrei = true;
                    }
                    // Only dirty hotel rooms without a tenant (mieterID -1) are queued, and
                    // hotelZurReinigungFrei becomes true if one of them has no cleaner on the way.
                    if (arrayObjectScripts[i].isHotel==true && arrayObjectScripts[i].hotelSchmutzig == true && arrayObjectScripts[i].mieterID==-1)
                    {
                        arrayHotelSchmutzig.Push(arrayObjectScripts[i]);
                        if (arrayObjectScripts[i].hotelfrauUnterwegs == false)
                            mS_.hotelZurReinigungFrei = true;
                    }

                }


                // A random target needs a free slot, reachability, finished construction
                // (constructTimer 0 or below), no renovation, all three utilities and the current
                // hour inside betretenMin to betretenMax inclusive; with 8 and 20, hour 20
                // qualifies and hour 21 does not.
                if ((arrayObjectScripts[i].isRandomTarget == true && arrayObjectScripts[i].maxSlots > arrayObjectScripts[i].usedSlots && arrayObjectScripts[i].IsErreichbar() == true
                    && (arrayObjectScripts[i].constructTimer <= 0 && (arrayObjectScripts[i].isOnRenovierung == false))
                    && (arrayObjectScripts[i].keinStrom==false && arrayObjectScripts[i].keinWasser == false && arrayObjectScripts[i].keinMultimedia == false)
                    && (!(zeit < arrayObjectScripts[i].betretenMin)) && (!(zeit > arrayObjectScripts[i].betretenMax))))// constructTimer > 0 = in construction
                {
                    // Shops and offices are added only while mS_.wochentag is not 3; a shop also
                    // needs a tenant and open set, an office needs nothing more, and a Wohnung
                    // needs only a tenant.
                    if (arrayObjectScripts[i].isShop == true || arrayObjectScripts[i].isOffice == true || arrayObjectScripts[i].isWohnung == true)
                    {
                        if (arrayObjectScripts[i].isShop == true || arrayObjectScripts[i].isOffice == true)
                        {
                            // The else below belongs to the inner isShop test, so it adds offices;
                            // when mS_.wochentag is 3, neither shops nor offices are added.
                            if (mS_.wochentag != 3)
                                if (arrayObjectScripts[i].isShop == true)
                                {
                                    if (arrayObjectScripts[i].mieterID != -1 && arrayObjectScripts[i].open == true)
                                        arrayRoomsForRandom.Push(arrayObjectScripts[i]);
                                }
                                else
                                    arrayRoomsForRandom.Push(arrayObjectScripts[i]);
                        }
                        else
                            if (arrayObjectScripts[i].mieterID != -1)
                            arrayRoomsForRandom.Push(arrayObjectScripts[i]);

                    }
                    else
                    {

                        // Every other target goes into the general list; restaurants also go into
                        // arrayRestaurants, and only non-restaurants are checked for
                        // arrayAttraktionen.
                        arrayRoomsForRandom.Push(arrayObjectScripts[i]);
                        if (arrayObjectScripts[i].isRestaurant == true)
                            arrayRestaurants.Push(arrayObjectScripts[i]);
                        else if (arrayObjectScripts[i].IsAttraktion() == true)
                            arrayAttraktionen.Push(arrayObjectScripts[i]);
                    }

                }
            }

        // Rebuilt each frame, so marks left by characters that have moved are dropped.
        mapPerson = new bool[mapX, mapY];


        // Loops over the scripts from the last FindAllChars pass and reads arrayChars at the same
        // index.
        for (i = 0; i < arrayCharsScripts.Length; i++) // that takes a huge amount of calculation - call me
            if (arrayCharsScripts[i])
            {
                // skip invisible objects
                if (arrayCharsScripts[i].IsVisible() == true)
                {
                    arrayCharsVisible.Push(arrayChars[i]);
                    arrayCharsScriptsVisible.Push(arrayCharsScripts[i]);
                    int xPos = arrayCharsScripts[i].GetX();
                    int yPos = arrayCharsScripts[i].GetY();
                    // Each visible character marks its own cell and the cells left and right of
                    // it; a character at (50, 12) marks columns 49, 50 and 51 on row 12.
                    mapPerson[xPos, yPos] = true;
                    mapPerson[xPos - 1, yPos] = true;
                    mapPerson[xPos + 1, yPos] = true;
                }
            }
        // Converts the collected scripts into a typed charScript[].
        arrCharsScriptsVisible = arrayCharsScriptsVisible.ToBuiltin(typeof(charScript)) as charScript[];

    }

    public virtual void CheckRessourcen()
    {
    }

    /// <summary>
    /// Waits one frame, then keeps the root object of each Spawn-tagged object whose grid cell is
    /// reachable; the root position is converted with the same rounding as GetX and GetY, so with a
    /// yOffset of 3 a root at height 30 lands on row 10.
    /// </summary>
    public virtual IEnumerator FindCharSpawns()
    {
        // Wait 1 Frame
        yield return null;
        charSpawns = new Array();
        GameObject[] gos;
        gos = GameObject.FindGameObjectsWithTag("Spawn");

        for (int i = 0; i < gos.Length; i++)
        {
            if (gos[i])
            {
                int x = Mathf.RoundToInt(gos[i].transform.root.gameObject.transform.position.x);
                int y = Mathf.RoundToInt(gos[i].transform.root.gameObject.transform.position.y / init_.yOffset);

                if (mapErreichbarkeit[x, y] == true)
                {
                    charSpawns.Push(gos[i].transform.root.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// Instantiates the first init prefab far outside the map at (99999, 99999, 9999); the returned
    /// object is not kept.
    /// </summary>
    public virtual void InitObjects()
    {
        GameObject init = Instantiate(initPrefabs[0], new Vector3(99999, 99999, 9999), Quaternion.identity) as GameObject;
    }

    public virtual void CleanMap()
    {
        
    }

    /// <summary>
    /// Resets the type and ID grids to empty (LEER, ID -1, no script or object) and leaves the
    /// other grids as they are; when sand_ is true it fills columns 1 to mapX - 2 on rows 1 to 9
    /// with sand through CreateObject, which charges each tile unless disableCosts is set.
    /// </summary>
    public virtual void InitNewMap(bool sand_)
    {
        int x = 0;
        int y = 0;

        for (x = 0; x < mapX; x++)
        {
            for (y = 0; y < mapY; y++)
            {
                mapTyp[x, y] = menuScript.LEER;
                mapTypTransport[x, y] = menuScript.LEER;
                mapObjectScript[x, y] = null;
                // -1 is the empty marker that the reachability walks stop on.
                mapID[x, y] = -1;
                mapIDTransport[x, y] = -1;
                mapObjectTransport[x, y] = null;
            }
        }

        if (sand_ == true)
        {
            Debug.Log("InitNewMap(): Create MainScreen Sand");
            for (x = 1; x < mapX - 1; x++)
            {
                for (y = 1; y < 10; y++)
                {
                    CreateObject(menuScript.SAND, x, y, false);
                }
            }
        }


    }

    /// <summary>
    /// Draws random IDs from 1 to 99999998 (the int overload of Random.Range excludes its upper
    /// bound) and accepts the first one for which no scene object is named O_ plus that ID, the
    /// naming CreateObject uses; after 101 clashes it gives up and returns -1.
    /// </summary>
    public virtual int GetNewID()
    {
        int count = 0;
        int newID = -1;

        while (true)
        {
            newID = UnityEngine.Random.Range(1, 99999999);

            if (!GameObject.Find("O_" + newID))
            {
                return newID;
            }
            newID = -1;
            Debug.Log("GetNewID() - Doppelte ID");
            count++;
            if (count > 100)
                break;
        }
        return newID;
    }

    public virtual bool IsLeerOrSand(int i)
    {
        return (i == menuScript.LEER || i == menuScript.SAND);
    }

    /// <summary>
    /// Recreates an object with a stored ID and type at grid cell (x, y); unlike CreateObject it
    /// charges nothing, skips InitAfterBuy and builds no neighbouring floors, lobbies or bridges,
    /// and it returns null when the prefab slot for typ is empty.
    /// </summary>
    public virtual GameObject CreateObjectFromSavegame(int ID, int typ, int x, int y)
    {
        if (objectPrefabs[typ]) //true or false
        {
            updateAllRoomGFX = true;
            // Grid rows become world heights through init_.yOffset, while columns map one to one
            // onto world x.
            GameObject newGame = Instantiate(objectPrefabs[typ], new Vector3(x, y * init_.yOffset, 0), Quaternion.identity) as GameObject;
            objectScript scrObjekt = newGame.GetComponent(typeof(objectScript)) as objectScript;
            newGame.name = "O_" + ID;
            scrObjekt.typ = typ;
            scrObjekt.ID = ID;
            scrObjekt.main_ = this.gameObject;
            scrObjekt.init_ = init_;
            scrObjekt.menuScript_ = menuScript_;
            scrObjekt.mS_ = mS_;
            scrObjekt.mapScript_ = this;
            scrObjekt.auftragsS_ = auftragsS_;
            // With disableContructionTime set, the object starts finished with zero build time.
            if (disableContructionTime == true)
            {
                scrObjekt.timeToConstruct = 0;
                scrObjekt.constructTimer = 0;
                scrObjekt.UpdateStandard(99999);
            }

            // Registration in the grids comes last, after the ID and the script references are
            // set.
            scrObjekt.SetMapArrays(typ, ID, newGame);
            return newGame;
        }
        else
        {
            return null;
        }
    }

    /// <summary>
    /// Places a new object of type typ at grid cell (x, y), charges its price unless disableCosts
    /// is set, and may recursively create floors, lobbies, bridges or sand-row floors around it.
    /// Sand under the footprint (and, for an UBahn, the row below) and floors under a non-floor
    /// object are removed through DestroyMe. Nested calls pass autoFloor false, so the floor
    /// filling does not recurse.
    /// </summary>
    public virtual void CreateObject(int typ, int x, int y, bool autoFloor)
    {
        // An empty prefab slot makes the whole call do nothing.
        if (objectPrefabs[typ]) //true or false
        {
            updateAllRoomGFX = true;
            int ID = GetNewID();

            if (newObjectID == -1)
                newObjectID = ID;

            GameObject newGame = Instantiate(objectPrefabs[typ],new Vector3(x, y * init_.yOffset,0) , Quaternion.identity) as GameObject;
            objectScript scrObjekt = newGame.GetComponent(typeof(objectScript)) as objectScript;
            newGame.name = "O_" + ID;
            scrObjekt.typ = typ;
            // Prices are set in InitAfterBuy, so the charge below must come after it.
            scrObjekt.InitAfterBuy(); // prices are set here

            // Unless disableCosts is set, the price is added to menuScript_.addierteSumme and
            // taken from the money.
            if (disableCosts == false)
            {
                
                menuScript_.addierteSumme += scrObjekt.preis;
                mS_.AddMoney(-scrObjekt.preis, 6);
            }

            scrObjekt.main_ = this.gameObject;
            scrObjekt.init_ = init_;
            scrObjekt.menuScript_ = menuScript_;
            scrObjekt.mS_ = mS_;
            scrObjekt.mapScript_ = this;
            scrObjekt.auftragsS_ = auftragsS_;

            if (disableContructionTime == true)
            {
                scrObjekt.timeToConstruct = 0;
                scrObjekt.constructTimer = 0;
                scrObjekt.UpdateStandard(9999);
            }

            scrObjekt.ID = ID;

            int i;

            // Bei Räumen, Türen, Transport mit Boden versehen
            if (autoFloor == true && settings_.autoFloor == true && 
                y > 9 
                && scrObjekt.IsTransport() == false 
                && typ != menuScript.SAND 
                && typ != menuScript.LOBBY 
                && typ != menuScript.BRUECKE)
            {
                // For each row of the object's height, an empty or sand cell among the three just
                // left of the object (x - 3 to x - 1) or the three just past it (x + mySize to x +
                // mySize + 2) gets a floor, or a sky lobby when a sky lobby is placed, if the next
                // cell further out is built; checks run from outermost inward. With x = 100 and
                // mySize 4, column 97 is filled when 96 is built, and 106 when 107 is built.
                for (i = 0; i < scrObjekt.myHeight; i++)
                {
                    if (IsLeerOrSand(mapTyp[x - 3, y + i]) == true && IsLeerOrSand(mapTyp[x - 4, y + i]) == false) 
                        if (typ != menuScript.SKYLOBBY) 
                            CreateObject(menuScript.FLOOR, x - 3, y + i,false); 
                        else 
                            CreateObject(menuScript.SKYLOBBY, x - 3, y + i, false);

                    if (IsLeerOrSand(mapTyp[x - 2, y + i]) == true && IsLeerOrSand(mapTyp[x - 3, y + i]) == false) //true or false
                        if (typ != menuScript.SKYLOBBY) 
                            CreateObject(menuScript.FLOOR, x - 2, y + i, false); 
                        else 
                            CreateObject(menuScript.SKYLOBBY, x - 2, y + i, false);

                    if (IsLeerOrSand(mapTyp[x - 1, y + i]) == true && IsLeerOrSand(mapTyp[x - 2, y + i]) == false) //true or false
                        if (typ != menuScript.SKYLOBBY) 
                            CreateObject(menuScript.FLOOR, x - 1, y + i, false); 
                        else 
                            CreateObject(menuScript.SKYLOBBY, x - 1, y + i, false);

                    if (IsLeerOrSand(mapTyp[x + 2 + scrObjekt.mySize, y + i]) == true && IsLeerOrSand(mapTyp[x + 3 + scrObjekt.mySize, y + i]) == false) //true or false
                        if (typ != menuScript.SKYLOBBY) 
                            CreateObject(menuScript.FLOOR, x + 2 + scrObjekt.mySize, y + i, false); 
                        else 
                            CreateObject(menuScript.SKYLOBBY, x + 2 + scrObjekt.mySize, y + i, false);

                    if (IsLeerOrSand(mapTyp[x + 1 + scrObjekt.mySize, y + i]) == true && IsLeerOrSand(mapTyp[x + 2 + scrObjekt.mySize, y + i]) == false) //true or false
                        if (typ != menuScript.SKYLOBBY) 
                            CreateObject(menuScript.FLOOR, x + 1 + scrObjekt.mySize, y + i, false); 
                        else 
                            CreateObject(menuScript.SKYLOBBY, x + 1 + scrObjekt.mySize, y + i, false);

                    if (IsLeerOrSand(mapTyp[x + 0 + scrObjekt.mySize, y + i]) == true && IsLeerOrSand(mapTyp[x + 1 + scrObjekt.mySize, y + i]) == false) //true or false
                        if (typ != menuScript.SKYLOBBY) 
                            CreateObject(menuScript.FLOOR, x + 0 + scrObjekt.mySize, y + i, false); 
                        else 
                            CreateObject(menuScript.SKYLOBBY, x + 0 + scrObjekt.mySize, y + i, false);
                }
            }

            // Sand im Bereich entfernen
            if (scrObjekt.IsTransport() == false && typ != menuScript.SAND && typ != menuScript.LOBBY)
                for (i = 0; i < scrObjekt.mySize; i++)
                    for (int ii = 0; ii < scrObjekt.myHeight; ii++)
                        if (mapTyp[x + i, y + ii] == menuScript.SAND)
                            if (mapObjectScript[x + i, y + ii] != null)
                                StartCoroutine(mapObjectScript[x + i, y + ii].DestroyMe());

            // Sand im Bereich unter einer UBahn entfernen
            if (scrObjekt.IsTransport() == false && typ != menuScript.SAND && typ != menuScript.LOBBY && scrObjekt.isUBahn == true)
                for (i = 0; i < scrObjekt.mySize; i++)
                    if (mapTyp[x + i, y - 1] == menuScript.SAND)
                        if (mapObjectScript[x + i, y - 1] != null)
                            StartCoroutine(mapObjectScript[x + i, y - 1].DestroyMe());

            // Floors im Bereich entfernen
            if (scrObjekt.IsTransport() == false &&
                typ != menuScript.SAND &&
                typ != menuScript.LOBBY &&
                typ != menuScript.FLOOR)
                for (i = 0; i < scrObjekt.mySize; i++)
                    for (int ii = 0; ii < scrObjekt.myHeight; ii++)
                        if (mapTyp[x + i, y + ii] == menuScript.FLOOR)
                            if (mapObjectScript[x + i, y + ii] != null)
                                StartCoroutine(mapObjectScript[x + i, y + ii].DestroyMe());

            // The remaining neighbour rules apply only to non-transport objects.
            if (scrObjekt.IsTransport() == false)
            {
                // A lobby grows toward any lobby further along its row: if the right neighbour is
                // not a lobby but one exists further right, a lobby is created at x + 1, which
                // repeats the test, so placing one at 135 with a lobby at 140 and none to the left
                // fills 136 to 139; the left side works the same way.
                if (typ == menuScript.LOBBY)
                {
                    // Gleich nebebenan ist auch Lobby
                    if (mapTyp[x + 1, y] != menuScript.LOBBY)
                        for (i = x + 1; i < mapX; i++)
                            if (mapTyp[i, y] == menuScript.LOBBY)
                            {
                                CreateObject(menuScript.LOBBY, x + 1, y, false);
                                break;
                            }
                    if (mapTyp[x - 1, y] != menuScript.LOBBY)
                        for (i = x - 1; i > 0; i--)
                            if (mapTyp[i, y] == menuScript.LOBBY)
                            {
                                CreateObject(menuScript.LOBBY, x - 1, y, false);
                                break;
                            }
                }

                // Each new bridge repeats these checks from its own cell, so one bridge fills the
                // whole empty (LEER) run of its row and stops at the first non-empty cell on each
                // side, sand included.
                if (typ == menuScript.BRUECKE)
                {
                    mapTyp[x, y] = menuScript.BRUECKE;    // eigenes Feld zuerst belegen, sonst baut der Nachbar hier eine zweite Brücke
                    if (mapTyp[x + 1, y] == menuScript.LEER)
                    {
                        mapTyp[x + 1, y] = menuScript.BRUECKE;
                        CreateObject(menuScript.BRUECKE, x + 1, y,false);
                    }
                    if (mapTyp[x - 1, y] == menuScript.LEER)
                    {
                        mapTyp[x - 1, y] = menuScript.BRUECKE;
                        CreateObject(menuScript.BRUECKE, x - 1, y, false);
                    }
                }

                // On rows 9 and below, sand directly past the object becomes floor if a cell
                // further right is neither sand nor empty; that floor repeats the test from its
                // own edge, so floors chain toward the building, and the left side works the same
                // way. A room at 100 with mySize 2 and sand at 102 gets a floor at 102 when a
                // built cell lies right of it.
                if (typ != menuScript.SAND && y <= 9)
                {
                    // Sand rechts und links vom Zimmer durch Boden ersetzen, wenn weitere Räume in der Nähe sind
                    if (mapTyp[x + scrObjekt.mySize, y] == menuScript.SAND)
                        for (i = x + scrObjekt.mySize; i < mapX; i++)
                            if (mapTyp[i, y] != menuScript.SAND && mapTyp[i,y] != menuScript.LEER) //true or false
                            {
                                CreateObject(menuScript.FLOOR, x + scrObjekt.mySize, y, false);
                                break;
                            }
                    if (mapTyp[x - 1, y] == menuScript.SAND)
                        for (i = x - 1; i > 0; i--)
                            if (mapTyp[i, y] != menuScript.SAND && mapTyp[i, y] != menuScript.LEER) //true or false
                            {
                                CreateObject(menuScript.FLOOR, x - 1, y, false);
                                break;
                            }
                }

            }

            // Registration comes last, after every neighbour created above has registered itself.
            scrObjekt.SetMapArrays(typ, ID, newGame);
        }
    }

    /// <summary>
    /// Starts mS_.CreateBauarbeiter once the timer passes a second; the timer goes back to 0 rather
    /// than down by one second, so leftover time is dropped, and force runs it at once without
    /// touching the timer.
    /// </summary>
    public virtual void Update_1Sekunde(bool force)
    {
        if (!force)
        {
            update_1Sekunde_Timer += Time.deltaTime;
            if (update_1Sekunde_Timer < 1)
                return;
            update_1Sekunde_Timer = 0;
        }

        StartCoroutine(mS_.CreateBauarbeiter());
    }

    /// <summary>
    /// Transport type values in mapTypTransport that the reachability pass treats as a lift.
    /// </summary>
    public virtual bool IsIDLift(int id)
    {
        return (id == 6 || id == 34 || id == 35
            || id == 68 || id == 69);
    }

    /// <summary>
    /// Transport type values in mapTypTransport that the reachability pass treats as a stair.
    /// </summary>
    public virtual bool IsIDTreppe(int id)
    {
        return (id == 5 || id == 36 || id == 70);
    }



    /// <summary>
    /// Recomputes which cells can be reached from the ground: it clears the grid, marks all of row
    /// 10, climbs row by row through GetErreichbarkeitEtageY until a row has no usable stair or
    /// lift, then descends from row 9 through the sand rows the same way.
    /// </summary>
    public virtual void UpdateErreichbarkeitsArray()
    {
        int x = 0;
        int y = 0;

        for (x = 0; x < mapX; x++)
            for (y = 0; y < mapY; y++)
                mapErreichbarkeit[x, y] = false;

        // Row 10 is the entry level that both the upward and the downward passes start from.
        for (x = 0; x < mapX; x++)
            mapErreichbarkeit[x, 10] = true;

        // Rows above the first row without a qualifying stair or lift are not processed; y stops
        // at mapY - 2 because each step also writes row y + 1.
        for (y = 10; y < mapY - 1; y++)
        {
            bool result = GetErreichbarkeitEtageY(y);
            if (result == false)
                break;
        }

        // für Sandbereich
        for (y = 9; y > 0; y--)
        {
            bool result = GetErreichbarkeitEtageYImSand(y);
            if (result == false)
                break;
        }
    }

    /// <summary>
    /// Looks for connectors on row y: a stair on a reachable cell, or a lift on a reachable cell
    /// whose shaft continues into row y + 1. From each one it marks the unbroken run of occupied,
    /// non-sand cells around that column on row y and on row y + 1. Returns true if any connector
    /// was found, even if nothing new was marked.
    /// </summary>
    public virtual bool GetErreichbarkeitEtageY(int y)
    {
        bool newFloor = false;
        int i = 0;
        int c = 0;

        for (i = 1; i < mapX - 1; i++)
        {
            if (IsIDTreppe(mapTypTransport[i, y]) == true && mapErreichbarkeit[i, y] == true
                || (IsIDLift(mapTypTransport[i, y]) == true && IsIDLift(mapTypTransport[i, y + 1]) && mapErreichbarkeit[i, y] == true))
            {
                newFloor = true;
                c = i;
                // Walks left while cells hold an object and are not sand; the left walk stops
                // before column 0 and the right walk at mapX. With a stair at (146, 10) and
                // objects from 130 to 152 on row 11, all of 130 to 152 on row 11 become reachable,
                // and the next call handles row 11.
                while (mapID[c, y] != -1 && mapTyp[c, y] != menuScript.SAND )
                {
                    mapErreichbarkeit[c, y] = true;
                    c--;
                    if (c <= 0) break;
                }
                c = i;
                while (mapID[c, y] != -1 && mapTyp[c, y] != menuScript.SAND )
                {
                    mapErreichbarkeit[c, y] = true;
                    c++;
                    if (c >= mapX) break;
                }

                c = i;
                // Row y + 1 is walked from the same column, so it is reached only when the cell
                // straight above the connector holds an object.
                while (mapID[c, y + 1] != -1 && mapTyp[c, y + 1] != menuScript.SAND)
                {
                    mapErreichbarkeit[c, y + 1] = true;
                    c--;
                    if (c <= 0) break;
                }
                c = i;
                while (mapID[c, y + 1] != -1 && mapTyp[c, y + 1] != menuScript.SAND)
                {
                    mapErreichbarkeit[c, y + 1] = true;
                    c++;
                    if (c >= mapX) break;
                }


            }
        }
        return newFloor;
    }

    /// <summary>
    /// Downward counterpart for the sand rows: a connector on row y counts when the cell above it
    /// on row y + 1 is reachable, and rows y and y + 1 are then marked the same way;
    /// UpdateErreichbarkeitsArray calls it from row 9 down and stops at the first row without one.
    /// </summary>
    public virtual bool GetErreichbarkeitEtageYImSand(int y)
    {
        bool newFloor = false;
        int i = 0;
        int c = 0;

        for (i = 1; i < mapX - 1; i++)
        {
            if (IsIDTreppe(mapTypTransport[i, y]) == true && mapErreichbarkeit[i, y+1] == true
                || (IsIDLift(mapTypTransport[i, y]) == true && IsIDLift(mapTypTransport[i, y + 1]) && mapErreichbarkeit[i, y+1] == true))
            {
                newFloor = true;
                c = i;
                while (mapID[c, y] != -1 && mapTyp[c, y] != menuScript.SAND)
                {
                    mapErreichbarkeit[c, y] = true;
                    c--;
                    if (c <= 0) break;
                }
                c = i;
                while (mapID[c, y] != -1 && mapTyp[c, y] != menuScript.SAND)
                {
                    mapErreichbarkeit[c, y] = true;
                    c++;
                    if (c >= mapX) break;
                }

                c = i;
                while (mapID[c, y + 1] != -1 && mapTyp[c, y + 1] != menuScript.SAND)
                {
                    mapErreichbarkeit[c, y + 1] = true;
                    c--;
                    if (c <= 0) break;
                }
                c = i;
                while (mapID[c, y + 1] != -1 && mapTyp[c, y + 1] != menuScript.SAND)
                {
                    mapErreichbarkeit[c, y + 1] = true;
                    c++;
                    if (c >= mapX) break;
                }


            }
        }
        return newFloor;
    }

    /// <summary>
    /// Converts world x to a grid column by rounding; a missing object yields 0, which is also a
    /// valid column.
    /// </summary>
    public virtual int GetX(GameObject go)
    {
        if (!go)
            return 0; // Object does not exist
        return Mathf.RoundToInt(go.transform.position.x);
    }

    /// <summary>
    /// World height divided by init_.yOffset and rounded gives the row; with a yOffset of 3, a
    /// height of 31 gives row 10.
    /// </summary>
    public virtual int GetY(GameObject go)
    {
        if (!go)
            return 0; // Object does not exist
        return Mathf.RoundToInt(go.transform.position.y / init_.yOffset);
    }

    /// <summary>
    /// Unrounded row position, for objects between rows.
    /// </summary>
    public virtual float GetYfloat(GameObject go)
    {
        if (!go)
            return 0; // Object does not exist
        return (go.transform.position.y / init_.yOffset);
    }
    /// <summary>
    /// Turns a grid row into a world height, rounded to a whole unit, so any fraction from yOffset
    /// is lost; with a yOffset of 3, row 5 gives 15.
    /// </summary>
    public virtual int TransformY(float i)
    {
        return Mathf.RoundToInt(i * init_.yOffset);
    }

    /// <summary>
    /// One pixel per grid cell, so the overlay lines up with the map; the texture is shown on the
    /// stats-view object's material.
    /// </summary>
    public virtual void CreateStatisticTexturen()
    {
        statsViewTexture = new Texture2D(mapX, mapY, TextureFormat.ARGB32, false);
        menuScript_.statsViewGameObject.GetComponent<Renderer>().material.mainTexture = statsViewTexture;
    }

    /// <summary>
    /// One pixel per grid cell, shown through the minimap's RawImage.
    /// </summary>
    public virtual void CreateMinimapTexture()
    {
        minimapTexture = new Texture2D(mapX, mapY, TextureFormat.ARGB32, false);
        menuScript_.minimapGameObject.GetComponent<UnityEngine.UI.RawImage>().texture = minimapTexture;
    }

    /// <summary>
    /// Repaints only while the toggle at guiObjects[35] is on: clears every pixel to transparent,
    /// paints columns 41 to 280 on rows 1 to mapY - 2 by cell content, colours untouched cells by
    /// whether their 40-column plot is set in mS_.grundstuecke, and uploads the result with Apply.
    /// </summary>
    public virtual void DrawMinimap()
    {
        if (menuScript_.guiObjects[35].GetComponent<UnityEngine.UI.Toggle>().isOn == false)
            return;
        // Clearing is done with one GetPixels32 and SetPixels32 round trip rather than one
        // SetPixel per cell.
        Color32[] cArr = minimapTexture.GetPixels32();
        int i = 0;
        for (i = 0; i < cArr.Length; i++)
            cArr[i] = new UnityEngine.Color(0, 0, 0, 0);
        minimapTexture.SetPixels32(cArr);

        bool pixelsGemalt = false;
        for (int x = 41; x <= 280; x++)
        {
            for (int y = 1; y < mapY - 1; y++)
            {
                pixelsGemalt = false;

                // A later SetPixel on the same cell overwrites an earlier one, so the order of
                // checks is the priority: an occupied unreachable cell overrides its type colour,
                // and a transport ID above 0 overrides everything.
                if (mapTyp[x, y] == menuScript.SAND) // Sand
                {
                    minimapTexture.SetPixel(x, y, minimapColors[0]);
                    pixelsGemalt = true;
                }
                if (mapTyp[x, y] == 1 || mapTyp[x, y] == 7) // Boden
                {
                    minimapTexture.SetPixel(x, y, minimapColors[4]);
                    pixelsGemalt = true;
                }
                else if (mapTyp[x, y] == 2) // Transport
                {
                    minimapTexture.SetPixel(x, y, minimapColors[1]);
                    pixelsGemalt = true;
                }
                else if (mapTyp[x, y] > 0) // Alles andere
                {
                    minimapTexture.SetPixel(x, y, minimapColors[5]);
                    pixelsGemalt = true;
                }

                // Only IDs above 0 count as occupied, which excludes the empty marker -1.
                if (mapID[x,y]>0 && mapTyp[x,y] != menuScript.SAND && mapErreichbarkeit[x,y]==false) // Nicht Erreichbar
                {
                    minimapTexture.SetPixel(x, y, minimapColors[3]);
                    pixelsGemalt = true;
                }
                if (mapIDTransport[x, y] > 0) 
                {
                    minimapTexture.SetPixel(x, y, minimapColors[2]);
                    pixelsGemalt = true;
                }

                // Columns 41-80, 81-120 and so on up to 241-280 map to grundstuecke[1] to [6]; a
                // non-null entry gives colour 6 and a null one colour 7, so column 95, for
                // example, depends on grundstuecke[2].
                if (pixelsGemalt == false) // Hintergrund
                {
                    // 41-80
                    if (mS_.grundstuecke[1] != null)
                    {
                        if (x >= 41 && x <= 80)
                            minimapTexture.SetPixel(x, y, minimapColors[6]);
                    }
                    else if (x >= 41 && x <= 80)
                        minimapTexture.SetPixel(x, y, minimapColors[7]);
                    // 81-120
                    if (mS_.grundstuecke[2] != null)
                    {
                        if (x >= 81 && x <= 120)
                            minimapTexture.SetPixel(x, y, minimapColors[6]);
                    }
                    else if (x >= 81 && x <= 120)
                        minimapTexture.SetPixel(x, y, minimapColors[7]);
                    // 121-160
                    if (mS_.grundstuecke[3] != null)
                    {
                        if (x >= 121 && x <= 160)
                            minimapTexture.SetPixel(x, y, minimapColors[6]);
                    }
                    else if (x >= 121 && x <= 160)
                        minimapTexture.SetPixel(x, y, minimapColors[7]);
                    // 161-200
                    if (mS_.grundstuecke[4] != null)
                    {
                        if (x >= 161 && x <= 200)
                            minimapTexture.SetPixel(x, y, minimapColors[6]);
                    }
                    else if (x >= 161 && x <= 200)
                        minimapTexture.SetPixel(x, y, minimapColors[7]);
                    // 201-240
                    if (mS_.grundstuecke[5] != null)
                    {
                        if (x >= 201 && x <= 240)
                            minimapTexture.SetPixel(x, y, minimapColors[6]);
                    }
                    else if (x >= 201 && x <= 240)
                        minimapTexture.SetPixel(x, y, minimapColors[7]);
                    // 241-280
                    if (mS_.grundstuecke[6] != null)
                    {
                        if (x >= 241 && x <= 280)
                            minimapTexture.SetPixel(x, y, minimapColors[6]);
                    }
                    else if (x >= 241 && x <= 280)
                        minimapTexture.SetPixel(x, y, minimapColors[7]);
                }

            }
        }
        // Until Apply runs, the SetPixel changes are not uploaded and the minimap does not show
        // them.
        minimapTexture.Apply();
    }

    /// <summary>
    /// Paints one overlay chosen by v: 0 to 5 are graded grids, 6 (rent) and 7 (condition) are
    /// painted per room footprint, and 8 to 11 colour every cell by a service grid; any other value
    /// leaves the texture clear.
    /// </summary>
    public virtual void DrawStatsViewTexture(int v)
    {
        Color32[] cArr = statsViewTexture.GetPixels32();
        int i = 0;
        for (i=0; i<cArr.Length ; i++)
            cArr[i] = new UnityEngine.Color(0, 0, 0, 0);
        
        statsViewTexture.SetPixels32(cArr);

        // Cases 6 and 7 skip the cell loop because they are drawn from arrayObjectScripts
        // afterwards.
        switch (v)
        {
            case 6:
            case 7:
                break;
            default:
                
                for (int x = 0; x < mapX; x++)
                {
                    for (int y = 0; y < mapY; y++)
                    {
                        // Laerm
                        if (v == 0)
                        {
                            if (!(mapLaerm[x, y] <= 0))
                            {
                                // Scaling by 5 and capping at 4 turns the value into a level;
                                // levels 2 and 3 share colour 2, level 4 gets colour 4, and levels
                                // 0 and 1 stay transparent. A value of 0.45 becomes 2.25, level 2;
                                // a value of 1.2 becomes 6, capped to 4.
                                int newVal = Mathf.RoundToInt(mapLaerm[x, y] * 5);
                                if (newVal > 4) newVal = 4;
                                if (newVal == 2)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 3)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 4)
                                    statsViewTexture.SetPixel(x, y, infoColors[4]);
                            }
                        }
                        // Personen
                        if (v == 1)
                        {
                            if (!(mapPersonenaufkommen[x, y] <= 0))
                            {
                                // Unlike the other graded views, the people value is not scaled,
                                // so 3.4 rounds to level 3.
                                int newVal = Mathf.RoundToInt(mapPersonenaufkommen[x, y]);
                                if (newVal > 4) newVal = 4;
                                if (newVal == 2)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 3)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 4)
                                    statsViewTexture.SetPixel(x, y, infoColors[4]);
                            }
                        }
                        // Happiness
                        if (v == 2)
                        {
                            if (!(mapZufriedenheit[x, y] <= 0))
                            {
                                // Only level 1 (colour 2) and level 2 (colour 4) are painted;
                                // higher levels stay transparent.
                                int newVal = Mathf.RoundToInt(mapZufriedenheit[x, y]);
                                if (newVal == 1)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                if (newVal == 2)
                                    statsViewTexture.SetPixel(x, y, infoColors[4]);
                            }
                        }
                        // Dirt
                        if (v == 3)
                        {
                            if (!(mapSchmutz[x, y] <= 0))
                            {
                                int newVal = Mathf.RoundToInt(mapSchmutz[x, y] * 5);
                                if (newVal > 4) newVal = 4;
                                if (newVal == 2)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 3)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 4)
                                    statsViewTexture.SetPixel(x, y, infoColors[4]);
                            }
                        }
                        // Security
                        if (v == 4)
                        {
                            if (!(mapSicherheit[x, y] <= 0))
                            {
                                int newVal = Mathf.RoundToInt(mapSicherheit[x, y] * 5);
                                if (newVal > 4) newVal = 4;
                                if (newVal == 2)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 3)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 4)
                                    statsViewTexture.SetPixel(x, y, infoColors[4]);
                            }
                        }
                        // Quality
                        if (v == 5)
                        {
                            if (!(mapQuality[x, y] <= 0))
                            {
                                int newVal = Mathf.RoundToInt(mapQuality[x, y] * 5);
                                if (newVal > 4) newVal = 4;
                                if (newVal == 2)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 3)
                                    statsViewTexture.SetPixel(x, y, infoColors[2]);
                                else if (newVal == 4)
                                    statsViewTexture.SetPixel(x, y, infoColors[4]);
                            }
                        }
                        // Instandhaltung
                        if (v == 8)
                        {
                            // Service views paint every cell, colour 7 where the grid is set and
                            // colour 6 where it is not.
                            if (mapInstandhaltung[x, y] == true)
                                statsViewTexture.SetPixel(x, y, infoColors[7]);
                            else
                                statsViewTexture.SetPixel(x, y, infoColors[6]);
                        }


                        // Food
                        if (v == 9)
                        {
                            if (mapEssen[x, y] == true)
                                statsViewTexture.SetPixel(x, y, infoColors[7]);
                            else
                                statsViewTexture.SetPixel(x, y, infoColors[6]);
                        }


                        // Feuerwehr
                        if (v == 10)
                        {
                            if (mapFeuerwehr[x, y] == true)
                                statsViewTexture.SetPixel(x, y, infoColors[7]);
                            else
                                statsViewTexture.SetPixel(x, y, infoColors[6]);
                        }

                        // Hotelreinigung
                        if (v == 11)
                        {
                            if (mapHotelreinigung[x, y] == true)
                                statsViewTexture.SetPixel(x, y, infoColors[7]);
                            else
                                statsViewTexture.SetPixel(x, y, infoColors[6]);
                        }





                    }
                }
                break;
        }

        // Miete
        if (v == 6)
        {
            // Objects with rent above 0 fill their whole footprint by GetMietPreis level: 0 gets
            // colour 5, 1 colour 2 and 2 colour 4.
            for (i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i].miete > 0)
                {
                    int mietStufe = arrayObjectScripts[i].GetMietPreis();
                    for (int x = 0; x < arrayObjectScripts[i].mySize; x++)
                    {
                        for (int y = 0; y < arrayObjectScripts[i].myHeight; y++)
                        {
                            if (mietStufe == 0)
                                statsViewTexture.SetPixel(arrayObjectScripts[i].GetX() + x, arrayObjectScripts[i].GetY() + y, infoColors[5]);
                            else if (mietStufe == 1)
                                statsViewTexture.SetPixel(arrayObjectScripts[i].GetX() + x, arrayObjectScripts[i].GetY() + y, infoColors[2]);
                            else if (mietStufe == 2)
                                statsViewTexture.SetPixel(arrayObjectScripts[i].GetX() + x, arrayObjectScripts[i].GetY() + y, infoColors[4]);
                        }
                    }
                }
        }

        // Zustand
        if (v == 7)
        {
            for (i = 0; i < arrayObjectScripts.Length; i++)
                if (arrayObjectScripts[i].isRoom == true)
                {
                    for (int x = 0; x < arrayObjectScripts[i].mySize; x++)
                    {
                        for (int y = 0; y < arrayObjectScripts[i].myHeight; y++)
                        {
                            // Condition from 35 up to below 70 gets colour 2 and below 35 colour
                            // 4; rooms at 70 or more stay transparent.
                            if (arrayObjectScripts[i].zustand >= 35 && arrayObjectScripts[i].zustand < 70)
                                statsViewTexture.SetPixel(arrayObjectScripts[i].GetX() + x, arrayObjectScripts[i].GetY() + y, infoColors[2]);
                            if (arrayObjectScripts[i].zustand < 35)
                                statsViewTexture.SetPixel(arrayObjectScripts[i].GetX() + x, arrayObjectScripts[i].GetY() + y, infoColors[4]);

                        }
                    }
                }
        }

        statsViewTexture.Apply();
    }

    /// <summary>
    /// Decays the people grid: values above 0.5 are halved and values above 0 up to 0.5 become 0,
    /// so a cell at 3 goes 1.5, 0.75, 0.375 and then 0 over four calls.
    /// </summary>
    public virtual void PersonenaufkommenMinimieren()
    {
        for (int x = 0; x < mapX; x++)
        {
            for (int y = 0; y < mapY; y++)
            {
                if (!(mapPersonenaufkommen[x, y] <= 0))
                {
                    if (!(mapPersonenaufkommen[x, y] <= 0.5f))
                        mapPersonenaufkommen[x, y] *= 0.5f;
                    else
                        mapPersonenaufkommen[x, y] = 0;
                }
            }
        }
    }

    /// <summary>
    /// Matches litter to the dirt grid: the dirt value is scaled by 5 and capped at 4 as in the
    /// stats view, litter on a cell below level 4 is removed and its slot cleared, and a cell at
    /// level 4 without litter spawns litter with a 20 percent chance per call.
    /// </summary>
    public virtual void UpdateMuell()
    {
        int stage = 0;
        for (int x = 0; x < mapX; x++)
        {
            for (int y = 0; y < mapY; y++)
            {
                stage = 0;
                
                if (!(mapSchmutz[x, y] <= 0))
                {
                    stage = Mathf.RoundToInt(mapSchmutz[x, y] * 5);
                    if (stage > 4) stage = 4;
                }

                if (mapMuell[x, y])
                {
                    if (stage<4)
                    {
                        Destroy(mapMuell[x, y]);
                        mapMuell[x, y] = null;
                    }
                    else if (UnityEngine.Random.Range(0, 100) < 50) // lower spawn rate to variate
                        Destroy(mapMuell[x, y]);

                }
                else if (stage >= 4) // only spawn while highlevel of dirt
                {
                    if (UnityEngine.Random.Range(0, 100) < 20) // lower spawn rate to variate
                    {
                        // Picks one of prefabMisc[6] to [10], since the int overload of
                        // Random.Range excludes its upper bound, places it at the cell's world
                        // height with z = 0.5, and turns it to a random angle from 0 to 359
                        // degrees.
                        mapMuell[x, y] = Instantiate(mS_.prefabMisc[UnityEngine.Random.Range(6, 11)], new Vector3(x, TransformY(y), 0.5f), Quaternion.identity) as GameObject;
                        int r = UnityEngine.Random.Range(0, 360);
                        Vector3 angles = mapMuell[x, y].transform.eulerAngles;
                        angles.y = r;
                        mapMuell[x, y].transform.eulerAngles = angles;
                    }
                }
            }
        }
    }

    /// <summary>
    /// True for any cell outside columns 0 to mapX - 1 or rows 0 to mapY - 1.
    /// </summary>
    public virtual bool OutOfMap(int x, int y)
    {
        return (x < 0 || x >= mapX || y < 0 || y >= mapY);
    }

    public virtual void CalcAbwechslung()
    {
    }
}
