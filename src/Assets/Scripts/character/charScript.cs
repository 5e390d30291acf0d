using UnityEngine;
using System.Collections;
using UnityScript.Lang;

/// <summary>
/// One character: visitor, tenant, employee or event NPC (role flags below). It is ticked through
/// UpdateMe, which charUpdateScript calls, not through a Unity Update method.
/// </summary>
[System.Serializable]
public class charScript : MonoBehaviour
{
	[HideInInspector]
	public GameObject main_;
	[HideInInspector]
	public initScript init_;
	[HideInInspector]
	public mainScript mS_;
	[HideInInspector]
	public mapScript mapScript_;
	[HideInInspector]
	public auftragsScript auftragsS_;
	[HideInInspector]
	public menuScript menuS_;
	
	/// <summary>
	/// The lod models; lod_MyRenderer and lod_MyAnimator are filled in parallel from them.
	/// UpdateLod only sets aktLod to 0 or 1, so a char needs at least two lod entries once the
	/// camera zooms out.
	/// </summary>
	public GameObject[] lod;
	
	public SkinnedMeshRenderer[] lod_MyRenderer;
	public Animator[] lod_MyAnimator;
	public GameObject[] sonderGFX;
	AudioSource specialSound;
	
	public int aktLod = 0;
	public float moveSpeed = 1;
	/// <summary>
	/// Re-rolled in Init to 0.9..2.0. ZielErreicht waits 33 * liftGeduld at a lift, e.g. 1.5 gives
	/// 49.5 units of scaled time.
	/// </summary>
	public float liftGeduld = 10;
	public int gfx_slot = 0;
	[HideInInspector]
	public bool destroyed = false;

	// Character Information
	public int ID = -1;
	public string myName = "";
	public bool male = true;

	public bool outside = true;
	public int roomID = -1;
	public int stundenInTower = 0; // spärt sich die Zeit aus UFO-Ereignissen auf
	
	public GameObject myRoom_;
	public objectScript myRoomScript_;
	
	/// <summary>
	/// wayPoints is the route to nextObject_, consumed from the front by Move. wayPointsForce holds
	/// short forced steps (lift queue, walk inside a room); while it has entries, Move does nothing
	/// and routing is skipped.
	/// </summary>
	public Array wayPoints = new Array();
	public Array wayPointsForce = new Array();
	/// <summary>
	/// Remaining time to stay or wait, counted down by the scaled tickTimer. At 0 or below the char
	/// picks its next action. Values like 999999 keep a char in place until some other code resets
	/// warten.
	/// </summary>
	public float warten = 0;
	/// <summary>
	/// Countdown while outside; at 0 the char tries to enter through SetCharToSpawnPoint.
	/// </summary>
	public float outsideTimer = 1;
	
	public GameObject mySprechblase_;
	public Renderer mySprechblaseRenderer;
	public GameObject myWaitForLiftIcon_;
	public SpriteRenderer myWaitForLiftIconSprite;
	public float sprechblaseTimer = 0;
	// Gast hat Unzufrieden mit WEG
	public float unzufriedenheitDurchWeg = 0; // wird immer mit Tick runter gezählt. Bleibt der Wert zu hoch, kommt das ungück ins GUI
	/// <summary>
	/// x == 99999 means no position is stored. RemoveFromSlot only moves the char back when x &lt;
	/// 99999 and then clears it again.
	/// </summary>
	public Vector3 lastWaypointPos = new Vector3(99999, 99999, 99999);
	
	/// <summary>
	/// -1: not in a slot. 0: slot "S0" of a room (home slot). Above 0: slot "S&lt;n&gt;" of the
	/// room with ID inRoomID.
	/// </summary>
	public int slotID = -1;
	public int inRoomID = -1;
	/// <summary>
	/// Floor at which the char leaves the lift; -1 while it is not riding.
	/// </summary>
	public int wantLiftY = -1;

	public Material myMaterial;
	
	GameObject myGFX;
	
	public bool loadedFromSavegame = false;
	
	BoxCollider myBoxColldier;

	public bool feuerwehr = false;
	public bool seuchenschutz = false;
	public bool zombie = false;
	public bool instandhaltung = false;
	public bool police = false;
	public bool security = false;
	public bool bauarbeiter = false;
	public bool recycling = false;
	public bool hotelfrau = false;
	public int specialWalkAnim = -1; // walk by zombie
	public GameObject specialAnimObject; // Special Animation OBJECT Ref (Sirene)
	public GameObject specialAnimObjectLOD; // Special Animation OBJECT Ref (Sirene)
	public GameObject targetObject_;
	public objectScript targetObjectScript_;
	public GameObject nextObject_;
	public objectScript nextObjectScript_;
	
	public GameObject slotGameObject; // need for close and destroy
	public objectScript inRoomScript_; // need for close and destroy
	
	/// <summary>
	/// Local step of length 2. Move and MoveForce scale it by tickTimer and GetMoveSpeed, e.g.
	/// tickTimer 0.5 at speed 0.8 moves 0.8 units.
	/// </summary>
	Vector3 v3forward = Vector3.forward * 2;
	
	/// <summary>
	/// Scaled time of the current UpdateMe call; every countdown in this class subtracts it.
	/// </summary>
	float tickTimer = 0;
	[HideInInspector]
	public int specialAnim = -1; // Special Animation for Reject
	/// <summary>
	/// One lunch per stay inside the tower; MoveOutside clears it.
	/// </summary>
	bool done_mittagessen = false;

	/// <summary>
	/// Snapshot of the room taken when a work coroutine starts. The coroutine finishes that room
	/// even after targetObjectScript_ has moved on to the next job.
	/// </summary>
	objectScript bufferObjectScriptInstandhaltung_; // wird für die Suchfunktion benutzt
	objectScript bufferObjectScriptHotelfrau_; // wird für die Suchfunktion benutzt
	objectScript bufferObjectScriptBauarbeiter_; // wird für die Suchfunktion benutzt
	GameObject myFireObject; // wird für die Suchfunktion benutzt

	int aktAnimation = 0;
	
	[HideInInspector]
	public bool freezeMovement = false; // Char darf zeitweise nicht laufen
	/// <summary>
	/// Transports already tried in the current run of FindWay calls. Cleared only when findWayTrys
	/// is back at 0, so retries pick other lifts or stairs.
	/// </summary>
	Array ignoreTransport = new Array(); // Diese Aufzüge sollen bei der zielsuche ignoriert werden
	/// <summary>
	/// Counts FindWay calls since the last route found; success resets it, and above 50 the char is
	/// sent to the lobby.
	/// </summary>
	int findWayTrys = 0;
	/// <summary>
	/// Set by FindTransportAufEtage when it could only return a closed lift or a builder lift.
	/// FindWay then prefers stairs.
	/// </summary>
	bool findLiftAufEtage_LiftIsClosed = false;
	
	/// <summary>
	/// UpdateParticle only rolls again after 30 units of scaled time.
	/// </summary>
	float updateParticleTimer = 0;
	
	Animation animationSpechblase;
	float randomSprechblaseTimer = 0;
	
	/// <summary>
	/// New chars get a name and start outside. Loaded chars keep their saved state and only get a
	/// name if they have none. Both paths run Init, which re-rolls liftGeduld and moveSpeed.
	/// </summary>
	void Start()
	{
		// Must come first: SetOutside and MoveOutside use mapScript_, and IsBesucher reads
		// myRoom_.
		FindScript();
		FindSpecialSound();
		if(loadedFromSavegame==false)
		{
			if(zombie==false)
				myName = mS_.tS_.GetCharName(male); // Zufallsname
			if(zombie==true)
				myName = mS_.tS_.text[334]; // Zufallsname
			
			// SetOutside clears slot, path and target and sets outsideTimer. MoveOutside then
			// parks the char off-map at 99999.
			SetOutside();
			MoveOutside();
		}else{
			// FIX: Alte Spielstände ohne Namen auswürfeln
			if(myName.Length <= 0)
				myName = mS_.tS_.GetCharName(male); // Zufallsname
		}
		
		Init();
		
		
		// setze Mitarbeiter etwas nach unten
		myGFX = transform.Find("GFX").gameObject;
		// Lowers the required child "GFX" to local y 0.04. Start throws if it is missing, and
		// UpdateAnimation later offsets the same child on x.
		float f = 0.04f;
		Vector3 v3gfx = myGFX.transform.localPosition;
		v3gfx.y = f;
		myGFX.transform.localPosition = v3gfx;
		
		v3forward = Vector3.forward*2;
	}
	
	/// <summary>
	/// Only maintenance and builder chars need a child "SFX" with an AudioSource. For all others
	/// specialSound stays null, and the work coroutines check for that.
	/// </summary>
	public void FindSpecialSound()
	{
		// Instandhalter / Bauarbeiter haben verschiedene Sounds am "Hammer-Point"
		if(instandhaltung == true || bauarbeiter == true)
			specialSound = transform.Find("SFX").GetComponent(typeof(AudioSource)) as AudioSource;
	}
	
	/// <summary>
	/// Each lod entry needs an Animator on itself and a SkinnedMeshRenderer below it; a missing
	/// Animator throws at cullingMode. CullCompletely stops animating offscreen models.
	/// </summary>
	public void GetMeshRendererAndAnimator()
	{
		// With no lod entries the two arrays keep whatever they held before.
		if(lod.Length <= 0)
			return;
		
		// Schritt 1: Array SkinnedMeshRenderer Größe festlegen
		lod_MyRenderer = new SkinnedMeshRenderer[lod.Length];
		lod_MyAnimator = new Animator[lod.Length];
		
		// Schritt 2: SkinnedMeshRenderer pro LOD finden
		for(int i=0; i<lod.Length; i++)
		{
			lod_MyRenderer[i] = lod[i].GetComponentInChildren(typeof(SkinnedMeshRenderer)) as SkinnedMeshRenderer;
			lod_MyAnimator[i] = lod[i].GetComponent(typeof(Animator)) as Animator;
			lod_MyAnimator[i].cullingMode = AnimatorCullingMode.CullCompletely;
		}
	}
	
	/// <summary>
	/// moveSpeed is a float roll in 0.5..1. Zombies roll 1.5..3, but GetMoveSpeed multiplies that
	/// by 0.3, so they walk at 0.45..0.9.
	/// </summary>
	public virtual void Init()
	{
		liftGeduld = Random.Range(0.9f, 2.0f);
		moveSpeed = Random.Range(0.5f, 1);
		
		if(zombie==true)
			moveSpeed = Random.Range(1.5f, 3.0f);
	}
	
	/// <summary>
	/// Only fills references that are still empty; the scene must contain an object named "Main".
	/// </summary>
	public virtual void FindScript()
	{
		GetMeshRendererAndAnimator();
		
		if(!main_) main_ = GameObject.Find("Main");
		
		if(!mS_) mS_ = main_.GetComponent(typeof(mainScript)) as mainScript;
		if(!mapScript_) mapScript_ = main_.GetComponent(typeof(mapScript)) as mapScript;
		if(!init_) init_ = main_.GetComponent(typeof(initScript)) as initScript;
		if(!auftragsS_) auftragsS_ = main_.GetComponent(typeof(auftragsScript)) as auftragsScript;
		if(!menuS_) menuS_ = main_.GetComponent(typeof(menuScript)) as menuScript;
		if(!myBoxColldier) myBoxColldier = GetComponent(typeof(BoxCollider)) as BoxCollider;
	}
	
	/// <summary>
	/// Picks any spawn uniformly, without checking whether it is in use. An entry that is not a
	/// GameObject gives null rather than a second roll.
	/// </summary>
	public virtual GameObject GetRandomSpawn()
	{
		if(!mapScript_)
			return null;
		
		if(mapScript_.charSpawns == null)
			return null;
		
		if(mapScript_.charSpawns.length <= 0)
			return null;
		
		int n = Random.Range(0, mapScript_.charSpawns.length);
		
		if(mapScript_.charSpawns[n] as GameObject)
			return mapScript_.charSpawns[n] as GameObject;
		
		return null;
	}
	
	/// <summary>
	/// Moves an outside char into the tower. It returns false, and the char stays outside, when an
	/// event keeps this role out, its own room is unreachable, or no spawn was picked. During a UFO
	/// event nobody enters; during the other events only the matching NPC does.
	/// </summary>
	public virtual bool SetCharToSpawnPoint()
	{
		// Event Check
		if(mS_.event_ufo==true)
			return false;
		
		if(mS_.event_fire==true && feuerwehr==false)
			return false;
		
		if(mS_.event_seuche==true && seuchenschutz==false)
			return false;
		
		if(mS_.event_zombie==true && zombie==false)
			return false;
		
		if(mS_.event_bombe==true && police==false)
			return false;
		
		// NPC soll nicht zu den Besuchern!
		if(myRoomScript_)
		{
			if(!myRoomScript_.IsErreichbar())
				return false;
		}
		
		// Suche freien Spawn Point
		GameObject spawn = GetRandomSpawn();
		
		// Wenn es keinen freien Spawnpoint gibt!
		if(!spawn)
			return false;
		
		// Stunden in Turm
		stundenInTower = 0;
		
		// Setze Char auf Spawn
		transform.position = spawn.transform.position;
		
		// Teste ob der Spawn der Dachbereich ist
		if(spawn.transform.position.y == 20)
		{
			// Ist links
			if(mapScript_.mapID[mapScript_.GetX(spawn)-1,mapScript_.GetY(spawn)] <= -1)
			{
				// A spawn at y 20 counts as roof: the char is moved 10 sideways when the
				// neighbouring map cell on that side is empty (mapID <= -1). The neighbour lookup
				// assumes the spawn is not on the map edge.
				float f = transform.position.x - 10;
				Vector3 v3 = transform.position;
				v3.x = f;
				transform.position = v3;
			}
			
			// Ist Rechts
			if(mapScript_.mapID[mapScript_.GetX(spawn)+1,mapScript_.GetY(spawn)] <= -1)
			{
				float f = transform.position.x + 10;
				Vector3 v3 = transform.position;
				v3.x = f;
				transform.position = v3;
			}
		}
		
		// From here the char is inside. The tag switches back from "CharOutside", which
		// MoveOutside set.
		outside = false;
		gameObject.tag = "Char";
		
		// Besucher zählen
		mS_.besucher = mS_.besucher + 1;
		// mS_.besucher has just been raised for every entry, employees and event NPCs included.
		auftragsS_.AuftragBesucher();
		unzufriedenheitDurchWeg = 0;

		// Event Check
		if(zombie==true)
		{
			// Event roles take their job target and return early. With several flags the first
			// match wins: zombie, seuchenschutz, feuerwehr, police, bauarbeiter.
			GO_Lobby();
			
			// Zombie entdecken kurz vor Rundengang
			mapScript_.findAllChars = true;
			
			return true;
		}
		
		// Event Check
		if(seuchenschutz==true)
		{
			GO_Random();
			
			// Zombie entdecken kurz vor Rundengang
			mapScript_.findAllChars = true;
			
			return true;
		}
		
		// Event Check
		if(feuerwehr==true)
		{
			GO_Fire();
			
			// Zombie entdecken kurz vor Rundengang
			mapScript_.findAllChars = true;
			
			return true;
		}
		
		// Event Check
		if(police==true)
		{
			GO_Random();
			
			// Zombie entdecken kurz vor Rundengang
			mapScript_.findAllChars = true;
			
			return true;
		}
		
		// Event Check
		if(bauarbeiter==true)
		{
			GO_Bauen();
			
			// Zombie entdecken kurz vor Rundengang
			mapScript_.findAllChars = true;
			
			return true;
		}
		
		
		// kein Event -> normal
		if(myRoom_)
			GO_MyRoom();
		else{
			if(!IsBesucher())
				GO_Random();
			else
				GO_Besucher();
		}
		
		// Zombie entdecken kurz vor Rundengang
		mapScript_.findAllChars = true;
		
		return true;
	}
	
	/// <summary>
	/// A char still parented to a lift is removed from that lift's personen count first, or the
	/// lift would go on counting it. Destroy takes effect at the end of the frame, so the lines
	/// after it still run.
	/// </summary>
	public virtual void DestroyMe()
	{
		// Wenn Liftwart wird der zähler vor dem zerstören runter gezählt!
		if(transform.parent!=null && nextObjectScript_ != null)
		{
			if(nextObjectScript_.isLift == true)
			{
				// Aufzug waren
				liftScript lScript = (transform.parent.GetComponent(typeof(liftScript)) as liftScript);
				lScript.personen--;
			}
		}
		
		Destroy(gameObject);
		destroyed = true;
		
		// Zombie entdecken kurz vor Rundengang
		mapScript_.findAllChars = true;
	}
	
	/// <summary>
	/// tickTimer_ is the time charUpdateScript accumulated since this char's group was last ticked,
	/// scaled by mS_.speed. For example, 0.5 at speed 3 gives 1.5, and speed 0 freezes every
	/// countdown.
	/// </summary>
	public virtual void UpdateMe(float tickTimer_)
	{
		tickTimer = tickTimer_ * mS_.speed;
		
		// Deaktiviere Animation wenn Objekt Unsichtbar ist
		if(IsVisible()==false)
		{
			// Offscreen chars stop animating and lose their collider, so OnMouseOver cannot pick
			// them.
			lod_MyAnimator[aktLod].StopPlayback();
			lod_MyAnimator[aktLod].enabled = false;
			myBoxColldier.enabled = false;
		}else{
			lod_MyAnimator[aktLod].StartPlayback();
			lod_MyAnimator[aktLod].enabled = true;
			myBoxColldier.enabled = true;
		}
		
		// These two run even for chars outside: the shrink below 0.1 in UpdateScale is what calls
		// MoveOutside.
		UpdateScale();
		UpdateSprechblase();
			
		// UpdateOutside returns the outside flag; all of the following only runs for chars inside
		// the tower.
		if(UpdateOutside()==false)
		{
			SetAnimationSpeed(mS_.speed);

			UpdateAnimation();
			UpdateStress();
			
			MoveForce();
			UpdateParticle();
			
			// An evacuation can clear warten and change the target before the decisions below.
			UpdateEvakuieren();
			
			// Hat der Char noch was vor?
			if(warten <= 0)
			{
				// Alle Actionen sind durch
				warten = 0;
				
				// Liste aller möglichen Actionen 
				bool action = false;
				
				// Falls Char sich im Aufzug aufhält dann nimm han aus dem Routing raus
				if(IsInLift()==true)
					action = true;
				
				// Force Walk DO NOT TOUCH
				if(wayPointsForce.length > 0)
					action = true;
				
				// Lift riders and forced walks skip routing, because IsInLift and MoveForce have
				// already done this tick's work. Otherwise the first tick with a target builds the
				// next leg (FindWay), and later ticks walk it (Move).
				if(action==false)
				{
					// Falls Großes ToDo > In WAY gehen!
					if(targetObject_)
					{
						// Finde den WAY zum Ziel - MOVE
						if(wayPoints.length <= 0)
							FindWay(targetObject_);
						else
							Move(); // Bewegung
					}else{
						// Error Handling! Falls kein Ziel vorhanden ist
						GO_Lobby();
						
						// Without a target the lobby is set first; each role call after it may
						// replace it, and the last one wins.
						if(feuerwehr==true)
							GO_Fire();
						
						if(bauarbeiter==true)
							GO_Bauen();
						
						if(hotelfrau == true)
							GO_HotelReinigen();
						
						if(instandhaltung == true)
							GO_Renovieren();
					}
				}
				
			}else{
				// Busy char: count down, end the stay at once if the occupied room went into
				// renovation, and free the slot when time is up.
				warten-=tickTimer;
				
				// Instandhaltung hat ein Zimmer und muß die Lust verlieren
				if(inRoomID!=-1 && inRoomScript_ != null && inRoomScript_.isOnRenovierung == true)
					warten = 0;
				
				// Falls kein WArten mehr, verlasse den Slot
				if(warten <= 0)
					RemoveFromSlot();
				
				// Actions are tried in a fixed priority, and the first that returns true sets the
				// new warten. Each needs a slot, and warten was cleared with it, so none fires
				// after the slot was freed.
				bool action = false;
				
				// Action - Feierabend
				if(action==false)
					action = WarteAufFeierabend();
				
				// Action - Aufstehen
				if(action==false)
					action = WarteAufAufstehen();
				
				// Action - Restaurant
				if(action==false)
					action = UpdateGoRestaurant();
				
				// Action - Instandhaltung
				if(action==false)
					action = UpdateGoInstandhaltung();
				
				// Action - Hotelreinigung
				if(action==false)
					action = UpdateGoHotelreinigung();
				
				// Action - Person Sucht neues Zimmer
				if(action==false)
					action = UpdateGoWohnungNewSlot();
				
				if(action==false)
					action = UpdateGoNewSlot();
				
				// Action - Wachmann
				if(action==false)
					action = UpdateGoSecurity();
				
				// Runs every busy tick, even after an action fired; it only acts while nextObject_
				// is a lift.
				WarteAufLift();
			}
			
			// Hebe die LOD Stufe an/ab
			UpdateLod();
		}
	}
	
	/// <summary>
	/// Camera z &gt;= -18 selects LOD 0, anything farther LOD 1. Only visible chars switch, so an
	/// offscreen char keeps its level until seen.
	/// </summary>
	public virtual void UpdateLod()
	{
		if(IsVisible()==false)
			return;
		
		if(!mS_.camera_)
			return;
		
		if(!mS_.cameraScript_)
			return;
		
		if(mS_.camera_.transform.position.z >= -18)
			aktLod = 0;
		if(mS_.camera_.transform.position.z < -18)
			aktLod = 1;
		
		for(int i=0; i<lod.Length; i++)
		{
			if(i == aktLod)
			{
				if(lod[i].activeSelf==false)
					lod[i].SetActive(true);
			}else{
				if(lod[i].activeSelf==true)
					lod[i].SetActive(false);
			}
		}
	}
	
	/// <summary>
	/// One lunch per stay, only for tenants in a slot with an odd ID (about half of them). It fires
	/// while at least 30 of warten remains, in hour 12 or 13 per GetTimeStundeInt.
	/// </summary>
	public virtual bool UpdateGoRestaurant()
	{
		if(done_mittagessen==true)
			return false;
		
		// falls auftrag ziel erreicht
		if(warten >= 30
		&& IsMieter()==true
		&& slotID!=-1
		&& ID%2!=0)
		{
			int time = mS_.GetTimeStundeInt();
			
			if(time >= 12 && time <= 13)
			{
				// The new warten 1..29 is under 30, so the check above cannot pass again in this
				// stay.
				warten = Random.Range(1.0f, 29);
				GO_Restaurant();
				done_mittagessen = true;
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Apartment tenants sitting in a slot other than the home slot 0 return to their own room. The
	/// new warten 29..59 is under 60, so this does not repeat at once. IsMieter guarantees
	/// myRoomScript_ is set before it is read.
	/// </summary>
	public virtual bool UpdateGoWohnungNewSlot()
	{
		// falls auftrag ziel erreicht
		if(!IsVisible())
			return false;
		
		if(warten >= 60
		&& IsMieter()==true
		&& slotID!=-1
		&& slotID!=0
		&& (myRoomScript_.isWohnung==true || myRoomScript_.isEigentumswohnung==true))
		{
			warten = Random.Range(29.0f, 59);
			GO_MyRoom();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// For recycling, maintenance and cleaning staff sitting in their own room: target their own
	/// room again with warten 29..59, below the 60 threshold.
	/// </summary>
	public virtual bool UpdateGoNewSlot()
	{
		// falls auftrag ziel erreicht
		if(!IsVisible())
		{
			return false;
		}
		
		if(warten >= 60
		&& (recycling==true || instandhaltung==true || hotelfrau==true)
		&& slotID!=-1)
		{
			if(myRoomScript_ != inRoomScript_)
			{
				return false;
			}
			
			warten = Random.Range(29.0f, 59);
			GO_MyRoom();
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// A guard in his own room before betretenMax walks to another room within 30 cells on the same
	/// floor.
	/// </summary>
	public virtual bool UpdateGoSecurity()
	{
		// falls auftrag ziel erreicht
		if(security==true
		&& warten >= 60
		&& slotID!=-1
		&& inRoomID == roomID
		&& mS_.GetTimeStundeInt() <= myRoomScript_.betretenMax)
		{
			warten = Random.Range(29.0f, 59);
			GO_SpazierenGleicheEtage(30);
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Requires the renovation flag and at least one room in arrayIsOnRenovierung.
	/// </summary>
	public virtual bool UpdateGoInstandhaltung()
	{
		// falls auftrag ziel erreicht
		if(instandhaltung==true
		&& mS_.roomZumRenovierenFrei==true
		&& mapScript_.arrayIsOnRenovierung.length > 0
		&& warten >= 30
		&& slotID!=-1
		&& inRoomID == roomID
		&& mS_.GetTimeStundeInt() <= myRoomScript_.betretenMax)
		{
			warten = Random.Range(15.0f, 29);
			
			// On failure GO_Renovieren has already targeted the own room; the walk replaces that
			// target.
			if(GO_Renovieren()==false)
				GO_SpazierenGleicheEtage(15);
			
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Same pattern as maintenance, for dirty hotel rooms.
	/// </summary>
	public virtual bool UpdateGoHotelreinigung()
	{
		// falls auftrag ziel erreicht
		if(hotelfrau==true
		&& mS_.hotelZurReinigungFrei==true
		&& mapScript_.arrayHotelSchmutzig.length > 0
		&& warten >= 30
		&& slotID!=-1
		&& inRoomID == roomID
		&& mS_.GetTimeStundeInt() <= myRoomScript_.betretenMax)
		{
			warten = Random.Range(15.0f, 29);
			
			// Keine Reinung geben, dann Spazieren gehen ;)
			if(GO_HotelReinigen()==false)
				GO_SpazierenGleicheEtage(15);

			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// A tenant resting in home slot 0 of his own apartment gets up in hours 5..22 while at least
	/// 30 remains. GO_Home targets a spawn, so he leaves the tower when warten runs out.
	/// </summary>
	public virtual bool WarteAufAufstehen()
	{
		// Char wartet ein paar Minutes bevor er wieder rauskommt
		if(warten >= 30)
		{
			// falls auftrag ziel erreicht
			if(IsMieter()==true
			&& slotID==0
			&& (myRoomScript_.isWohnung==true || myRoomScript_.isEigentumswohnung==true)
			&& myRoomScript_ == inRoomScript_ )
			{
				int time = mS_.GetTimeStundeInt();
				
				if(time >= 5 && time <= 22)
				{
					warten = Random.Range(1.0f, 29);
					GO_Home();
					return true;
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Shop tenants and employees in their own room, at or after betretenMax, cut warten to 1..9
	/// (the int Range excludes 10). No new target is set here. Returning true only blocks the lower
	/// actions for this tick.
	/// </summary>
	public virtual bool WarteAufFeierabend()
	{
		// falls auftrag ziel erreicht
		if(warten >= 15)
		{
			if(myRoom_)
			{
				if(myRoomScript_)
				{
					if(myRoomScript_.isShop==true || IsMitarbeiter()==true)
					{
						if(slotID==-1)
							return false;
						
						if(inRoomID != roomID)
							return false;
						
						if(myRoomScript_.betretenMax > mS_.GetTimeStundeInt())
							return false;
						
						warten = Random.Range(1,10);
						return true;
					}
				}
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// During a fire, plague, zombie or bomb event every ordinary char leaves its slot and targets
	/// a spawn, unless it is riding a lift. Event NPCs are exempt.
	/// </summary>
	public virtual void UpdateEvakuieren()
	{
		if(seuchenschutz==true || zombie==true || feuerwehr==true || police==true)
			return;

		// A cleaner or maintainer whose work animation is running keeps working. Otherwise it
		// drops its claim on the target room so others can take it. A char already heading for a
		// spawn with no slot is left alone, so the spawn is not re-rolled every tick.
		if(IsEvakuierung()==true)
		{
			// WorkBlock: Delete only Mietern
			if(hotelfrau == true)
			{
				if(aktAnimation != mainScript.ANIM_HOTELFRAU)
				{
					if(targetObjectScript_)
					{
						if(targetObjectScript_.hotelfrauUnterwegs == true)
							targetObjectScript_.hotelfrauUnterwegs = false;
					}
				}else{
					return;
				}
			}
			
			if(instandhaltung == true)
			{
				if(aktAnimation != mainScript.ANIM_HAMMER)
				{
					if(targetObjectScript_)
					{
						if(targetObjectScript_.isOnRenovierung == true)
							targetObjectScript_.instandhaltungUnterwegs = false;
					}
				}else{
					return;
				}
			}
			
			// Spawnpoint erreicht?
			if(IsSpawn(targetObject_)==false || slotID!=-1)
			{
				// Lauf nicht gerade im Lift
				if(IsInLift()==false)
				{
					warten=0;
					RemoveFromSlot();
					GO_Home();
				}
			}
		}
	}
	
	/// <summary>
	/// Frees the slot (tag back to "Untagged", usedSlots - 1) and closes the own room's open state
	/// when the slot was in that room. When only the IDs are known, the room is found by the name
	/// "O_&lt;inRoomID&gt;" and the slot as child "S&lt;slotID&gt;".
	/// </summary>
	public virtual void RemoveFromSlot()
	{
		if(slotID==-1)
			return;
		
		// Setze Char Position auf Slot zurück
		// Nicht für Hotelgäste zurück setzen!
		if(lastWaypointPos.x < 99999)
		{
			// Only chars placed by SetToFreeSlot have a stored position. Scale 0 lets UpdateScale
			// grow the char back in after the jump.
			transform.position = lastWaypointPos;
			lastWaypointPos.x = 99999;
			
			if(IsVisible()==true)
				transform.localScale = new Vector3(0,0,0);
		}
		
		// inRoomScript_ is set together with slotGameObject in SetToFreeSlot; it must not be null
		// here.
		if(slotGameObject!=null)
		{
			// Falls der Slot in der belegten Wohnung ist > Projekt schließen
			if(myRoom_==inRoomScript_.gameObject) 
				inRoomScript_.open = false;

			// try to find free waypoint
			slotGameObject.tag = "Untagged";
			inRoomScript_.usedSlots--;

			// Helpful Script
			inRoomID = -1;
			slotID = -1;
			
			// Cleanup Ref's
			slotGameObject = null;
			inRoomScript_ = null;
			
		}else{
			if(inRoomID != -1)
			{
				// Chars haben waypoint ID-Refferenz und wissen nicht mehr wo Ihr Slot ist
				GameObject room_ = GameObject.Find("O_"+inRoomID); // suche den Char im aktuellen Raum ID
				
				// The IDs alone are used for chars that still carry inRoomID/slotID but no slot
				// object.
				if(room_)
				{
					objectScript roomScript_ = room_.GetComponent(typeof(objectScript)) as objectScript; // Raum Script
					Transform child = room_.transform.Find("S" + slotID); // Suche Slot ID im Raum
					
					// With the slot child missing, the IDs stay set and the next call tries again.
					if(!child)
						return;
					
					child.gameObject.tag = "Untagged"; // Setze ID wieder als frei
					roomScript_.usedSlots--;
		
					// Falls der Slot in der belegten Wohnung ist > Projekt schließen
					if(myRoom_==room_)
						roomScript_.open = false;
					
					// Cleanup Ref's
					slotGameObject = null;
					inRoomScript_ = null;
					inRoomID = -1;
					slotID = -1;
				}else{
					// Super Error Handling :)
					inRoomID = -1;
					slotID = -1;
				}
			}
		}
	}
	
	/// <summary>
	/// Puts the char on a slot of room go and returns whether it got one. Each slot child needs a
	/// slotScript, or the animation lookup throws. The S0 cases below take the home slot without
	/// checking its tag or maxSlots.
	/// </summary>
	public virtual bool SetToFreeSlot(GameObject go, objectScript script_)
	{
		if(!go)
			return false;

		// randomHomeSlot off and go is the own room: always home slot S0.
		if(script_.randomHomeSlot==false) // Für Event notwendig und Mietertausch
		{
			if(myRoom_==go)
			{
				// setze den Char auf Spawnpunkt 0
				Transform child = go.transform.Find("S" + 0);
				
				if(!child)
					return false;
				
				// Speichern um bei Feierabend zurück zu setzen!
				lastWaypointPos = transform.position;
				transform.position = child.position;
				transform.rotation = child.rotation;
				
				// try to find free waypoint
				child.gameObject.tag = "SlotBelegt";
				// Helpful Script
				slotID = 0; // Char Refferenz
				inRoomID = script_.ID;
				
				// Cleanup Ref's / Büro-Worker
				slotGameObject = child.gameObject;
				script_.usedSlots++;
				inRoomScript_ = script_;
				
				// Camera von der richtigen Position aus filmen
				SetAnimationString((child.gameObject.GetComponent(typeof(slotScript)) as slotScript).myAnimation);
				
				// Möbel im Main öffnen
				script_.open = true;
				
				return true;
			}
		}
		// Wird benötigt wenn Sonderfall für Event
		else if(script_.isWohnung==true || script_.isEigentumswohnung==true)
		if(mS_.GetTimeStundeInt() >= 23 || mS_.GetTimeStundeInt() <= 4) // Nichts spawnen für Event Holes
		if(script_==myRoomScript_)
		{
			// setze den Char auf Spawnpunkt 0
			Transform child = go.transform.Find("S" + 0);
			
			// randomHomeSlot on, an apartment and hour >= 23 or <= 4: the tenant also takes S0,
			// and warten 999999 keeps him there until reset.
			if(!child)
				return false;
			
			// Speichern um bei Feierabend zurück zu setzen!
			lastWaypointPos = transform.position;
			transform.position = child.position;
			transform.rotation = child.rotation;
			
			// try to find free waypoint
			child.gameObject.tag = "SlotBelegt";
			// Helpful Script
			slotID = 0; // Char Refferenz
			inRoomID = script_.ID;
			
			// Cleanup Ref's / Büro-Worker
			slotGameObject = child.gameObject;
			script_.usedSlots++;
			inRoomScript_ = script_;
			
			// Camera von der richtigen Position aus filmen
			SetAnimationString((child.gameObject.GetComponent(typeof(slotScript)) as slotScript).myAnimation);
			
			// Wartet bis Spielende
			warten = 999999;
			
			return true;
		}
		
		// Positioniere Aß!
		if(script_.usedSlots >= script_.maxSlots)
			return false;

		// Slots are named S1, S2, ... with no gaps; the first missing index ends the scan, and at
		// most 49 are checked.
		Array arr = new Array();
		int i = 1; // Slot ID

		for(i=1; i<50; i++)
		{
			Transform child = go.transform.Find("S" + i);
			
			if(!child)
				break;

			// "Untagged" marks a free slot, "SlotBelegt" a taken one.
			if(child.gameObject.tag == "Untagged")
				arr.Push(child);
		}
		
		// Spawne Chars im Büro
		if(arr.length > 0)
		{
			// nimm random slot
			int n = Random.Range(0, arr.length);
			Transform child = arr[n] as Transform;
			
			// Speichern um bei Feierabend zurück zu setzen!
			lastWaypointPos = transform.position;
			transform.position = child.position;
			transform.rotation = child.rotation;
			
			// try to find free waypoint
			child.gameObject.tag = "SlotBelegt";
			// Helpful Script
			slotID = int.Parse(child.name.Substring(1)); // Char Refferenz: die Nummer des gewaehlten Slots "S<n>"
			inRoomID = script_.ID;
			
			// Cleanup Ref's
			slotGameObject = child.gameObject;
			script_.usedSlots++;
			inRoomScript_ = script_;
			
			// Camera von der richtigen Position aus filmen
			SetAnimationString((child.gameObject.GetComponent(typeof(slotScript)) as slotScript).myAnimation);
			
			return true;
		}
		
		// Hat er kein Slot gefunden, wird er nicht gesetzt!
		return false;
	}
	
	/// <summary>
	/// Returned in hours and subtracted from betretenMin, e.g. floor 20 may enter 0.2 hours early.
	/// </summary>
	public virtual float ArbeitsbeginnTimeBonusDurchEtage()
	{
		// NPC fange etwas früher an, je höher er steht
		return myRoomScript_.GetY() * 0.01f;
	}
	
	/// <summary>
	/// Returns outside. While the entry conditions fail, outsideTimer is re-rolled to 5..15 every
	/// tick, so the countdown only runs while they hold.
	/// </summary>
	public virtual bool UpdateOutside()
	{
		if(outside == false)
			return outside;

		bool go = false;
		
		// Falls der Char einen Raum gemietet hat!
		if(myRoomScript_)
		{
			// Wenn Parkplatz für Besucher nur Werktags
			if(myRoomScript_.GetWochenendeClosed()==false 
			&& myRoomScript_.constructTimer <= 0
			&& myRoomScript_.isOnRenovierung == false
			&& myRoomScript_.keinStrom == false
			&& myRoomScript_.keinWasser == false
			&& myRoomScript_.keinMultimedia == false)
			{
				// Tenants and staff enter from betretenMin minus the floor bonus up to the hour
				// before betretenMax, and only while their room is open, built and supplied.
				if(mS_.GetTimeStundeFloat() >= myRoomScript_.betretenMin - ArbeitsbeginnTimeBonusDurchEtage()
				&& mS_.GetTimeStundeInt() < myRoomScript_.betretenMax)
				{
					go = true;
				}
				
				// Hotels sind für Mietende nur eine Stunde erreichbar!
				if(myRoomScript_.isHotel==true)
				if(mS_.GetTimeStundeInt() == myRoomScript_.betretenMax)
				{
					// Hotel guests may also enter in hour betretenMax itself, at once (timer -1).
					go = true;
					outsideTimer = -1;
				}
			}

		// Noch kein Mieter: normale Charaktere!
		}else{

			// Nicht bei den Events
			if(seuchenschutz==false && zombie==false && feuerwehr==false && police==false && bauarbeiter==false)
			{
				// Wenn niemand gemietet hat, sind sie von 06 bis 23 Uhr im Spiel!
				if(mS_.GetTimeStundeInt()>=6 && mS_.GetTimeStundeInt()<=23)
				if(mS_.weatherS_.IsRain()==true)
				{
					// Gerade Zahl: unter Dach gehen
					if(ID%2==0)
					{
						// unter Zeit setzen
						outsideTimer = Random.Range(30.0f, 180.0f);
						// In rain, visitors with an even ID stay out 30..180 and skip the
						// countdown. Odd IDs keep go false and fall through to the 5..15 re-roll.
						return outside;
					}
				}else{
					// This else belongs to the rain check. Outside hours 6..23 go stays false.
					go = true;
				}
				
			}else{
				go = true;
			}
		}
		
		if(go == false)
		{
			outsideTimer = Random.Range(5.0f, 15);
			return outside;
		}

		// Reached only when entry is allowed; a failed entry re-rolls 5..15.
		outsideTimer -= tickTimer;
		
		// Gäste sofort in den Innenbereich setzen
		if(outsideTimer <= 0)
			if(!SetCharToSpawnPoint())
				outsideTimer = Random.Range(5.0f, 15);
		
		return outside;
	}
	
	/// <summary>
	/// Visitors (no room, hotel or parking) stay out 30..180, everyone else 5..15, and event NPCs
	/// always 5..15. The char is not moved here; UpdateScale shrinks it and calls MoveOutside.
	/// </summary>
	public virtual void SetOutside()
	{
		if(!IsBesucher())
			outsideTimer = Random.Range(5.0f, 15);
		else
			outsideTimer = Random.Range(30.0f, 180.0f);
		
		if(seuchenschutz==true || zombie==true || feuerwehr==true || police==true || bauarbeiter==true)
			outsideTimer = Random.Range(5.0f, 15);
		
		outside = true;
		
		// The slot is freed before the path, while inRoomScript_ is still set.
		RemoveFromSlot();
		RemovePath();
		
		targetObject_ = null;
		targetObjectScript_ = null;
	}
	
	public virtual void MoveOutside()
	{
		// Scale exactly 0.1 is the rest state. UpdateScale neither shrinks it nor calls
		// MoveOutside again.
		transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
		transform.position = new Vector3(99999, 99999, 99999);
		wayPoints = new Array();
		wayPointsForce = new Array();
		
		gameObject.tag = "CharOutside";
		
		mapScript_.findAllChars = true;
		
		done_mittagessen = false;
	}
	
	public virtual void UpdateScale()
	{
		// 3 * tickTimer per tick, so growing from 0 to 1 takes 1/3 unit of scaled time.
		float f = 3*tickTimer;
		
		if(outside==true)
		{
			// nicht unter Null gehen!
			if(transform.localScale.x > 0.1f)
				transform.localScale = transform.localScale - new Vector3(f,f,f);
		
			if(transform.localScale.x < 0.1f)
				MoveOutside();

		}else{

			// 1 ist der maximale Wert!
			if(transform.localScale.x < 1)
				transform.localScale = transform.localScale + new Vector3(f,f,f);
			
			if(transform.localScale.x > 1)
				transform.localScale = new Vector3(1,1,1);
		}
	}
	
	/// <summary>
	/// A char counts as riding when it is parented and nextObjectScript_ is a lift. It leaves only
	/// on floor wantLiftY while the lift's waitTimer &gt; 0; otherwise the exit floor is recomputed
	/// every call. UpdateSprechblase calls this too, so the exit can happen there.
	/// </summary>
	public virtual bool IsInLift()
	{
		// Prüfe einbildlich auf Aufzug wenn Char's Parent auf Aufzug ist
		if(transform.parent == null)
			return false;
		
		if(!nextObjectScript_)
			return false;
		
		if(nextObjectScript_.isLift == true)
		{
			SetAnimationNum(mainScript.ANIM_IDLE); // Papperlapapp - Mafia Dich
			
			// soll Char in diesem etage raus?
			liftScript lScript = (transform.parent.GetComponent(typeof(liftScript)) as liftScript);
			if(mapScript_.GetY(transform.parent.gameObject) == wantLiftY)
			{
				if(lScript.waitTimer > 0)
				{
					lScript.personen--;
					transform.parent = null;
					
					// Undoes the cabin depth (z -1..-1.5) set when boarding.
					Vector3 v3 = transform.position;
					v3.z = 0;
					transform.position = v3;
					wantLiftY = -1;
					
				}else{
					SetWantLiftInner(targetObject_, lScript);
				}
			}else{
				// Setze den gewünschte Liftebene anhand des Ziels inkl. Check bei mehrzielen
				SetWantLiftInner(targetObject_, lScript);
			}
		
			return true;
		}
		
		return false;
	}
	
	/// <summary>
	/// Boards lift go only when the char is queued at it: positive warten, no slot, not frozen, not
	/// parented, and nextObject_ in the same cell. The lift must have waitTimer &gt; 0 and room.
	/// Otherwise the lift cell is marked as waited at.
	/// </summary>
	public virtual void LiftEinstieg(GameObject go)
	{
		if(slotID!=-1)
			return;

		if(!(warten>0))
			return;
		
		if(!nextObjectScript_)
			return;
		
		if(nextObjectScript_.isLift==false)
			return;
		
		if(freezeMovement==true)
		{
			// Char darf momentan nicht bewegt werden
			DisableWaitForLiftIcon();
			return;
		}
		
		// falls es gerade ein Ziel gibt
		if(transform.parent == null
		&& mapScript_.GetX(nextObject_) == mapScript_.GetX(go)
		&& mapScript_.GetY(nextObject_) == mapScript_.GetY(go))
		{
			// Weiteres Ziel hat der Char meisten nicht!
			liftScript lScript = (go.GetComponent(typeof(liftScript)) as liftScript);
			
			// Prüfe ob Aufzug für mehr Perosnen ist!
			if(lScript.waitTimer > 0
			&& !lScript.IsFull())
			{
				// Skillwerte
				if(lScript.liftTyp==3 || lScript.liftTyp==4)
					if(IsMitarbeiter()==false && bauarbeiter==false)
						AddUnzufriedenDurchWeg(5.0f);
				
				DisableWaitForLiftIcon();
				
				// Person im Aufzug erfassen!
				lScript.personen++;
				
				// Person im Aufzug erfassen!
				lScript.personenHeute++;

				// Setze im Lift bei Ankunft welche Ebene gewünscht wird
				SetWantLiftInner(targetObject_, lScript);
				
				// Char wird Aufzug-Kind
				transform.parent = go.transform;
				// Random spot inside the cabin; the z offset is reset on exit.
				transform.localPosition = new Vector3(Random.Range(0,1.0f), 0, Random.Range(-1, -1.5f));
				
				// Clearing warten and the forced steps sends the next UpdateMe into the IsInLift
				// branch.
				warten = 0;
				wayPointsForce = new Array();
				
				return;
			}
		}
		
		mapScript_.mapWaitForLift[nextObjectScript_.GetX(),nextObjectScript_.GetY()] = true;
	}
	
	/// <summary>
	/// Runs on busy ticks toward a lift. When warten expires before boarding, the char gives up: +5
	/// dissatisfaction and bubble 3, and the lift cell is not marked. The lift queue sets warten to
	/// 33 * liftGeduld in ZielErreicht.
	/// </summary>
	public virtual void WarteAufLift()
	{
		// Falls es kein Ziel gibt!
		if(!nextObjectScript_)
		{
			DisableWaitForLiftIcon();
			return;
		}
		
		if(nextObjectScript_.isLift==false)
		{
			DisableWaitForLiftIcon();
			return;
		}
		
		if(freezeMovement==true)
		{
			// Char darf momentan nicht bewegt werden
			DisableWaitForLiftIcon();
			return;
		}
		
		// Char im Aufzug?
		if(transform.parent)
		{
			DisableWaitForLiftIcon();
			return;
		}
		
		// Soll der Char warten
		if(warten <= 0)
		{
			DisableWaitForLiftIcon();
			
			// Skillwert
			AddUnzufriedenDurchWeg(5.0f);
			
			// Zu lange warten!
			ShowSprechblase(3); // Zeit ist um ;(
			return;
		}
		
		// Falls kein Force Movement Aufzug vor der Tür einnemen
		if(wayPointsForce.length <= 0)
		{
			// Only when no queue step is pending, so the step is not overridden by the turn.
			SetAnimationNum(mainScript.ANIM_IDLE); // Papperlapapp - Mafia Dich
		
			// Drehe Char in Aufzug Richtung
			transform.LookAt(nextObject_.transform.position);
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			
			// Eigene Position Anzeigen
			UpdateWaitForLiftIcon();
		}

		// Endblock
		mapScript_.mapWaitForLift[nextObjectScript_.GetX(),nextObjectScript_.GetY()] = true;
	}
	
	/// <summary>
	/// The exit floor is clamped to the lift's minY..maxY, then lowered until the target's x is
	/// reachable on that floor from the char's x. It stops at minY. The loop always checks
	/// targetObject_; go only sets the starting floor.
	/// </summary>
	public virtual void SetWantLiftInner(GameObject go, liftScript liftS_)
	{
		// Setze eigene Position zurück auf eigene Ebene!
		wantLiftY = mapScript_.GetY(go);
		
		// Ziel kann nicht bedient werden, kopple auf max-ebene posi
		if(mapScript_.GetY(go) > liftS_.maxY)
			wantLiftY = liftS_.maxY;
		
		if(mapScript_.GetY(go) < liftS_.minY)
			wantLiftY = liftS_.minY;
		
		// Prüfe Ziel immer auf letzte Objekt, na klar dies muß die letzte Ebene sein, wie sonst ist das Ziel erreichbr?
		while(IsObjektAufEtageErreichbarMyPos(GetX(), wantLiftY, mapScript_.GetX(targetObject_), mapScript_.GetY(targetObject_))==false)
		{
			// Each step tests one floor lower, ending at minY.
			wantLiftY--;
			
			if(wantLiftY < liftS_.minY)
			{
				wantLiftY = liftS_.minY;
				break;
			}
		}
		
		// Warteschlange
		mapScript_.mapWaitForLiftInner[liftS_.GetX(),wantLiftY] = true;
	}
	
	/// <summary>
	/// Queues one forced step to a random x inside nextObject_ and stores animation c to play on
	/// arrival. For mySize 4 the x offset is 1..3 from the object's left cell. If that cell is
	/// empty or sand, the char keeps its x.
	/// </summary>
	public virtual void RandomForceMovementAndSpecialAnim(int c)
	{
		// create random Path Force
		Vector3 v3 = new Vector3();
		
		// Pfad vom Zimmer-Ein-/Ausgang innerhalb des Zimmers herum gehen lassen
		float b = 0.5f;
		float e = nextObjectScript_.mySize - 0.5f;
		
		v3.x = nextObjectScript_.GetX() + Random.Range(b+0.5f, e-0.5f);
		v3.y = transform.position.y;
		v3.z = transform.position.z + Random.Range(0, 0.3f);
		
		if(hotelfrau==true)
			v3.z = 0;
		
		// fix falls Punkt gerade nicht auf Boden ist
		if(mapScript_.IsLeerOrSand(mapScript_.mapTyp[Mathf.RoundToInt(v3.x), GetY()]) == true)
			v3.x = transform.position.x;

		// Offscreen chars finish the step at once, because MoveForce jumps when not visible.
		wayPointsForce.Push(v3);
		
		// set the fles
		specialAnim = c;
		
		// wenn nicht sichtbar Move SpecialWalk!
		if(IsVisible()==false)
			MoveForce();
	}
	
	/// <summary>
	/// Generic reaction on arrival: warten 1, then leave through a spawn with 40% (Range 0..9 &gt;
	/// 5), always at night, otherwise go to the lobby.
	/// </summary>
	public virtual void PlaySpecialAnimation()
	{
		if(specialAnim == -1)
			return;
		
		// Prügelt die Person an einem Punkt alle Actionen auf stop wie eine Exe einzufrieren ;)
		warten = 1;
		
		// Spiele Animation
		SetAnimationNum(specialAnim);
		
		// Block für Richtungswechsel wenn Char im Renovierten Raum angestoßen wird!
		if(Random.Range(0, 10) > 5
		|| mS_.IsNight() == true)
			GO_Home();
		else
			GO_Lobby();
		
		specialAnim = -1;
	}

	/// <summary>
	/// warten 5..24. Leaves with 49% (51..99) or after more than 10 hours in the tower, otherwise
	/// walks on to a random room.
	/// </summary>
	public virtual void PlaySpecialAnimationSeuchenschutz()
	{
		if(specialAnim == -1)
			return;
		
		// Spiele Animation
		SetAnimationNum(specialAnim);
		
		warten = Random.Range(5, 25);
		
		// Block für Richtungswechsel wenn Char im Renovierten Raum angestoßen wird!
		if(Random.Range(0, 100) > 50
		|| stundenInTower > 10) // länger als 10 Stunden in Turm > heim
			GO_Home();
		else
			GO_Random();
		
		GameObject go = Instantiate(mS_.prefabsParticle[16], transform.position, Quaternion.identity) as GameObject;
		// Sterne - Animation
		
		specialAnim = -1;
	}
	
	/// <summary>
	/// The snapshot must be taken before GO_Renovieren below changes targetObjectScript_; the
	/// coroutine works on the snapshot. warten 25..54 keeps the char in place meanwhile, and the
	/// next target is already chosen and claimed.
	/// </summary>
	public virtual void PlaySpecialAnimationInstandhaltung()
	{
		if(specialAnim == -1)
			return;
		
		// Falls Room noch Renoviert werden möchte
		if(targetObjectScript_.isOnRenovierung == true)
		{
			// Char zum objekt drehen
			int f = 0;
			Vector3 v3 = transform.eulerAngles;
			v3.y = f;
			transform.eulerAngles = v3;
			
			// Spiele Animation
			SetAnimationNum(specialAnim);
			
			// Renoviere den Raum um X - 30 bis 60 Sekunden
			warten = Random.Range(25, 55);
			bufferObjectScriptInstandhaltung_ = targetObjectScript_;
			StartCoroutine(RenovierePerInstandhaltung());
			
			// nach dem warten wieder IDLE > dann neuen auftrag/nachrenovier-job holen :)
			GO_Renovieren();
			
		}else{
			// Nur kurz schauen ;) und wechsel zum nächsten Raum
			warten = 0;
			GO_Renovieren();
		}
		
		specialAnim = -1;
	}

	/// <summary>
	/// Same order as maintenance: snapshot, coroutine, then the next target. warten 15..24.
	/// </summary>
	public virtual void PlaySpecialAnimationHotelfrau()
	{
		if(specialAnim == -1)
			return;
		
		// Falls Room Reinigungsbedarf hat
		if(targetObjectScript_.isHotel == true && targetObjectScript_.hotelSchmutzig == true)
		{
			// Char zum objekt drehen
			int f = Random.Range(-45, 45);
			Vector3 v3 = transform.eulerAngles;
			v3.y = f;
			transform.eulerAngles = v3;
			
			// Spiele Animation
			SetAnimationNum(specialAnim);
			
			// Renoviere den Raum um X - 30 bis 60 Sekunden
			warten = Random.Range(15, 25);
			bufferObjectScriptHotelfrau_ = targetObjectScript_;
			StartCoroutine(HotelReinigen());
			
			// nach dem warten wieder IDLE > dann neuen auftrag/nachrenovier-job holen :)
			GO_HotelReinigen();

			if(specialAnimObject)
				specialAnimObject.SetActive(true);
			
			if(specialAnimObjectLOD)
				specialAnimObjectLOD.SetActive(true);
			
			// The props are hidden again once warten reaches 0.
			StartCoroutine(DisableSpecialAnimObject());
		}else{
			// Nur kurz schauen ;) und wechsel zum nächsten Raum
			warten = 0;
			GO_HotelReinigen();
		}
		
		specialAnim = -1;
	}
	
	/// <summary>
	/// warten 9999999 keeps the builder on site; BauePerBauarbeiter sets it to 0 when the room is
	/// done. It works on targetObjectScript_ directly, so the target must not change while
	/// building.
	/// </summary>
	public virtual void PlaySpecialAnimationBauarbeiter()
	{
		if(specialAnim == -1)
			return;
		
		// Falls Room noch Renoviert werden möchte
		if(targetObjectScript_.constructTimer >= 0)
		{
			// Char zum objekt drehen
			int f = 0;
			Vector3 v3 = transform.eulerAngles;
			v3.y = f;
			transform.eulerAngles = v3;
			
			// Spiele Animation
			SetAnimationNum(specialAnim);
			
			// Renoviere den Raum um X - 30 bis 60 Sekunden
			warten = 9999999;
			StartCoroutine(BauePerBauarbeiter());
			
		}else{
			// Nur kurz schauen ;) und wechsel zum nächsten Raum
			warten = 0;
			GO_Bauen();
		}
		
		specialAnim = -1;
	}

	/// <summary>
	/// Each frame advances construction by scaled frame time through UpdateStandard. It ends on
	/// evacuation, when constructTimer drops below 0, or when the room is gone, and then finds the
	/// next site.
	/// </summary>
	public virtual IEnumerator BauePerBauarbeiter()
	{
		int oldT = -1;
		
		while(targetObjectScript_)
		{
			// Char ist nicht mehr da?
			if(IsEvakuierung()==true)
			{
				warten = 0;
				yield break;
			}
			
			// check script
			if(!targetObjectScript_)
			{
				warten = 0;
				GO_Bauen();
				yield break;
			}
			
			// Erstelle den Raum
			targetObjectScript_.UpdateStandard(Time.deltaTime * mS_.speed);
			
			// check script
			if(targetObjectScript_.constructTimer < 0)
			{
				warten = 0;
				GO_Bauen();
				yield break;
			}
			
			if(IsVisible()==true && specialSound && specialSound.isPlaying==false)
			{
				// The integer part of normalizedTime grows by one per completed animation loop, so
				// sound and particle fire once per loop.
				int t = (int)lod_MyAnimator[aktLod].GetCurrentAnimatorStateInfo(0).normalizedTime;
				
				if(oldT != t)
				{
					oldT = t; // oldT auf neuen Wert
					specialSound.Play();
						
					// Sonder-Partikel ausgeben
					GameObject go = Instantiate(mS_.prefabsParticle[20], transform.position, Quaternion.identity) as GameObject;
					// fix Z axe
					float f = 1; // hinter raum
					Vector3 v3 = go.transform.position;
					v3.z = f;
					go.transform.position = v3;
				}
			}
		
			yield return null;
		}
		
		// falls raum gelöscht
		warten = 0;
		GO_Bauen();
	}
	
	public virtual void PlaySpecialAnimationPolice()
	{
		if(specialAnim == -1)
			return;
		
		// Spiele Animation
		SetAnimationNum(specialAnim);
		
		// warten 5..24. With 3% (Range 0..99 < 3), or after more than 10 hours in the tower, this
		// officer finds the bomb and every police char is sent to a spawn.
		warten = Random.Range(5, 25);
		
		// Block für Richtungswechsel wenn Char im Renovierten Raum angestoßen wird!
		if(Random.Range(0, 100) < 3
		|| stundenInTower > 10) // länger als 10 Stunden in Turm > heim
		{
			GO_Home();
			
			// Menu-Text anzeigen
			menuS_.PlaySound(31, false);
			StartCoroutine(menuS_.ShowBombeGefundenText());
			
			// Evakuiere alle Polizisten!
			for(int i=0; i<mapScript_.arrayCharsScripts.Length; i++)
				if(mapScript_.arrayCharsScripts[i]) // nicht der Sheriff
					if(mapScript_.arrayCharsScripts[i].police == true)
						mapScript_.arrayCharsScripts[i].GO_Home();

		}else{
			
			GO_Random();
		}
		
		
		if(specialAnimObject)
			specialAnimObject.SetActive(true);
		
		if(specialAnimObjectLOD)
			specialAnimObjectLOD.SetActive(true);
		
		StartCoroutine(DisableSpecialAnimObject());
		
		if(IsVisible()==true)
		{
			// Sirenen-Partikel an der Spieler Pos.
			GameObject go = Instantiate(mS_.prefabsParticle[19], transform.position, Quaternion.identity) as GameObject;
		}
		
		specialAnim = -1;
	}
	
	/// <summary>
	/// The guard returns to his own room after warten 5..24.
	/// </summary>
	public virtual void PlaySpecialAnimationSecurity()
	{
		if(specialAnim == -1)
			return;
		
		// Spiele Animation
		SetAnimationNum(specialAnim);
		
		// Block für Richtungswechsel wenn Char im Renovierten Raum angestoßen wird!
		warten = Random.Range(5, 25);
		GO_MyRoom();
		
		if(specialAnimObject)
			specialAnimObject.SetActive(true);
		
		if(specialAnimObjectLOD)
			specialAnimObjectLOD.SetActive(true);
		
		StartCoroutine(DisableSpecialAnimObject());
		
		specialAnim = -1;
	}
	
	/// <summary>
	/// GO_Fire at the end always picks the next fire at once. The running coroutine holds on to
	/// myFireObject.
	/// </summary>
	public virtual void PlaySpecialAnimationFeuerwehr()
	{
		if(specialAnim == -1)
			return;
		
		Debug.Log("Feuerwehr aktiv!");
		
		// Falls es etwas zu löschen gibt
		if(myFireObject)
		{
			// Spiele Animation
			SetAnimationNum(specialAnim);
			
			// Block für Richtungswechsel wenn Char im Renovierten Raum angestoßen wird!
			warten = Random.Range(5, 10);
			// Extinguishing takes 5..9 units of scaled time.
			StartCoroutine(DestroyFirePerFirefighter());

			if(specialAnimObject)
				specialAnimObject.SetActive(true);
			
			if(specialAnimObjectLOD)
				specialAnimObjectLOD.SetActive(true);
			
			StartCoroutine(DisableSpecialAnimObject());
			
		}else{
			
			// Xone ist nicht mehr da ;)
			warten = 0;
			
		}
		
		specialAnim = -1;
		GO_Fire();
	}

	/// <summary>
	/// The duration is copied from warten at start, so later changes to warten do not shorten it. A
	/// deleted room ends it and clears warten.
	/// </summary>
	public virtual IEnumerator HotelReinigen()
	{
		float timerEnd = warten;
		
		while(timerEnd > 0)
		{
			// check script
			if(!bufferObjectScriptHotelfrau_)
			{
				warten = 0;
				yield break;
			}
			
			// Warte X Sekunden bis reinigung fertig ist
			timerEnd -= Time.deltaTime* mS_.speed;
			yield return null;
		}
		
		// falls noch ein Raum im Cache ist
		if(bufferObjectScriptHotelfrau_)
			bufferObjectScriptHotelfrau_.HotelReinigung();
		
		bufferObjectScriptHotelfrau_ = null;
	}
	
	/// <summary>
	/// Same timing as HotelReinigen, with a sound and particle once per animation loop.
	/// </summary>
	public virtual IEnumerator RenovierePerInstandhaltung()
	{
		int oldT = -1;
		
		float timerEnd = warten;
		
		while(timerEnd > 0)
		{
			// check script
			if(!bufferObjectScriptInstandhaltung_)
			{
				warten = 0;
				yield break;
			}
			
			// Warte X Sekunden bis renovierung fertig ist
			timerEnd -= Time.deltaTime* mS_.speed;
			
			if(IsVisible()==true && specialSound && specialSound.isPlaying==false)
			{
				int t = (int)lod_MyAnimator[aktLod].GetCurrentAnimatorStateInfo(0).normalizedTime;
				
				if(oldT != t)
				{
					oldT = t; // oldT auf neuen Wert
					specialSound.Play();
					
					// Sonder-Partikel ausgeben
					GameObject go = Instantiate(mS_.prefabsParticle[20], transform.position, Quaternion.identity) as GameObject;
					// fix Z axe
					float f = 1; // hinter raum
					Vector3 v3 = go.transform.position;
					v3.z = f;
					go.transform.position = v3;
				}
			}
			yield return null;
		}
		
		// falls noch ein Raum im Cache ist
		if(bufferObjectScriptInstandhaltung_)
			bufferObjectScriptInstandhaltung_.Renoviere(false, true);
		
		bufferObjectScriptInstandhaltung_ = null;
	}
	
	/// <summary>
	/// The fire is only destroyed if it still exists and the char is still a firefighter after the
	/// timer.
	/// </summary>
	public virtual IEnumerator DestroyFirePerFirefighter()
	{
		float timerEnd = warten;
		
		// wartet auf löschzeit
		while(timerEnd > 0)
		{
			// check script
			if(!myFireObject)
			{
				warten = 0;
				yield break;
			}
			
			timerEnd -= Time.deltaTime * mS_.speed;
			
			yield return null;
		}

		// prüfe das gerät noch im job is und das zimmer noch denn ist
		if(feuerwehr == false)
			yield break;
		
		if(!myFireObject)
			yield break;
		
		Destroy(myFireObject);
	}

	/// <summary>
	/// Waits until warten reaches 0, whoever changes it, then hides the props if they still exist.
	/// </summary>
	public virtual IEnumerator DisableSpecialAnimObject()
	{
		while(warten > 0)
			yield return null;
		
		// check if alive
		if(specialAnimObject)
			specialAnimObject.SetActive(false);
		
		if(specialAnimObjectLOD)
			specialAnimObjectLOD.SetActive(false);
	}
	
	public virtual void PlaySpecialAnimationZombie()
	{
		if(specialAnim == -1)
			return;
		
		// Spiele Animation
		SetAnimationNum(specialAnim);
		
		// Block für Richtungswechsel wenn Char im Renovierten Raum angestoßen wird!
		warten = Random.Range(5, 25);
		// Leaves with 9% (91..99), or after more than 10 hours, otherwise heads to the lobby.
		if(Random.Range(0,100) > 90
		|| stundenInTower > 10) // länger als 10 Stunden in Turm > heim
			GO_Home();
		else
			GO_Lobby();
		
		specialAnim = -1;
	}
	
	/// <summary>
	/// A fire is a child named "Fire" of the target; myFireObject is null when there is none.
	/// </summary>
	public virtual void FindFire()
	{
		myFireObject = null;
		if(targetObject_)
		{
			// Reihefolge ist wichtig, da wir im InnerBuffer suchen möchten!
			Transform child = targetObject_.transform.Find("Fire");
			
			// target hat kein Feuer mehr?
			if(child)
				myFireObject = child.gameObject;
		}
	}
	
	/// <summary>
	/// Spreads queued chars in front of the lift. x goes from b (-1 if the left cell has floor) up
	/// to e (mySize, or mySize - 1 if the cell right of the lift is empty), and z adds 0..1.
	/// </summary>
	public virtual void SetLiftWarteschlange()
	{
		Vector3 v3 = new Vector3();
		
		// Pfad vom Zimmer-Ein-/Ausgang innerhalb des Zimmers herum gehen lassen
		float b = 0;
		float e = 1.0f;
		
		// Prüfe Zielrand!
		if(mapScript_.IsLeerOrSand(mapScript_.mapTyp[GetX()-1, GetY()]) == false)
			b = -1;
		else
			b = 0;
		
		// check Rand am rechten Rand
		if(mapScript_.IsLeerOrSand(mapScript_.mapTyp[GetX()+nextObjectScript_.mySize, GetY()]) == false)
			e = nextObjectScript_.mySize;
		else
			e = nextObjectScript_.mySize-1;
		
		v3.x = transform.position.x + Random.Range(b, e);
		v3.y = transform.position.y;
		v3.z = transform.position.z + Random.Range(0, 1.0f);
		
		// fix falls Punkt gerade nicht auf Boden ist
		if(mapScript_.IsLeerOrSand(mapScript_.mapTyp[Mathf.RoundToInt(v3.x), GetY()]) == true)
			v3.x = transform.position.x;
		
		wayPointsForce.Push(v3);
		
		// falls der Char nicht sichtbar ist!
		if(IsVisible()==false)
			MoveForce();
	}

	/// <summary>
	/// Move calls this after each reached waypoint, not only the last; what follows depends on
	/// nextObject_ and the role.
	/// </summary>
	public virtual void ZielErreicht()
	{
		if(nextObject_ == null)
		{
			RemovePath();
		}else{
			
			if(!nextObjectScript_)
				return;
			
			if(nextObjectScript_.isLift==true)
			{
				// Scaled by patience, e.g. liftGeduld 1.5 gives 49.5. The wait icon divides by
				// liftGeduld again, so it always runs from 33 down to 0.
				warten = 33 * liftGeduld; // im aufzug nie auftrag löschen
				
				// Lift-Animation
				SetAnimationNum(mainScript.ANIM_IDLE);
				
				SetLiftWarteschlange(); // !!! Setze Warteschlange im Lift
				
				// Drehe Char in Aufzug Richtung
				transform.LookAt(nextObject_.transform.position);
				transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			
			}else if(nextObjectScript_.isTreppe==true){
				
				// Nur bei Mitarbeiter und Spieler ZÄHLT CHAR NUR PERSON
				if(wayPoints.length == 1)
				{
					// A stair route has four waypoints and this runs after each one. Counting at
					// one remaining counts a passage once.
					nextObjectScript_.personenHeute += 1;
				}
				
				// Sehe der Char?
				if(IsVisible()==true)
				{
					int i = nextObjectScript_.typ;
					
					// Skillwert Unzufrieden mit WEG
					if(i == 5)
						AddUnzufriedenDurchWeg(1.0f);
					else if(i == 70)
						AddUnzufriedenDurchWeg(0.7f);
					else if(i == 36)
						AddUnzufriedenDurchWeg(0.5f);
					
					SetAnimationNum(AnimationWalk());
					
				}else{
					
					// Offscreen chars pay per remaining waypoint and then jump to the last one.
					// Only the factor is scaled, e.g. typ 5 with 3 left adds 4.0.
					int i = nextObjectScript_.typ;
					
					// Skillwert Unzufrieden mit WEG
					if(i == 5)
						AddUnzufriedenDurchWeg(1.0f * wayPoints.length + 1);
					else if(i == 36)
						AddUnzufriedenDurchWeg(0.5f * wayPoints.length + 1);

					SetAnimationNum(AnimationWalk());
					
					// Falls der Char UNSICHTBAR ist, SETZE DEN CHAR GLEICH EINE ETAGE HÖHER
					if(wayPoints.length > 0)
					{
						transform.position = (Vector3)wayPoints[wayPoints.length-1]; // Letztes Object als Spawn
						wayPoints = new Array();
					}
				}
				
			}else if(feuerwehr==true){
				
				// nach hause gehen!
				if(IsSpawn(nextObject_)==true)
				{
					// Event NPCs reaching a spawn leave the game.
					DestroyMe();
				}else{
					
					// Target ist Erreicht, starte Arbeitsanimation
					if(nextObject_==targetObject_)
					{
						// falls es etwas zu löschen gibt
						FindFire(); // wenn es kein Feuer am Objekt gibt, dann gibt es keine Animation
						
						RandomForceMovementAndSpecialAnim(mainScript.ANIM_FIRE);
					}
				}
				
			}else if(seuchenschutz==true){
				
				// nach hause gehen!
				if(IsSpawn(nextObject_)==true)
				{
					DestroyMe();
				}else{
					
					// Target ist Erreicht, starte Arbeitsanimation
					if(nextObject_==targetObject_)
					{
						RandomForceMovementAndSpecialAnim(mainScript.ANIM_SEUCHE);
					}
				}
				
			}else if(bauarbeiter==true){

				// Ziel kann beendet werden, obwohl der Char noch auf dem Weg ist!
				if(IsEvakuierung()==false)
				if(nextObject_==targetObject_)
				{
					if(targetObjectScript_.constructTimer >= 0)
					{
						// falls es zu tun gibt
						RandomForceMovementAndSpecialAnim(mainScript.ANIM_HAMMER);
						
						// Range 76..99: a builder shows bubble 31 on 24% of arrivals.
						if(Random.Range(0,100) > 75)
							ShowSprechblase(31);
						
						return;
					}
				}

				// nach hause gehen!
				if(IsSpawn(nextObject_)==true)
				{
					DestroyMe();
					
				}else{

					// alles andere ballert
					GO_Bauen();
				}
				
			}else if(police==true){
				
				// nach hause gehen!
				if(IsSpawn(nextObject_)==true)
				{
					DestroyMe();
				}else{
					
					// Target ist Erreicht, Polizei Lampe
					if(nextObject_==targetObject_)
					{
						RandomForceMovementAndSpecialAnim(mainScript.ANIM_TASCHENLAMPE);
					}
				}
				
			}else if(zombie==true){
				
				// nach hause gehen!
				if(IsSpawn(nextObject_)==true)
				{
					DestroyMe();
				}else{
					
					// Target ist Erreicht, starte Kampfanimation
					if(nextObject_==targetObject_)
					{
						RandomForceMovementAndSpecialAnim(mainScript.ANIM_ZOMBIEDOOR);
					}
				}
				
			}else if(instandhaltung==true && IsSpawn(nextObject_)==false && nextObject_==targetObject_ && targetObjectScript_.isOnRenovierung==true){
				
				// Das Zimmer wird renoviert
				RandomForceMovementAndSpecialAnim(mainScript.ANIM_HAMMER);
				
			}else if(hotelfrau==true && IsSpawn(nextObject_)==false && nextObject_==targetObject_ && targetObjectScript_.isHotel==true && targetObjectScript_.hotelSchmutzig==true){
				
				// Das Zimmer wird gereinigt
				RandomForceMovementAndSpecialAnim(mainScript.ANIM_HOTELFRAU);
				
			}else if(security==true && IsSpawn(nextObject_)==false && nextObject_==targetObject_ && nextObject_!=myRoom_){
				
				// Rundgang mit Taschenlampe
				RandomForceMovementAndSpecialAnim(mainScript.ANIM_TASCHENLAMPE);
			}else{
				// Ich bin zu Hause!
				if(myRoom_==nextObject_)
				{
					// Falls Chars Mietende ist! Zimmer-/Slotdaten löschen - Char versucht wieder ein Raum zu finden falls Platz frei ist
					if(myRoomScript_.isParking == true)
					{
						// Parking tenants move out on reaching their space.
						myRoomScript_.MieterAusziehen(2);
					}else{
						
						ShowTransportHappyness(); // zeige bilder
						// The home spawn is targeted before taking a slot, so the char leaves once
						// warten runs out; workUnendlich holds it with 9999999.
						warten = Random.Range(myRoomScript_.useMin, myRoomScript_.useMax);
						
						// Char brauch Zeit seinen Platz zu finden ;)
						
						if(myRoomScript_.workUnendlich == true)
							warten = 9999999;
						
						GO_Home();
						
						// Falls der Char außerplan war, weil er ein übrigen slot eingenommen hatte
						SetToFreeSlot(myRoom_, myRoomScript_);
					}
					
				}else{
					
					// sollte er nicht im Target sein dann muss ein Raum bedient werden!
					if(nextObjectScript_.isRandomTarget)
					{
						// Zeiten umrechnen!
						bool go = true;
						
						if(mS_.GetTimeStundeInt() < nextObjectScript_.betretenMin
						|| mS_.GetTimeStundeInt() > nextObjectScript_.betretenMax)
						{
							go = false;
						}
						
						// Transporter - Bild Skill
						ShowTransportHappyness();
						
						// Berücksichtige Skill
						bool error_zahlung_ = false;
						bool error_schmutz_ = false;
						
						if(go==true
						&& nextObjectScript_.zahlung > 0)
						{
							// chance, im eingang den Geldbeutel (50% bei 1 $)
							if(nextObjectScript_.GetZahlungsHoehe() > 0)
							{
								// Berechne Chance, Person im Eingang den (Pay) Beutel stecken lassen ;)
								int b = 100;
								// Chance to refuse payment is c out of b. For example,
								// GetZahlungsHoehe 1 gives 34 of 100 (34%), and with the
								// restaurant skill 34 of 125 (about 27%).
								int c = (nextObjectScript_.GetZahlungsHoehe() + 1) * 17;
								
								if(nextObjectScript_.isRestaurant==true && mS_.SKILL_GetPreisRestaurant()==true)
									b += 25;
								
								if(nextObjectScript_.IsAttraktion()==true && mS_.SKILL_GetPreisAttraktion()==true)
									b += 25;
							
								if(Random.Range(0, b) < c)
								{
									go = false;
									error_zahlung_ = true;
								}
							}
							
							// Schmutz Berücksichtigen
							if(error_zahlung_==false && mapScript_.mapSchmutz[nextObjectScript_.GetX(), nextObjectScript_.GetY()] > 0.5f)
							if(Random.Range(0, 4) == 1) // 1/4 Chance
							{
								// Above dirt level 0.5 a further 25% (Range 0..3 == 1) walk away.
								go = false; // chance pro Schmutzlevel wirft niemand Geld zu bzw. Person bleibt im Eingang stehen
								error_schmutz_ = true;
								Debug.Log("Zu Schmutig!");
							}
						}
						
						if(go==true)
							go = SetToFreeSlot(nextObject_, nextObjectScript_); // falls raum und slot berechnung okay
						
						if(go==true)
						{
							// Geld werfen wenn möglich (Besucher)
							StartCoroutine(nextObjectScript_.GetZahlung());
							// The paying visitor stays useMin..useMax.
							warten = Random.Range(nextObjectScript_.useMin, nextObjectScript_.useMax);
						}else{
							
							// Refusal: no slot, warten 1, and a reaction animation played after
							// one forced step. Offices just idle.
							warten = 1; // Sofortiges Löschen
							
							int i = 0;
							
							// Falls kein Platz / Restaurant geschlossen
							if(nextObjectScript_.isOffice == false)
							{
								if(mySprechblase_)
									mySprechblase_.SetActive(false);
								
								if(error_zahlung_==false && error_schmutz_ == false)
								{
									// unglücklich!
									ShowSprechblase(3);
									
									int ii = Random.Range(0,3);
									if(ii == 0)
										i = mainScript.ANIM_UNHAPPY;
									else if(ii == 1)
										i = mainScript.ANIM_UNHAPPY2;
									else if(ii == 2)
										i = mainScript.ANIM_UNHAPPY3;
									
								}else{
									
									if(error_zahlung_==true)
									{
										// Zettelschreibt
										ShowSprechblase(12);
										i = mainScript.ANIM_ZUTEUER;
									}
									
									if(error_schmutz_ == true)
									{
										// Unglücklich mit Schmutz
										ShowSprechblase(13);
										i = mainScript.ANIM_UNHAPPY;
									}
								}
								
							}else{
								i = mainScript.ANIM_IDLE; // Wartet
							}
							
							RandomForceMovementAndSpecialAnim(i);
						}
						
						// Umherirrende Bürger auf Anzeigetafel löschen?
						if(IsBesucher()==true)
							if(Random.Range(0,10) > 5
							|| mS_.IsNight() == true)
								GO_Home();
							else
								GO_Besucher();
						
						// After any visit, visitors pick the next target (40% or at night a
						// spawn). Tenants and employees return to their own room.
						if(IsMieter()==true || IsMitarbeiter()==true)
							GO_MyRoom();

					}else if(nextObjectScript_.isLobby==true && IsSpawn(targetObject_)==false){
						
						// falls gerade kein Haus, warte 5 Sekunden und dan wieder irgendwas ausssuchen
						if(myRoom_)
						{
							// ZIEL IST NUN MEIN NPC!
							warten = 5;
							
							// Idle
							SetAnimationNum(mainScript.ANIM_IDLE);
							
							// A char with its own room waits 5 in the lobby and then heads for it.
							GO_MyRoom();
						}else{
							if(Random.Range(0,10) > 5
							|| mS_.IsNight() == true)
								GO_Home();
							else
							{
								if(!IsBesucher())
									GO_Random();
								else
									GO_Besucher();
							}
							
							warten = 5;
							
							// Idle
							SetAnimationNum(mainScript.ANIM_IDLE);
						}
						
					}else if(IsSpawn(targetObject_)==true){
						
						// falls der Char ein Spawn bedient hat, geht er direkt wieder aus dem Turm raus und wird zufällig an Spawnort gewürfelt
						if(myRoomScript_ && myRoomScript_.isHotel==true)
						{
							// Falls Chars Mietende-Hotel ist! Zimmer-/Slotdaten löschen - Char versucht wieder ein Raum zu finden falls Platz frei ist
							myRoomScript_.MieterAusziehen(1);
						}else{
							
							// Arriving at a spawn ends the stay; the own room becomes the target
							// for the next entry.
							SetOutside();
							
							// Lobby-Animation
							SetAnimationNum(mainScript.ANIM_IDLE);
							
							GO_MyRoom();
						}
					}else{
						// Warte ein wenig bis ausziehen!
						warten = 5;
						
						// Idle
						SetAnimationNum(mainScript.ANIM_IDLE);
						
						// Hausmeister wieder nach Hause geht!
						if(instandhaltung==true || hotelfrau==true)
							GO_MyRoom();
						else
							GO_Home();
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Dissatisfaction only fades while the char sits in a slot: 0.04 per unit of scaled time, so
	/// 100 takes 2500 units. Floor 0.
	/// </summary>
	public virtual void UpdateStress()
	{
		// Skillwerte
		if(slotID == -1)
			return;
		
		unzufriedenheitDurchWeg -= tickTimer*0.04f;
		
		if(unzufriedenheitDurchWeg < 0)
			unzufriedenheitDurchWeg = 0;
	}
	
	public virtual void AddUnzufriedenDurchWeg(float i)
	{
		// Skillwerte
		float f = (100.0f - mS_.SKILL_GetTransportHappy()) / 100;
		// A skill value of 25 keeps 75%, so 5 points become 3.75. The sum is capped at 100.
		i = i * f;
		unzufriedenheitDurchWeg += i;
		
		if(unzufriedenheitDurchWeg > 100)
			unzufriedenheitDurchWeg = 100;
	}
	
	/// <summary>
	/// Event NPCs never react. Under 30 there is a 20% (Range 0..4 == 1) chance of bubble 2, over
	/// 70 the same chance of bubble 3.
	/// </summary>
	public virtual void ShowTransportHappyness()
	{
		// Polizist kommt schnell vorwärts!
		if(police==true)
			return;
		
		// Seuchen-Schutz
		if(seuchenschutz==true)
			return;
		
		// Polizist kommt schnell vorwärts!
		if(zombie==true)
			return;
		
		// Feuerwehr kommt schnell vorwärts!
		if(feuerwehr==true)
			return;
		
		// Bauarbeiter kommt schnell vorwärts!
		if(bauarbeiter==true)
			return;
		
		if(unzufriedenheitDurchWeg < 30)
			if(Random.Range(0, 5) == 1)
				ShowSprechblase(2);
		
		if(unzufriedenheitDurchWeg > 70)
			if(Random.Range(0, 5) == 1)
				ShowSprechblase(3);
	}
	
	/// <summary>
	/// Only the renderer of the current LOD is asked; Renderer.isVisible is true if any camera sees
	/// it. A missing renderer counts as not visible.
	/// </summary>
	public virtual bool IsVisible()
	{
		// Falls Meshrenderer sichtbar ist, animieren!
		if(!lod_MyRenderer[aktLod])
			return false;
		
		return lod_MyRenderer[aktLod].isVisible;
	}
	
	/// <summary>
	/// Animation tempo follows sim speed and GetMoveSpeed, so the walk cycle matches ground speed.
	/// </summary>
	public virtual void SetAnimationSpeed(float speed)
	{
		if(IsVisible()==true)
			lod_MyAnimator[aktLod].speed = speed * GetMoveSpeed();
	}
	
	/// <summary>
	/// Maps slotScript state names to animation constants; unknown names leave aktAnimation
	/// unchanged.
	/// </summary>
	public virtual void SetAnimationString(string i)
	{
		if(i == "Idle")
			aktAnimation = mainScript.ANIM_IDLE;
		else if(i == "Walk")
			aktAnimation = mainScript.ANIM_WALK;
		
		// BÜRO
		else if(i == "OfficeMoude")
			aktAnimation = mainScript.ANIM_OFFICEMOUSE;
		else if(i == "Office")
			aktAnimation = mainScript.ANIM_OFFICE;
		else if(i == "Sleep")
			aktAnimation = mainScript.ANIM_SLEEP;
		else if(i == "Unhappy")
			aktAnimation = mainScript.ANIM_UNHAPPY;
		else if(i == "Unhappy2")
			aktAnimation = mainScript.ANIM_UNHAPPY2;
		else if(i == "Unhappy3")
			aktAnimation = mainScript.ANIM_UNHAPPY3;
		else if(i == "Waschsalon")
			aktAnimation = mainScript.ANIM_WASCHSALON;
		else if(i == "Sit")
			aktAnimation = mainScript.ANIM_SIT;
		else if(i == "Stunned")
			aktAnimation = mainScript.ANIM_STUNNED;
		else if(i == "Run")
			aktAnimation = mainScript.ANIM_RUN;
		else if(i == "Swim")
			aktAnimation = mainScript.ANIM_SWIM;
		else if(i == "Wash")
			aktAnimation = mainScript.ANIM_WASH;
		else if(i == "Recycle")
			aktAnimation = mainScript.ANIM_RECYCLE;
		else if(i == "SoccerRun")
			aktAnimation = mainScript.ANIM_SOCCERRUN;
		else if(i == "Sport1")
			aktAnimation = mainScript.ANIM_SPORT1;
		else if(i == "Sport2")
			aktAnimation = mainScript.ANIM_SPORT2;
		else if(i == "Sport3")
			aktAnimation = mainScript.ANIM_SPORT3;
		else if(i == "Sport4")
			aktAnimation = mainScript.ANIM_SPORT4;
		else if(i == "ZuTeuer")
			aktAnimation = mainScript.ANIM_ZUTEUER;
		else if(i == "Book")
			aktAnimation = mainScript.ANIM_BOOK;
		else if(i == "Read")
			aktAnimation = mainScript.ANIM_READ;
		else if(i == "Seuche")
			aktAnimation = mainScript.ANIM_SEUCHE;
		else if(i == "WalkZombie")
			aktAnimation = mainScript.ANIM_WALKZOMBIE;
		else if(i == "WalkDoor")
			aktAnimation = mainScript.ANIM_ZOMBIEDOOR;
		else if(i == "WalkZombie2")
			aktAnimation = mainScript.ANIM_WALKZOMBIE2;
		else if(i == "WalkZombie3")
			aktAnimation = mainScript.ANIM_WALKZOMBIE3;
		else if(i == "JumpBed")
			aktAnimation = mainScript.ANIM_JUMPBED;
		else if(i == "Dance1")
			aktAnimation = mainScript.ANIM_DANCE1;
		else if(i == "Dance2")
			aktAnimation = mainScript.ANIM_DANCE2;
		else if(i == "Dance3")
			aktAnimation = mainScript.ANIM_DANCE3;
		else if(i == "Fire")
			aktAnimation = mainScript.ANIM_FIRE;
		else if(i == "Hammer")
			aktAnimation = mainScript.ANIM_HAMMER;
		else if(i == "WalkLamp")
			aktAnimation = mainScript.ANIM_WALK_LAMPE;
		else if(i == "Taschenlampe")
			aktAnimation = mainScript.ANIM_TASCHENLAMPE;
		else if(i == "Hotelfrau")
			aktAnimation = mainScript.ANIM_HOTELFRAU;
	}
	
	public virtual void SetAnimationNum(int i)
	{
		aktAnimation = i;
	}
	
	/// <summary>
	/// Plays the state named after aktAnimation on the current LOD, every tick, for visible chars
	/// only.
	/// </summary>
	public virtual void UpdateAnimation()
	{
		// Falls Char sichtbar ist, Animieren!
		if(!IsVisible())
			return;
		
		// falls die Meshes erstellt wurden
		if(lod_MyAnimator.Length <= 0)
			return;
		
		// Char ausserhalb eines Slots leicht versetzen
		if(slotID == -1)
		{
			// The offset is rolled once (only while x is exactly 0), so it is not re-rolled every
			// tick.
			if(myGFX.transform.localPosition.x == 0)
			{
				float f = Random.Range(-0.3f, 0);
				Vector3 v3gfx = myGFX.transform.localPosition;
				v3gfx.x = f;
				myGFX.transform.localPosition = v3gfx;
			}
		}else{
			// Chars in a slot sit exactly on it.
			float f = 0;
			Vector3 v3gfx = myGFX.transform.localPosition;
			v3gfx.x = f;
			myGFX.transform.localPosition = v3gfx;
		}
		
		string c = "";

		if(aktAnimation == mainScript.ANIM_IDLE)
			c = "Idle";
		else if(aktAnimation == mainScript.ANIM_WALK)
			c = "Walk";
		else if(aktAnimation == mainScript.ANIM_OFFICEMOUSE)
			c = "OfficeMoude";
		else if(aktAnimation == mainScript.ANIM_OFFICE)
			c = "Office";
		else if(aktAnimation == mainScript.ANIM_SLEEP)
			c = "Sleep";
		else if(aktAnimation == mainScript.ANIM_UNHAPPY)
			c = "Unhappy";
		else if(aktAnimation == mainScript.ANIM_UNHAPPY2)
			c = "Unhappy2";
		else if(aktAnimation == mainScript.ANIM_UNHAPPY3)
			c = "Unhappy3";
		else if(aktAnimation == mainScript.ANIM_WASCHSALON)
			c = "Waschsalon";
		else if(aktAnimation == mainScript.ANIM_SIT)
			c = "Sit";
		else if(aktAnimation == mainScript.ANIM_STUNNED)
			c = "Stunned";
		else if(aktAnimation == mainScript.ANIM_RUN)
			c = "Run";
		else if(aktAnimation == mainScript.ANIM_SWIM)
			c = "Swim";
		else if(aktAnimation == mainScript.ANIM_WASH)
			c = "Wash";
		else if(aktAnimation == mainScript.ANIM_RECYCLE)
			c = "Recycle";
		else if(aktAnimation == mainScript.ANIM_SOCCERRUN)
			c = "SoccerRun";
		else if(aktAnimation == mainScript.ANIM_SPORT1)
			c = "Sport1";
		else if(aktAnimation == mainScript.ANIM_SPORT2)
			c = "Sport2";
		else if(aktAnimation == mainScript.ANIM_SPORT3)
			c = "Sport3";
		else if(aktAnimation == mainScript.ANIM_SPORT4)
			c = "Sport4";
		else if(aktAnimation == mainScript.ANIM_ZUTEUER)
			c = "ZuTeuer";
		else if(aktAnimation == mainScript.ANIM_BOOK)
			c = "Book";
		else if(aktAnimation == mainScript.ANIM_READ)
			c = "Read";
		else if(aktAnimation == mainScript.ANIM_SEUCHE)
			c = "Seuche";
		else if(aktAnimation == mainScript.ANIM_WALKZOMBIE)
			c = "WalkZombie";
		else if(aktAnimation == mainScript.ANIM_ZOMBIEDOOR)
			c = "ZombieDoor";
		else if(aktAnimation == mainScript.ANIM_WALKZOMBIE2)
			c = "WalkZombie2";
		else if(aktAnimation == mainScript.ANIM_WALKZOMBIE3)
			c = "WalkZombie3";
		else if(aktAnimation == mainScript.ANIM_JUMPBED)
			c = "JumpBed";
		else if(aktAnimation == mainScript.ANIM_DANCE1)
			c = "Dance1";
		else if(aktAnimation == mainScript.ANIM_DANCE2)
			c = "Dance2";
		else if(aktAnimation == mainScript.ANIM_DANCE3)
			c = "Dance3";
		else if(aktAnimation == mainScript.ANIM_FIRE)
			c = "Fire";
		else if(aktAnimation == mainScript.ANIM_HAMMER)
			c = "Hammer";
		else if(aktAnimation == mainScript.ANIM_WALK_LAMPE)
			c = "WalkLamp";
		else if(aktAnimation == mainScript.ANIM_TASCHENLAMPE)
			c = "Taschenlampe";
		else if(aktAnimation == mainScript.ANIM_HOTELFRAU)
			c = "Hotelfrau";
		
		// The state names here must match the Animator's state names.
		lod_MyAnimator[aktLod].Play(c);

		// Ändere das Material beim swimmen!
		SetSonderMaterial(aktAnimation);
	}
	
	/// <summary>
	/// Visible chars step toward the first forced point, offscreen ones jump onto it. Arrival is
	/// detected when the distance grows, i.e. on overshoot, and then snapped.
	/// </summary>
	public virtual void MoveForce()
	{
		// Char nicht in Beweung!
		if(wayPointsForce.length <= 0)
			return;

		float distanceBefore = 0;
		
		if(IsVisible()==true)
		{
			// get Distance with waypoint
			distanceBefore = Vector3.Distance(transform.position, (Vector3)wayPointsForce[0]);
			
			float lastAngle = transform.eulerAngles.y; // for Animation
			Vector3 v3 = (Vector3)wayPointsForce[0];
			transform.LookAt(v3); // looking to Waypoint
			
			transform.Translate(v3forward * tickTimer * GetMoveSpeed(), Space.Self); // forward moving
			// fix X axe
			float f = Mathf.LerpAngle(lastAngle, transform.eulerAngles.y, 5*tickTimer);
			transform.eulerAngles = new Vector3(0, f, 0);
			
			int i = 0;
			Vector3 v3_ = transform.eulerAngles;
			v3_.z = i;
			transform.eulerAngles = v3_;
		}

		float distanceAfter = Vector3.Distance(transform.position, (Vector3)wayPointsForce[0]);
		
		// Waypoint erreicht!
		if(distanceBefore < distanceAfter || IsVisible()==false)
		{
			transform.position = (Vector3)wayPointsForce[0]; // Z-Axis workaround
			wayPointsForce.RemoveAt(0);
			
			// Wenn ein Spezial-Ereibnis aktiv ist, lass den Char da etwas länger rumstehen ;)
			if(specialAnim != -1)
			{
				// Order matters: a maintainer or cleaner with any animation other than its work
				// animation gets the generic reaction first. Only its own work animation reaches
				// the role branch.
				if(seuchenschutz==false && zombie==false && feuerwehr==false && police==false &&
				instandhaltung==false && security==false && bauarbeiter==false && hotelfrau==false)
				{
					// Don't Play Reject on Event-Menschen!
					PlaySpecialAnimation();
					
				}else if(instandhaltung==true && specialAnim != mainScript.ANIM_HAMMER){
					
					PlaySpecialAnimation();
					
				}else if(hotelfrau==true && specialAnim != mainScript.ANIM_HOTELFRAU){
					
					PlaySpecialAnimation();
					
				}else if(police==true){
					
					// NPC Polizei
					PlaySpecialAnimationPolice();
					
				}else if(security==true){
					
					// NPC Security
					PlaySpecialAnimationSecurity();
					
				}else if(seuchenschutz==true){
					
					// NPC SEUCHENSCHUTZ
					PlaySpecialAnimationSeuchenschutz();
					
				}else if(bauarbeiter==true){
					
					// NPC BAUARBEITER
					PlaySpecialAnimationBauarbeiter();
					
				}else if(feuerwehr==true){
					
					// NPC FEUERWEHR
					PlaySpecialAnimationFeuerwehr();
					
				}else if(zombie==true){
					
					// NPC ZOMBIE
					PlaySpecialAnimationZombie();
					
				}else if(instandhaltung==true && specialAnim == mainScript.ANIM_HAMMER){
					
					// NPC INSTANDHALTUNG
					PlaySpecialAnimationInstandhaltung();
					
				}else if(hotelfrau==true && specialAnim == mainScript.ANIM_HOTELFRAU){
					
					// NPC HOTELFRAU
					PlaySpecialAnimationHotelfrau();
				}
			}
		}else{
			// Lauf hat noch $#
			SetAnimationNum(AnimationWalk());
		}
		
	}

	/// <summary>
	/// Returns true only on the tick a waypoint is reached. Forced steps come first, and a frozen
	/// char only shows the stunned animation.
	/// </summary>
	public virtual bool Move()
	{
		// set position
		if(wayPointsForce.length > 0)
			return false;

		int x = GetX();
		int y = GetY();
		
		// Char friert temporär ein	
		if(freezeMovement==true)
		{
			SetAnimationNum(mainScript.ANIM_STUNNED);
			return false;
		}
		
		// Falls man keine war hat ( Man kann auf der Map spielen ohne das man überhaupt ein WAY hat!)
		if(nextObject_ == null)
		{
			// set Char to Floor
			int n = mapScript_.TransformY(y);
			// With no leg to follow, the char is snapped to the floor height of its row with z 0,
			// and the path is cleared.
			Vector3 v3 = transform.position;
			v3.y = n;
			transform.position = v3;
			
			// set Char to Floor
			int i = 0;
			Vector3 v3_ = transform.position;
			v3_.z = i;
			transform.position = v3_;
			
			// remove Path at all
			RemovePath();
			
			return false;
		}
		
		// instant Spawn when Char go into grp
		if(IsVisible()==true)
		if(y > 10)
		if(mapScript_.mapTyp[x,y] == menuScript.LEER)
		{
			// A visible char above floor 10 standing on an empty cell is put on a random spawn and
			// loses its path.
			SetToSpawn();
			return false;
		}
		
		// nimm waypoint
		Vector3 waypoint = (Vector3)wayPoints[0];
		
		// Schlafe Char wenn Simulation auf 0 steht, ansonsten zippeln Chars der Reihe nach
		if(mS_.speed==0)
		{
			// At speed 0 chars only turn toward the waypoint, so they do not creep forward one by
			// one.
			transform.LookAt(waypoint); // looking to Waypoint
			
			// Reset Look
			transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
			return false;
		}

		// get Distance with waypoint
		float distanceBefore = Vector3.Distance(transform.position, waypoint);
		
		if(IsVisible()==true)
		{
			// Looking to the Next Waypoint
			float lastAngle = transform.eulerAngles.y; // for Animation
			transform.LookAt(waypoint); // looking to Waypoint
			
			// Offscreen chars take the same step without smoothing the rotation.
			transform.Translate(v3forward * tickTimer * GetMoveSpeed(), Space.Self); // forward moving
			
			// fix X axe
			float f = Mathf.LerpAngle(lastAngle, transform.eulerAngles.y, 5*tickTimer);
			
			transform.eulerAngles = new Vector3(0, f, 0);
			
			int i = 0;
			Vector3 v3_ = transform.eulerAngles;
			v3_.z = i;
			transform.eulerAngles = v3_;
		}else{
			
			// start looking to waypoint
			transform.LookAt(waypoint); // looking to Waypoint
			
			// nur ein sprung setzen
			transform.Translate(v3forward * tickTimer * GetMoveSpeed(), Space.Self); // forward moving
		}
		
		// get Distance with waypoint
		float distanceAfter = Vector3.Distance(transform.position, waypoint);
		
		// Waypoint erreicht!
		if(distanceBefore <= distanceAfter)
		{
			// nullen
			transform.position = waypoint; // Z-Axis workaround
			// <= also catches a char that did not move at all, so it cannot stall in front of a
			// waypoint.
			wayPoints.RemoveAt(0);
			
			ZielErreicht();

			return true;
		
		}else{
			
			// Lauf-Animation
			SetAnimationNum(AnimationWalk());

			// add Personenaufkommen (Char läuft über den Schmutz und erzeugt dort mehr Personen-Probleme im Gebäude ;)
			if(mapScript_.OutOfMap(x, y)==false)
			{
				// Each walking tick adds 0.1 to both crowd maps of the current cell, independent
				// of tick length.
				mapScript_.mapPersonenaufkommen[x,y] += 0.1f;
				mapScript_.mapPersonenaufkommenTag[x,y] += 0.1f;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Also clears warten, so the char decides again next tick.
	/// </summary>
	public virtual void RemovePath()
	{
		warten = 0;
		wayPoints = new Array();
		nextObject_ = null;
		nextObjectScript_ = null;
	}
	
	/// <summary>
	/// Builds only the next leg: a waypoint to the target on the same floor, or to a lift or stairs
	/// on the current floor. The rest follows from later calls after ZielErreicht.
	/// </summary>
	public virtual void FindWay(GameObject t)
	{
		// Teste ob noch ein ziel vorhanden ist, falls nicht red auf den war zurück!
		if(!t)
			return;
		
		GameObject s = null;
		GameObject b = null;

		// Despite the name, this is the char's own floor.
		int ZielEtage = GetY();
		int ZielX = mapScript_.GetX(t);
		int ZielY = mapScript_.GetY(t);
		
		// Treppen 3 Wegbeschreibung
		waypointArrayScript array3Script = null;
		
		// Ignore Transport List Anlegen wenn nötig
		if(findWayTrys == 0)
			ignoreTransport = new Array();
		
		// Zähle Fehlschläge
		findWayTrys++;
		
		// Suche neues Ziel, Char kann nun nichts mehr erreichen
		if(findWayTrys > 50)
		{
			// GO_Lobby only sets a new target; this call still continues with t.
			findWayTrys = 0;
			GO_Lobby();
			Debug.Log("Keinen Weg gefunden! Gehe zur Lobby!");
		}
		
		bool verlasseZielEtage = false;
		
		// Check 1: target auf gleicher Ebene? nichts mehr machen
		if(ZielEtage == ZielY)
			if(IsObjektAufEtageErreichbar(ZielX, ZielY)==true)
			{
				findWayTrys = 0;
				nextObject_ = t;
				nextObjectScript_ = t.GetComponent(typeof(objectScript)) as objectScript; // das aktuell gesucht script (last bugfix)
				
				Transform WP1 = t.transform.Find("WP1");
				
				if(WP1)
				{
					wayPoints.Add(WP1.position);
				}else{
					Vector3 v3 = t.transform.position;
					// Without a "WP1" child the middle of the object is used, e.g. mySize 3 gives
					// x + 1.
					v3.x = v3.x + nextObjectScript_.mySize*0.5f - 0.5f;
					wayPoints.Add(v3);
				}
				
			}else{
				// Objekt steht unerreichbar, hoffe auf Teleport Xiongs!
				
				if(ZielEtage >= 10)
				{
					// Teleportiere Char so nah wie Möglich zum Ziel
					verlasseZielEtage = true;
				}else{
					
					// Below floor 10 an unreachable target on the same floor is reached by
					// teleport. From floor 10 the transport search below runs instead.
					TeleportVisible(t);
				}
				
				Debug.Log("Ziel auf gleicher Etage: Abbruch");
			}
		
		// Check 2: target ist auf niedrigerer Ebene?
		if(ZielEtage < ZielY)
		{
			// Hat Chance einen Lift zu sehen wenn vorhanden
			s = FindTransportAufEtage(ZielEtage, false) as GameObject; // Aufzug
			
			// Target at larger y: any transport on this floor. A lift must also have a shaft cell
			// at y + 1 in its column, otherwise stairs are used. Each pick goes into
			// ignoreTransport so a retry chooses another one.
			if(s)
			b = s; // nur um Namen als Treppe zu verwenden falls route probleme macht
			
			if(b)
			{
				// Setze (per FindWay!) den base GameObject auf Lift um den Namen auf WayPoint 1 zu setzen!
				s = b;
				
				// Vorblock für Treppen - Aufzuge (Prüfe ob Char den Aufzug als Ziel nehmen kann, falls nicht prüfe Treppen)
				ignoreTransport.Add(s);
				nextObject_ = s;
				nextObjectScript_ = s.GetComponent(typeof(objectScript)) as objectScript; // das aktuell gesucht script

				// Dieser Aufzug zeigt nicht in den Präfix!
				if(nextObjectScript_.isLift==true)
				if(mapScript_.IsIDLift(mapScript_.mapTypTransport[nextObjectScript_.GetX(),ZielEtage+1]) == false)
				{
					// suche Treppen auf dieser Etage
					nextObject_ = null;
					nextObjectScript_ = null;
					s = FindTreppeAufEtage(ZielEtage) as GameObject;
					
					// Vorblock für Treppen
					ignoreTransport.Add(s);
					
					// setze Follwow Object auf Treppe
					if(s)
					{
						nextObject_ = s;
						nextObjectScript_ = s.GetComponent(typeof(objectScript)) as objectScript; // das aktuell gesucht script
					}else{
						
						nextObject_ = null;
						nextObjectScript_ = null;
						return;
					}
				}
				
				// ist Treppen?
				if(nextObjectScript_.isTreppe==true)
				{
					// Gibt es in der Ebene drüber eine Erreichbare Treppe? Oder sind wir schon auf der Zieletage ( max 10 Etage) -> gehe gerade zur Treppe lol
					if(IsObjektAufEtageErreichbarMyPos(mapScript_.GetX(nextObject_), mapScript_.GetY(nextObject_)+1, ZielX, ZielY) == true
					|| ZielEtage <= 9)
					{
						if(ID == 113764)
							Debug.Log("WAY3");
						
						// Baue dir den Waypoint!
						array3Script = s.GetComponent(typeof(waypointArrayScript)) as waypointArrayScript;
						
						// Pfad hoch
						wayPoints.Add(array3Script.waypoints[0].transform.position);
						wayPoints.Add(array3Script.waypoints[1].transform.position);
						wayPoints.Add(array3Script.waypoints[2].transform.position);
						wayPoints.Add(array3Script.waypoints[3].transform.position);
						// Success resets the counter, which also clears ignoreTransport on the
						// next call. Stair waypoints run 0 to 3 here and 3 to 0 for the other
						// direction.
						findWayTrys = 0;
					}else{
						
						nextObject_ = null;
						nextObjectScript_ = null;
					}
					
					return;
				}

				// Setze Aufzug für Lift-Queste
				if(nextObjectScript_.isLift==true)
				{
					// kann ich auf der Etage der Treppe mich zu den Zielpunkt finden? ( interne Erreichbarkeit )
					if(IsObjektAufEtageErreichbarMyPos(mapScript_.GetX(nextObject_), mapScript_.GetY(nextObject_)+1, ZielX, ZielY) == true)
					{
						// Baue dir den Waypoint!
						wayPoints.Add(s.transform.position);
						findWayTrys = 0;
					}else{
						
						nextObject_ = null;
						nextObjectScript_ = null;
					}
					
					return;
				}
			}else{
				// kein Transport vorhanden, falls Char in Neubau erstellung gefangen ist > Löschen
				if(Teleport(t)==true)
					return;
				
				// No transport: an offscreen char whose target is also offscreen teleports.
				// Otherwise below floor 10 it is sent outside, above that to the lobby.
				if(ZielEtage <= 9)
				{
					SetOutside(); // ist ein Raum im Bau? Char löschen, da die map wieder frei ist
					MoveOutside();
				}else
					GO_Lobby();
				
				Debug.Log("Error: " + gameObject.name + " / " + t.name + " / " + ZielEtage);
				findWayTrys = 0;
				
				return;
			}
		}
		
		// Check 3: target ist auf höherer Ebene?
		if(ZielEtage > ZielY || verlasseZielEtage==true) // fahre immer etage höher!
		{
			// prüfe nah suche nach Treppen in der nächst höheren Ebene (AUßer Aufzug, Keller/Space oder Paketaufgabe)
			GameObject goTreppe = FindTreppeAufEtage(ZielEtage-1) as GameObject;
			// Target at smaller y: stairs are looked for on floor y - 1, a lift on this floor.
			GameObject goAufzug = FindLiftAufEtage(ZielEtage) as GameObject;
			
			bool goAufzugClosed = false;
			// Aufzug bevorzugen wenn andere Möglichkeit nicht vorhanden ist
			if(findLiftAufEtage_LiftIsClosed == true && goTreppe)
				goAufzugClosed = true;
			
			// Suche zwischen Treppe oder Lift
			bool treppeFull = false;
			// Stairs first with 29% (71..99), or whenever only a closed lift was found and stairs
			// exist; each choice falls back to the other.
			if(Random.Range(0,100) > 70
			|| goAufzugClosed==true)
			{
				b = goTreppe;
				treppeFull = true;
				
				if(!b)
				{
					b = goAufzug;
					treppeFull = false;
				}
			}else{
				
				b = goAufzug;
				treppeFull = false;
				
				if(!b)
				{
					b = goTreppe;
					treppeFull = true;
				}
			}
			
			if(b)
			{
				// Setze (per FindWay!) den base GameObject auf Lift um den Namen auf WayPoint 1 zu setzen!
				s = b;
				
				// Vorblock für Treppen - Aufzuge (Prüfe ob Char den Aufzug als Ziel nehmen kann, falls nicht prüfe Treppen)
				ignoreTransport.Add(s);
				nextObject_ = s;
				nextObjectScript_ = s.GetComponent(typeof(objectScript)) as objectScript; // das aktuell gesucht script
				
				// Dieser Aufzug zeigt nicht in den Präfix!
				if(nextObjectScript_.isLift==true)
				if(mapScript_.IsIDLift(mapScript_.mapTypTransport[nextObjectScript_.GetX(),ZielEtage-1]) == false)
				{
					// suche Treppen auf dieser Etage
					nextObject_ = null;
					nextObjectScript_ = null;
					
					// Nimm die Treppe, da der Lift entfernt ist
					if(goTreppe)
					{
						treppeFull = true;
						
						s = goTreppe;
						nextObject_ = s;
						nextObjectScript_ = s.GetComponent(typeof(objectScript)) as objectScript; // das aktuell gesucht script
						
					}else{
						nextObject_ = null;
						nextObjectScript_ = null;
						return;
					}
				}
				
				if(treppeFull==true && nextObjectScript_.isTreppe==true)
				{
					// Baue dir den Waypoint!
					array3Script = s.GetComponent(typeof(waypointArrayScript)) as waypointArrayScript;
					
					// Pfad runter
					wayPoints.Add(array3Script.waypoints[3].transform.position);
					wayPoints.Add(array3Script.waypoints[2].transform.position);
					wayPoints.Add(array3Script.waypoints[1].transform.position);
					wayPoints.Add(array3Script.waypoints[0].transform.position);
					findWayTrys = 0;
					return;
				}else if(treppeFull==false && nextObjectScript_.isLift==true){
					// Setze Aufzug für Lift-Queste
					
					// Baue dir den Waypoint!
					wayPoints.Add(s.transform.position);
					findWayTrys = 0;
					return;
				}
			}else{
				// Neither stairs nor a lift: the char is sent outside.
				SetOutside(); // ist ein Raum im Bau? Char löschen, da die map wieder frei ist
				MoveOutside();
				findWayTrys = 0;
			}
		}
	}
	
	/// <summary>
	/// Only jumps when both the char and its target are offscreen, so the jump is never seen.
	/// </summary>
	public virtual bool Teleport(GameObject t)
	{
		// test GO
		if(!t)
			return false;
		
		// Problem: Charaktere haben flieg aus der Map weil Sie nicht auf der Map gespawnt werden
		// Aktuelle Xiongs haben sich ausversehen am Aufzug vertan und sind nur aufm Gang geflogen
		// deshalb mache ich ein Spawn wo die Welt der Charas sonnenklar ist ;)
		if(!IsVisible())
		{
			objectScript oS_ = t.GetComponent(typeof(objectScript)) as objectScript; // test Sichtbarkeit
			
			if(oS_.IsVisible()==false)
			{
				transform.position = t.transform.position;
				return true;
			}
		}
		
		return false;
	}
	
	/// <summary>
	/// Always jumps, seen or not.
	/// </summary>
	public virtual bool TeleportVisible(GameObject t)
	{
		// test GO
		if(!t)
			return false;
		
		// problem: Charaktere gehen im Bau kaputt weil Sie nicht zum Ziel kommen - teleportiere direkt zum Ziel
		transform.position = t.transform.position;

		return true;
	}
	
	public virtual void SetNewTarget(GameObject g)
	{
		if(!g)
			return;
		
		// new target setzen
		targetObject_ = g;
		targetObjectScript_ = g.GetComponent(typeof(objectScript)) as objectScript;
	}
	
	// Sucht Ziel auf der gleichen etage wenn was falsch läuft
	public virtual void Error_SucheZielAufGleicherEtage()
	{
		int y = GetY();

		Array arr = new Array();
		
		// Wide objects fill several cells and are listed once per cell, so they are picked more
		// often. Objects are found by the name "O_<mapID>".
		for(int i=0; i<mapScript_.mapX; i++)
			if(mapScript_.mapTyp[i,y] != menuScript.LEER)
				if(IsTransportAufEtageErreichbar(i,y)==true)
					arr.Push(mapScript_.mapID[i,y]);

		// falls ein zielort auf ETAGE-Y vorhanden ist dann gehe dort hin zum GO für Mitarbeiter
		if(arr.length > 0)
		{
			int n = (int) arr[Random.Range(0,arr.length)];
			GameObject go = GameObject.Find("O_"+n);
			if(go)
				SetNewTarget(go);
		}else
		{
			// wenn kein freier weg da ist, wenigstens den NPC nach hause schicken :)
			GO_Home();
		}
	}
	
	/// <summary>
	/// Scans up to distance - 1 cells left and right, stopping at the first empty or sand cell. It
	/// collects room scripts other than the own room, once per cell, so wider rooms are likelier.
	/// With none found the char heads for its own room.
	/// </summary>
	public virtual void GO_SpazierenGleicheEtage(int distance)
	{
		int x = GetX();
		int y = GetY();
		
		Array arr = new Array();
		
		for(int i=x; i > x-distance; i--)
		{
			if(mapScript_.OutOfMap(i, y))
				continue;
			
			if(mapScript_.IsLeerOrSand(mapScript_.mapTyp[i,y]) == true)
				break;
			
			if(mapScript_.mapObjectScript[i,y])
			{
				arr.Push(mapScript_.mapObjectScript[i,y]);
				
				if(myRoomScript_)
					if((object)myRoomScript_ == arr[arr.length-1]) // meinen Raum nicht mehr suchen
						arr.RemoveAt(arr.length-1);
			}
		}
		
		for(int i=x; i < x+distance; i++)
		{
			if(mapScript_.OutOfMap(i, y))
				continue;
			
			if(mapScript_.IsLeerOrSand(mapScript_.mapTyp[i,y]) == true)
				break;
			
			if(mapScript_.mapObjectScript[i,y])
			{
				arr.Push(mapScript_.mapObjectScript[i,y]);
				
				if(myRoomScript_)
					if((object)myRoomScript_ == arr[arr.length-1]) // meinen Raum nicht mehr suchen
						arr.RemoveAt(arr.length-1);
			}
		}

		// falls ein zielort auf ETAGE-Y vorhanden ist dann gehe dort hin
		if(arr.length <= 0)
		{
			GO_MyRoom();
		}else{
			objectScript roomScript_ = arr[Random.Range(0,arr.length)] as objectScript;
			if(roomScript_)
				SetNewTarget(roomScript_.gameObject);
		}
	}
	
	/// <summary>
	/// "Home" means a random spawn, i.e. leaving the tower. Without spawns the target stays
	/// unchanged.
	/// </summary>
	public virtual void GO_Home()
	{
		// noch kein eigenes Platz oder kein Raum vorhanden
		if(mapScript_.charSpawns == null)
			return;
		
		if(mapScript_.charSpawns.length <= 0)
			return;
		
		SetNewTarget(mapScript_.charSpawns[Random.Range(0,mapScript_.charSpawns.length)] as GameObject);
	}
	
	public virtual void GO_MyRoom()
	{
		// gehe ins eigene Zimmer zurück
		SetNewTarget(myRoom_);
	}
	
	public virtual void GO_Restaurant()
	{
		// noch kein eigenes Platz oder kein Raum vorhanden
		if(mapScript_.arrayRestaurants == null)
			return;
		
		if(mapScript_.arrayRestaurants.length <= 0)
			return;
		
		int i = Random.Range(0, mapScript_.arrayRestaurants.length);
		if(mapScript_.arrayRestaurants[i] as objectScript)
		{
			objectScript s = mapScript_.arrayRestaurants[i] as objectScript;
			
			// A full restaurant leaves the target unchanged; there is no second roll.
			if(s.maxSlots > s.usedSlots)
				SetNewTarget(s.gameObject);
		}
	}
	
	/// <summary>
	/// Search box from the own room: x ± 15 (19 with skills[56]) beyond its edges, y -6..+6. It
	/// takes unrented dirty hotel rooms that are not under renovation and have no cleaner on the
	/// way. If the own room cell is unreachable, nothing is found.
	/// </summary>
	public virtual bool GO_HotelReinigen()
	{
		if(myRoomScript_ == null)
			return false;
		
		// DER CHAR MUSS SICH FÜR DAS SCHWEINERIEN NACH REINIGUNGSZEIT bis 5 UHR SCHÄMEN
		if(mS_.GetTimeStundeInt() >= myRoomScript_.betretenMax)
		{
			// Past betretenMax the cleaner only returns to her own room.
			GO_MyRoom();
			return false;
		}
		
		int a = 0;
		int b = 0;
		int c = 0;
		
		int myX = myRoomScript_.GetX();
		int myY = myRoomScript_.GetY();
		
		int y = 0;
		
		// Weitsicht berücksichtigen
		if(mS_.skills[56] == true)
			y = 19;
		else
			y = 15;
			
		Array arr = new Array();
		
		// Suche bis der Ar...sch abfällt!
		b = myX - y;
		for(; b < myX+myRoomScript_.mySize+y; b++)
		{
			c = myY - 6;
			for(; c < myY + 7; c++)
			{
				if(mapScript_.OutOfMap(b,c)==true)
					continue;
				
				if(mapScript_.mapErreichbarkeit[b,c] == false)
					continue;
				
				objectScript s = mapScript_.mapObjectScript[b,c];
				if(s && s.isHotel == true && s.hotelSchmutzig == true && s.isOnRenovierung == false && s.hotelfrauUnterwegs == false && s.mieterID == -1)
				if(mapScript_.mapErreichbarkeit[myX,myY] == true)
					arr.Push(s);
			}
		}
		
		// falls ein zielort in weitgespunderer Weitsicht vorhanden ist dann gehe dort hin zum GO für Mitarbeiter
		if(arr == null)
		{
			GO_MyRoom();
			return false;
		}
		
		// falls nichts gefunden wurde!
		if(arr.length <= 0)
		{
			GO_MyRoom();
			return false;
		}
		
		// aus der Auswahl das Objekt raussuchen was am nähsten empfindlich zur Ebene ist
		float f = 999999;
		// Prefers the nearest room by x on the char's floor, otherwise any random one.
		int n_ = -1;
		
		for(a=0; a<arr.length ; a++)
		{
			objectScript s = arr[a] as objectScript;
			
			if(s && s.GetY() == GetY())
			{
				float f_ = Mathf.Abs(s.GetX() - GetX());
				
				if(f > f_)
				{
					n_ = a;
					f = f_;
				}
			}
		}
		
		// nähsten gefunden
		if(n_ != -1)
		{
			objectScript s = arr[n_] as objectScript;
			SetNewTarget(s.gameObject);
			// The claim keeps other cleaners away; UpdateEvakuieren releases it on evacuation.
			s.hotelfrauUnterwegs = true;
			return true;
		}else{
			// ansonsten nimm ziel was nicht auf der etage ist
			objectScript s = arr[Random.Range(0,arr.length)] as objectScript;
			SetNewTarget(s.gameObject);
			s.hotelfrauUnterwegs = true;
			return true;
		}
	}
	
	/// <summary>
	/// Same search as GO_HotelReinigen, for rooms under renovation without a maintainer on the way;
	/// skills[25] widens x to 19.
	/// </summary>
	public virtual bool GO_Renovieren()
	{
		if(myRoomScript_ == null)
			return false;
		
		// DER CHAR MUSS SICH FÜR DAS SCHWEINERIEN NACH REINIGUNGSZEIT bis 5 UHR SCHÄMEN
		if(mS_.GetTimeStundeInt() >= myRoomScript_.betretenMax)
		{
			GO_MyRoom();
			return false;
		}

		int a = 0;
		int b = 0;
		int c = 0;
		
		int myX = myRoomScript_.GetX();
		int myY = myRoomScript_.GetY();
		
		int y = 0;
		
		Array arr = new Array();
		
		// Weitsicht berücksichtigen
		if(mS_.skills[25] == true)
			y = 19;
		else
			y = 15;
		
		// Suche bis der Ar...sch abfällt!
		b = myX - y;
		for(; b < myX+myRoomScript_.mySize+y; b++)
		{
			c = myY - 6;
			for(; c < myY + 7; c++)
			{
				if(mapScript_.OutOfMap(b,c)==true)
					continue;
				
				if(mapScript_.mapErreichbarkeit[b,c] == false)
					continue;
				
				objectScript s = mapScript_.mapObjectScript[b,c];
				// wird nur bei den Instandhalter Chars verwendet! Zimmer müssen mit Instandhaltung innerhalb der Map erreichbar sein
				if(s && s.isOnRenovierung == true && s.instandhaltungUnterwegs == false
				&& mapScript_.mapErreichbarkeit[myX,myY] == true)
					arr.Push(s);
			}
		}
		
		// falls ein zielort in weitgespunderer Weitsicht vorhanden ist dann gehe dort hin zum GO für Mitarbeiter
		if(arr == null)
		{
			GO_MyRoom();
			return false;
		}
		
		// falls nichts gefunden wurde!
		if(arr.length <= 0)
		{
			GO_MyRoom();
			return false;
		}
		
		// aus der Auswahl das Objekt raussuchen was am nähsten empfindlich zur Ebene ist
		float f = 999999;
		int n_ = -1;
		
		for(a=0;a<arr.length;a++)
		{
			objectScript s = arr[a] as objectScript;
			
			if(s && s.GetY() == GetY())
			{
				float df = Mathf.Abs(s.GetX() - GetX());
				
				if(f > df)
				{
					n_ = a;
					f = df;
				}
			}
		}
		
		// nähsten gefunden
		if(n_ != -1)
		{
			objectScript s = arr[n_] as objectScript;
			SetNewTarget(s.gameObject);
			// The claim keeps other maintainers away from this room.
			s.instandhaltungUnterwegs = true;
			return true;
		}else{
			// ansonsten nimm ziel was nicht auf der etage ist
			objectScript s = arr[Random.Range(0,arr.length)] as objectScript;
			SetNewTarget(s.gameObject);
			s.instandhaltungUnterwegs = true;
			return true;
		}
	}
	
	// Begebe Dich zum Baumfell und helfe dort wennn nötig aus!
	public virtual void GO_Bauen()
	{
		// Frühstarter können vor 6 uhr losarbeiten
		if(mS_.SKILL_Baumeister()==false)
		{
			// Without SKILL_Baumeister builders only work in hours 6..22. The search scans left
			// along the floor to the first open site, then right, stopping once farther than the
			// left hit; only if both fail does it search the whole map.
			int h = mS_.GetTimeStundeInt();
			
			if(h < 6 || h > 22)
			{
				GO_Home();
				return;
			}
		}
		
		// A site needs constructTimer >= 0, fewer builders than maxBauarbeiter, must not be a
		// transport, and must be reachable.
		Array arr = new Array();
		
		// Char posi
		int x = GetX();
		int y = GetY();
		
		// erstelle einen Wegabschnitt nach links zum Rand und prüfe ebenen rand
		int cx = x;
		for(; cx > 0; cx--)
		{
			// Wegabschnitt verlassen wenn map out of Box!
			if(mapScript_.OutOfMap(cx, y))
				continue;
			
			// Wegabschnitt verlassen wenn map out of
			if(mapScript_.mapTyp[cx,y] == menuScript.LEER || mapScript_.mapTyp[cx,y] == menuScript.SAND)
				break;
			
			if(mapScript_.mapObjectScript[cx,y])
			{
				// Falls Object gefunden, in Queqe speichern
				if(mapScript_.mapObjectScript[cx,y].constructTimer >= 0
				&& mapScript_.mapObjectScript[cx,y].numBauarbeiter.length < mapScript_.mapObjectScript[cx,y].maxBauarbeiter
				&& mapScript_.mapObjectScript[cx,y].IsTransport()==false
				&& mapScript_.mapErreichbarkeit[mapScript_.mapObjectScript[cx,y].GetX(),mapScript_.mapObjectScript[cx,y].GetY()]==true)
				{
					arr.Push(mapScript_.mapObjectScript[cx,y]);
					break;
				}
			}
		}
		
		// erstelle einen Wegabschnitt nach rechts zum Rand und prüfe ebenen rand
		for(int cx_ = x; cx_ < mapScript_.mapX; cx_++)
		{
			// Wegabschnitt verlassen wenn map out of Box!
			if(mapScript_.OutOfMap(cx_, y))
				continue;
			
			// Wegabschnitt verlassen wenn es mehr Objete/Bauarbeiter auf der anderen Seite gibt
			if(arr.length > 0)
				if(cx_ - x > x - cx) // Falls auf der Seite mehr Raume
					break;
			
			// Wegabschnitt verlassen wenn map out of
			if(mapScript_.mapTyp[cx_,y] == menuScript.LEER || mapScript_.mapTyp[cx_,y] == menuScript.SAND)
				break;
			
			if(mapScript_.mapObjectScript[cx_,y])
			{
				// Falls Object gefunden, in Queqe speichern
				if(mapScript_.mapObjectScript[cx_,y].constructTimer >= 0
				&& mapScript_.mapObjectScript[cx_,y].numBauarbeiter.length < mapScript_.mapObjectScript[cx_,y].maxBauarbeiter
				&& mapScript_.mapObjectScript[cx_,y].IsTransport()==false
				&& mapScript_.mapErreichbarkeit[mapScript_.mapObjectScript[cx_,y].GetX(),mapScript_.mapObjectScript[cx_,y].GetY()]==true)
				{
					arr.Push(mapScript_.mapObjectScript[cx_,y]);
					break;
				}
			}
		}
		
		// Suche auf der Karte!
		if(arr.length <= 0)
		{
			for(int i=0;i<mapScript_.arrayObjectScripts.Length;i++)
			{
				if(mapScript_.arrayObjectScripts[i])
				if(mapScript_.arrayObjectScripts[i].constructTimer >= 0
				&& mapScript_.arrayObjectScripts[i].numBauarbeiter.length < mapScript_.arrayObjectScripts[i].maxBauarbeiter
				&& mapScript_.arrayObjectScripts[i].IsTransport()==false
				&& mapScript_.mapErreichbarkeit[mapScript_.arrayObjectScripts[i].GetX(),mapScript_.arrayObjectScripts[i].GetY()]==true)
				{
					arr.Push(mapScript_.arrayObjectScripts[i]);
				}
			}
		}
		
		// falls arrray null ist
		if(arr == null)
		{
			GO_Home();
		}else if(arr.length <= 0){ // arrayege kein ziel mehr vorhanden
			
			GO_Home();
		}else{
			// gehe zu zufälligem Objekt
			objectScript s = arr[Random.Range(0, arr.length)] as objectScript;
			// The builder registers with the site, which counts against maxBauarbeiter.
			SetNewTarget(s.gameObject);
			// der Bauarbeiter ist nun im Bau aktiv
			s.numBauarbeiter.Add(this);
		}
	}
	
	/// <summary>
	/// With no lobby the char is sent outside.
	/// </summary>
	public virtual void GO_Lobby()
	{
		// Eingangs-Check
		if(mapScript_.arrayLobby.length <= 0)
		{
			SetOutside(); // ist ein Raum im Bau? Char löschen, da die map wieder frei ist
			MoveOutside();
			return;
		}
		
		int i = Random.Range(0, mapScript_.arrayLobby.length);
		if(mapScript_.arrayLobby[i] as objectScript)
		{
			objectScript oS = mapScript_.arrayLobby[i] as objectScript;
			SetNewTarget(oS.gameObject);
		}
	}
	
	public virtual void GO_Besucher() // Zufälliger Besucher
	{
		if(mapScript_.arrayRoomsForRandom.length <= 0)
		{
			Error_SucheZielAufGleicherEtage();
			return;
		}
		
		int i = 0; // random
		objectScript s = null; // random

		// wähle bis zu 40% Chance für Restaurantbesuch
		int w = Random.Range(0, 100);
		// Range 0..99 <= 40 is 41%: restaurants 41%, attractions about 24% (0.59 * 0.41), other
		// rooms about 35%.
		if(w <= 40
		&& mapScript_.arrayRestaurants != null
		&& mapScript_.arrayRestaurants.length > 0)
		{
			i = Random.Range(0, mapScript_.arrayRestaurants.length);
			s = mapScript_.arrayRestaurants[i] as objectScript; 
			
			SetNewTarget(s.gameObject);
			
		}else{
			
			// Auswahl Attraktionen
			w = Random.Range(0, 100);
			if(w <= 40
			&& mapScript_.arrayAttraktionen != null
			&& mapScript_.arrayAttraktionen.length > 0)
			{
				i = Random.Range(0, mapScript_.arrayAttraktionen.length);
				s = mapScript_.arrayAttraktionen[i] as objectScript; 
				
				SetNewTarget(s.gameObject);
			}else{
				if(mapScript_.arrayRoomsForRandom != null)
				if(mapScript_.arrayRoomsForRandom.length > 0)
				{
					i = Random.Range(0, mapScript_.arrayRoomsForRandom.length);
					s = mapScript_.arrayRoomsForRandom[i] as objectScript; 
					
					SetNewTarget(s.gameObject);
				}
			}
		}
	}
	
	public virtual void GO_Random()
	{
		// Falls Feature es in der Map nicht mehr gibt gehe zur Lobby
		if(mapScript_.arrayRoomsForRandom.length <= 0)
		{
			Error_SucheZielAufGleicherEtage();
			return;
		}
		
		int i = Random.Range(0, mapScript_.arrayRoomsForRandom.length);
		if(mapScript_.arrayRoomsForRandom[i] as objectScript)
		{
			objectScript s = mapScript_.arrayRoomsForRandom[i] as objectScript;
			SetNewTarget(s.gameObject);
		}
	}

	/// <summary>
	/// Picks a random object tagged "FIRE"; its objectScript_ becomes the target.
	/// </summary>
	public virtual void GO_Fire()
	{
		// suche alles mit Feuer
		GameObject[] arr = GameObject.FindGameObjectsWithTag("FIRE");
			
		// nichts zu holen, ausbruch!
		if(arr == null)
		{
			GO_Home(); // evtl. ist das Feuer wieder ausgegangen ;)
		}else if(arr.Length <= 0){
			GO_Home();
		}else{
			
			// random Feuerstück raussuchen
			int i = Random.Range(0, arr.Length);

			// temp variable
			fireScript s = null;
			
			// Prüfe ob sichtbar!
			if(arr[i])
			{
				s = arr[i].GetComponent(typeof(fireScript)) as fireScript;
				
				// scriptedState
				if(s.objectScript_)
					SetNewTarget(s.objectScript_.gameObject);
			}
		}
	}
	
	public virtual bool IsIgnoreTransport(GameObject go)
	{
		if(!go)
			return false;
		
		// Falls der Array nicht da ist
		if(ignoreTransport == null)
			return false;
		
		// Falls der Array keine Obejcte hält
		if(ignoreTransport.length <= 0)
			return false;
		
		for(int i=0; i<ignoreTransport.length; i++)
			if(ignoreTransport[i] as GameObject != null)
			{
				GameObject t = ignoreTransport[i] as GameObject;
				
				if(t && t == go)
					return true;
			}
		
		return false;
	}

	/// <summary>
	/// Compares only x distance. It returns index 0 when nothing matches, which is also a valid
	/// index.
	/// </summary>
	public virtual int FindNahsteGameObject(Array arr, GameObject go)
	{
		if(arr == null)
			return 0;
		
		if(!go)
			return 0;
		
		int n = 0;
		float distance = 99999;

		for(int i=0; i<arr.length; i++)
		{
			if(arr[i] as GameObject)
			{
				GameObject t = arr[i] as GameObject;
				
				float distance_ = Mathf.Abs(t.transform.position.x - go.transform.position.x);
				
				if(distance > distance_)
				{
					n = i;
					distance = distance_;
				}
			}
		}
		
		return n;
	}
	
	/// <summary>
	/// Sorts the reachable transports of this floor into closed lifts, mitarbeiterLifte (typ 68),
	/// bauarbeiterLifte (typ 69), other lifts and stairs, skipping ignored ones. Returns null when
	/// none fits.
	/// </summary>
	public virtual object FindTransportAufEtage(int etage_, bool onlyLift)
	{
		Array treppen = new Array();
		Array lifte = new Array();
		Array lifteGeschlossen = new Array();
		Array mitarbeiterLifte = new Array();
		Array bauarbeiterLifte = new Array();
		
		// Reset on every call; only the two fallbacks at the end set it.
		findLiftAufEtage_LiftIsClosed = false;
		
		for(int i=0; i<mapScript_.mapX; i++)
		{
			if(mapScript_.mapTypTransport[i, etage_] != menuScript.LEER)
			{
				if(ID==113764)
					Debug.Log("Found");
				
				if(IsTransportAufEtageErreichbar(i, etage_)==true)
				{
					if(ID==113764)
						Debug.Log("Erreichbar");
					
					// lift
					if(mapScript_.IsIDLift(mapScript_.mapTypTransport[i, etage_])==true)
					{
						if(mapScript_.mapLiftClose[i, etage_] == true)
						{
							if(IsIgnoreTransport(mapScript_.mapObjectTransport[i, etage_]) == false)
								lifteGeschlossen.Push(mapScript_.mapObjectTransport[i, etage_]);
						
						}else if(mapScript_.mapTypTransport[i, etage_] == 68)
						{
							if(IsIgnoreTransport(mapScript_.mapObjectTransport[i, etage_]) == false)
								mitarbeiterLifte.Push(mapScript_.mapObjectTransport[i, etage_]);
						
						}else if(mapScript_.mapTypTransport[i, etage_] == 69)
						{
							if(IsIgnoreTransport(mapScript_.mapObjectTransport[i, etage_]) == false)
								bauarbeiterLifte.Push(mapScript_.mapObjectTransport[i, etage_]);
						
						}else{
							if(IsIgnoreTransport(mapScript_.mapObjectTransport[i, etage_]) == false)
								lifte.Push(mapScript_.mapObjectTransport[i, etage_]);
						}
						
					}else{
						if(ID==113764)
							Debug.Log("Treppe");
						
						// treppe -> Auswahl der Sparkasse per ignore
						if(IsIgnoreTransport(mapScript_.mapObjectTransport[i, etage_]) == false)
						{
							if(ID==113764)
								Debug.Log("Add Treppe");
							
							treppen.Push(mapScript_.mapObjectTransport[i, etage_]);
						}
					}
				}
			}
		}

		// Abteilungs-Schlüssel
		if(IsMitarbeiter() == true && bauarbeiter==false)
		{
			// Hausmeister mag Treppen
			if(treppen.length > 0 && UnityEngine.Random.Range(0,100) > 70)
				return treppen[UnityEngine.Random.Range(0,treppen.length)];
			
			// Employees other than builders take stairs with 29%, otherwise a mitarbeiterLifte
			// lift if any. Builders do the same with bauarbeiterLifte.
			if(mitarbeiterLifte.length > 0)
				return mitarbeiterLifte[UnityEngine.Random.Range(0,mitarbeiterLifte.length)];
			
		}
		
		if(bauarbeiter==true)
		{
			// Bauarbeiter mag Treppen
			if(treppen.length > 0 && UnityEngine.Random.Range(0,100) > 70)
				return treppen[UnityEngine.Random.Range(0,treppen.length)];

			// Bauarbeiter mag Bauarbeiter Lift
			if(bauarbeiterLifte.length > 0)
				return bauarbeiterLifte[UnityEngine.Random.Range(0,bauarbeiterLifte.length)];
			
		}
		
		// 30% auf andere Transport Typ wählen
		if(UnityEngine.Random.Range(0,100) > 30 || onlyLift==true)
		{
			// With 69% (31..99), or when onlyLift is set, lifts come first and stairs second;
			// otherwise the nearest stairs come first.
			if(lifte.length > 0)
				return lifte[UnityEngine.Random.Range(0,lifte.length)];
			
			if(treppen.length > 0 && onlyLift==false)
				return treppen[FindNahsteGameObject(treppen, this.gameObject)];
			
		}else{
			
			if(treppen.length > 0)
				return treppen[FindNahsteGameObject(treppen, this.gameObject)];
			
			if(lifte.length > 0)
				return lifte[UnityEngine.Random.Range(0,lifte.length)];
			
		}
		
		// Informiere FindWay über Lifte die zwar gefunden wurden, aber gerade abgeschaltet istn!
		if(lifteGeschlossen.length > 0)
		{
			// Closed lifts and builder lifts are last resorts and raise the flag, so FindWay
			// prefers stairs.
			findLiftAufEtage_LiftIsClosed = true;
			return lifteGeschlossen[UnityEngine.Random.Range(0,lifteGeschlossen.length)];
		}
		
		// Letzte Chance
		if(bauarbeiterLifte.length > 0)
		{
			findLiftAufEtage_LiftIsClosed = true;
			return bauarbeiterLifte[UnityEngine.Random.Range(0,bauarbeiterLifte.length)];
		}
		
		return null;
	}
	
	public virtual object FindTreppeAufEtage(int etage_)
	{
		Array treppen = new Array();
		
		for(int i=0; i<mapScript_.mapX; i++)
			if(mapScript_.IsIDTreppe(mapScript_.mapTypTransport[i, etage_]) == true)
				if(IsTransportAufEtageErreichbar(i, etage_)==true)
					if(IsIgnoreTransport(mapScript_.mapObjectTransport[i, etage_]) == false)
						treppen.Push(mapScript_.mapObjectTransport[i, etage_]);

		if(treppen.length <= 0)
		{
			return null;
		}else{
			// Nearest reachable stairs by x.
			return treppen[FindNahsteGameObject(treppen, this.gameObject)];
		}
	}
	
	public virtual object FindLiftAufEtage(int etage_)
	{
		// ignore treppe
		return FindTransportAufEtage(etage_, true);
	}
	
	/// <summary>
	/// Walks the floor row of the char from its x to x, both included; any empty or sand cell makes
	/// it unreachable. The y parameter is not read. A char on floor 10 always passes.
	/// </summary>
	public virtual bool IsTransportAufEtageErreichbar(int x, int y)
	{
		// schau ab Char-Position ob ein Boden ist bis zum Ziel
		int myX = GetX();
		int myY = GetY();
		
		// machmal steht der Char nicht im Boden genau, da es dafür keine Erklärung gibt wird char auf ebnene prüung auf true gesetzt
		if(myY==10)
			return true;
		
		// Object auf einer Etage (XY axe), Rohbau erledigt sich von alleine
		if(x == myX)
			return true;
		
		int i = 0;
		
		// von der Char-Position nach Links Wegprüfung
		if(x < myX)
		{
			i = myX;
			
			for(; i >= x; i--)
				if(mapScript_.mapTyp[i,myY] == menuScript.LEER || mapScript_.mapTyp[i,myY] == menuScript.SAND)
					return false;
		}
		
		// von der Char-Position nach Rechts Wegprüfung
		if(x > myX)
		{
			i = myX;
			
			for(; i <= x; i++)
				if(mapScript_.mapTyp[i,myY] == menuScript.LEER || mapScript_.mapTyp[i,myY] == menuScript.SAND)
					return false;
		}
		
		// alles gut, man kann sich zum Ziel Wegen!
		return true;
	}
	
	/// <summary>
	/// Same check as IsTransportAufEtageErreichbar, for any object.
	/// </summary>
	public virtual bool IsObjektAufEtageErreichbar(int x, int y)
	{
		// schau ab Char-Position ob ein Boden ist bis zum Ziel
		int myX = GetX();
		int myY = GetY();
		
		// machmal steht der Char nicht im Boden genau, da es dafür keine Erklärung gibt wird char auf ebnene prüung auf true gesetzt
		if(myY==10)
			return true;
		
		// Object auf einer Etage (XY axe), Rohbau erledigt sich von alleine
		if(x == myX)
			return true;
		
		int i = 0;
		
		// von der Char-Position nach Links Wegprüfung
		if(x < myX)
		{
			i = myX;
			
			for(; i >= x; i--)
				if(mapScript_.mapTyp[i,myY] == menuScript.LEER || mapScript_.mapTyp[i,myY] == menuScript.SAND)
					return false;
		}
		
		// von der Char-Position nach Rechts Wegprüfung
		if(x > myX)
		{
			i = myX;
			
			for(; i <= x; i++)
				if(mapScript_.mapTyp[i,myY] == menuScript.LEER || mapScript_.mapTyp[i,myY] == menuScript.SAND)
					return false;
		}
		
		// alles gut, man kann sich zum Ziel Wegen!
		return true;
	}
	
	// Map-Weg Check
	public virtual bool IsObjektAufEtageErreichbarMyPos(int myX, int myY, int x, int y)
	{
		// machmal steht der Char nicht im Boden genau, da es dafür keine Erklärung gibt wird char auf ebnene prüung auf true gesetzt
		if(myY==10)
			return true;
		
		// Object auf einer Etage (XY axe), Rohbau erledigt sich von alleine
		if(x == myX)
			return true;
		
		int i = 0;
		
		// von der Char-Position nach Links Wegprüfung
		if(x < myX)
		{
			i = myX;
			
			for(; i >= x; i--)
				if(mapScript_.mapTyp[i,myY] == menuScript.LEER || mapScript_.mapTyp[i,myY] == menuScript.SAND)
					return false;
		}
		
		// von der Char-Position nach Rechts Wegprüfung
		if(x > myX)
		{
			i = myX;
			
			for(; i <= x; i++)
				if(mapScript_.mapTyp[i,myY] == menuScript.LEER || mapScript_.mapTyp[i,myY] == menuScript.SAND)
					return false;
		}
		
		// alles gut, man kann sich zum Ziel Wegen!
		return true;
	}
	
	/// <summary>
	/// Map cell of the char.
	/// </summary>
	public virtual int GetX()
	{
		return mapScript_.GetX(gameObject);
	}
	
	public virtual int GetY()
	{
		return mapScript_.GetY(gameObject);
	}
	
	/// <summary>
	/// Without a spawn nothing changes, and the path is kept.
	/// </summary>
	public virtual void SetToSpawn()
	{
		GameObject spawn = GetRandomSpawn();
		
		// Wenn es keinen freien Spawnpoint gibt!
		if(!spawn)
			return;
		
		// Setze Char auf Spawn
		transform.position = spawn.transform.position;
		
		RemovePath();
	}
	
	/// <summary>
	/// Linear search through the spawn list.
	/// </summary>
	public virtual bool IsSpawn(GameObject go)
	{
		if(mapScript_.charSpawns == null)
			return false;
		
		if(mapScript_.charSpawns.length <= 0)
			return false;
		
		for(int i=0; i<mapScript_.charSpawns.length; i++)
			if((mapScript_.charSpawns[i] as GameObject) && (mapScript_.charSpawns[i] as GameObject) == go)
				return true;
		
		return false;
	}
	
	/// <summary>
	/// Created hidden and parented to the char; the first random bubble comes after 5..15.
	/// </summary>
	public virtual void CreateSprechblase()
	{
		// create GFX Object 3d
		mySprechblase_ = Instantiate(mS_.prefabsGUI[0], new Vector3(0,0,0), Quaternion.identity) as GameObject;
		mySprechblaseRenderer = mySprechblase_.transform.Find("GFX").GetComponent(typeof(Renderer)) as Renderer;
		
		mySprechblase_.transform.parent = transform;
		mySprechblase_.transform.localPosition = new Vector3(0,0,0);
		mySprechblase_.SetActive(false);
		mySprechblase_.transform.localScale = new Vector3(1, 1, 1);
		
		randomSprechblaseTimer = UnityEngine.Random.Range(5.0f, 15);
	}
	
	/// <summary>
	/// Parented to "GFX" and created hidden; it is shown on the next UpdateWaitForLiftIcon call.
	/// </summary>
	public virtual void CreateWaitForLiftIcon()
	{
		myWaitForLiftIcon_ = Instantiate(mS_.prefabsGUI[1], new Vector3(0,0,0), Quaternion.identity) as GameObject;
		myWaitForLiftIconSprite = myWaitForLiftIcon_.transform.Find("Sprite").GetComponent(typeof(SpriteRenderer)) as SpriteRenderer;
		
		myWaitForLiftIcon_.transform.parent = transform.Find("GFX").gameObject.transform;
		myWaitForLiftIcon_.transform.localPosition = new Vector3(0,0,0);
		myWaitForLiftIcon_.transform.localScale = new Vector3(1, 1, 1);
		
		// Aktiviere und setze fest
		myWaitForLiftIcon_.SetActive(false);
	}
	
	/// <summary>
	/// The icon is kept and reused.
	/// </summary>
	public virtual void DisableWaitForLiftIcon()
	{
		if(myWaitForLiftIcon_ == null)
			return;
		
		// Nicht löschen, deaktivieren da die Position am Aufzug fest ist!
		if(myWaitForLiftIcon_.activeSelf==true)
			myWaitForLiftIcon_.SetActive(false);
	}
	
	/// <summary>
	/// warten / liftGeduld is clamped to 0..33 and inverted, e.g. warten 30 with patience 1.5 gives
	/// 20, so sprite 13. waitForTimerSprites needs at least 34 entries.
	/// </summary>
	public virtual void UpdateWaitForLiftIcon()
	{
		// Falls Anzeige unten rechts ist
		if(mS_.settings_.liftTimer==true)
		{
			// Prügein diese Anzeige
			DisableWaitForLiftIcon();
			
			return;
		}
		
		if(myWaitForLiftIcon_==null)
		{
			// Erstelle Anzeige bei Bedarf
			CreateWaitForLiftIcon();
		}else{
			if(mS_.activateGUI==false)
			{
				// Nicht anzeigen im Aufzug
				if(myWaitForLiftIcon_.activeSelf==true)
					myWaitForLiftIcon_.SetActive(false);
				
			}else{
				if(outside==true)
				{
					// Alle Chars außerhalb da schlafen
					if(myWaitForLiftIcon_.activeSelf==true)
						myWaitForLiftIcon_.SetActive(false);
					
				}else{
					if(IsVisible()==false)
					{
						// Nicht anzeigen im Aufzug
						if(myWaitForLiftIcon_.activeSelf==true)
							myWaitForLiftIcon_.SetActive(false);
						
					}else{
						// Muß man im Aufzug anzeigen	
						if(myWaitForLiftIcon_.activeSelf==false)
							myWaitForLiftIcon_.SetActive(true);
						
						// Eigene Position Anzeigen
						float f = warten / liftGeduld; // Erstellt einen Wert von 33 - 0
						if(f < 0)
							f = 0;
						if(f > 33)
							f = 33;
						
						// Verkehre die Suppe ^^
						f = 33-f;
						
						// setze Sprite in Animation nach Sekunden (0 - 33)
						myWaitForLiftIconSprite.sprite = menuS_.waitForTimerSprites[Mathf.RoundToInt(f)];
					}
				}
			}
		}
	}
	
	/// <summary>
	/// The bubble object is created even when it is not shown.
	/// </summary>
	public virtual void ShowSprechblase(int i)
	{
		if(mySprechblase_==null)
			CreateSprechblase();
		
		if(outside == true)
			return;
		
		if(IsVisible()==false)
			return;
		
		// User möchte Sprechblase nicht haben
		if(mS_.activateGUI==false)
			return;
		
		// Event Schilder an Char anpassen
		if(bauarbeiter==true)
			i = 31;
		
		// Role flags replace the requested index; with several flags the last one wins.
		if(feuerwehr==true)
			i = 26;
		
		if(seuchenschutz==true)
			i = 24;
		
		if(police==true)
			i = 29;
		
		if(zombie==true)
			i = 25;
		
		if(hotelfrau==true)
			i = 32;
		
		if(instandhaltung==true)
			i = 28;
		
		if(security==true)
			i = 30;
		
		// Sprechblase ist bereits aktiv
		if(mySprechblase_.activeSelf==true)
			return;

		// An active bubble is never replaced; this one stays for 3 units of scaled time.
		mySprechblase_.SetActive(true);
		sprechblaseTimer = 3;
		mySprechblaseRenderer.material = mS_.sprechblasenMaterial[i];
	}
	
	/// <summary>
	/// Only for visible chars in a room, checked every 30 units of scaled time; 26% of the checks
	/// (26..99 return) spawn a particle.
	/// </summary>
	public virtual void UpdateParticle()
	{
		if(IsVisible()==false)
			return;
		
		if(!inRoomScript_)
			return;
		
		updateParticleTimer -= tickTimer;
		if(updateParticleTimer > 0)
			return;
		
		updateParticleTimer = 30; // prüfe jede halbe Minute ;)
		
		// 25% Chance einen Partikel zu werfen
		if(Random.Range(0,100) > 25)
			return;
		
		// -1 means no particle. Later room types override earlier ones, and role flags override
		// room types.
		int i = -1;
		float f = 0;

		// Setze Room-Event
		if(inRoomScript_.isHotel==true)
		{
			i = 3;
			f = 0;
		}

		if(inRoomScript_.isCinema==true)
		{
			i = 4;
			f = 0.5f;
		}
		
		if(inRoomScript_.isSeeworld==true)
		{
			i = 4;
			f = 0.5f;
		}

		if(inRoomScript_.isBank==true)
		{
			i = 11;
			f = 0.5f;
		}
		
		if(inRoomScript_.isOffice==true)
		{
			f = 0.5f;
			i = 2;
			if(Random.Range(0,100) > 75)
				i = 11;
			
			if(Random.Range(0,100) > 75)
				i = 13;
		}
		
		if(inRoomScript_.isRestaurant==true)
		{
			f = 0.5f;
			i = 5;
			if(Random.Range(0,100) > 75)
				i = 11;
		}
		
		if(inRoomScript_.isKunstausstellung==true)
		{
			f = 0.5f;
			i = 4;
			if(Random.Range(0,100) > 75)
				i = 11;
			
			if(Random.Range(0,100) > 75)
				i = 13;
		}
		
		if(inRoomScript_.isZoo==true)
		{
			f = 0.5f;
			i = 4;
			if(Random.Range(0,100) > 75)
				i = 11;
		}
		
		if(inRoomScript_.isKonferenzraum==true)
		{
			f = 0.5f;
			i = 11;
			if(Random.Range(0,100) > 75)
				i = 13;
			
			if(Random.Range(0,100) > 75)
				i = 3;
		}
		
		if(inRoomScript_.isPool==true)
		{
			f = 0.5f;
			i = 12;
			if(Random.Range(0,100) > 75)
				i = 11;
		}
		
		if(inRoomScript_.isBuecherei==true)
		{
			f = 0.5f;
			i = 13;
			if(Random.Range(0,100) > 75)
				i = 11;
			
			if(Random.Range(0,100) > 75)
				i = 4;
		}
		
		if(inRoomScript_.isSpielhalle==true)
		{
			f = 0.5f;
			i = 14;
			if(Random.Range(0,100) > 75)
				i = 11;
			
			if(Random.Range(0,100) > 75)
				i = 4;
		}
		
		if(inRoomScript_.isMedicalCenter==true)
		{
			f = 0.5f;
			i = 11;
			if(Random.Range(0,100) > 75)
				i = 13;
			
			if(Random.Range(0,100) > 75)
				i = 15;
		}
		
		if(inRoomScript_.isWohnung==true || inRoomScript_.isEigentumswohnung==true)
		{
			f = 0.5f;
			i = 11;
			if(Random.Range(0,100) > 75)
				i = 13;
			
			if(Random.Range(0,100) > 75)
				i = 15;
			
			if(Random.Range(0,100) > 75)
				i = 11;
			
			if(Random.Range(0,100) > 75)
				i = 4;
			
			// Guy Home
			if(slotID == 0)
				i = 3;
		}
		
		if(inRoomScript_.isShop==true)
		{
			f = 0.5f;
			i = 11;
			if(Random.Range(0,100) > 75)
				i = 13;
		}
		
		if(inRoomScript_.isKlo==true)
		{
			f = 0.5f;
			i = 11;
		}
		
		if(inRoomScript_.isWaschsalon==true)
		{
			f = 0.5f;
			i = 11;
			if(Random.Range(0,100) > 75)
				i = 13;
		}
		
		if(inRoomScript_.isFitnessstudio==true)
		{
			f = 0.5f;
			i = 15;
			if(Random.Range(0,100) > 75)
				i = 11;
		}
		
		// NPC's
		if(security==true)
			i = 13;
		
		if(feuerwehr==true)
			i = 15;
		
		if(instandhaltung==true)
			i = 11;
		
		if(zombie==true)
			i = 15;
		
		if(seuchenschutz==true)
			i = 13;
		
		if(police==true)
			i = 13;
		
		if(bauarbeiter==true)
			i = 11;
		
		if(recycling==true)
			i = 11;
		
		if(hotelfrau==true)
			i = 15;
		
		if(i < 0)
			return;
		
		// PartikelObjekt erstellen
		GameObject p = Instantiate(mS_.prefabsParticle[i], transform.position, Quaternion.identity) as GameObject;
		
		// sets to child
		if(p)
		{
			// Raises the particle by f and parents it, so it moves with the char.
			float f_ = p.transform.position.y+f; // fix Y axe
			Vector3 v3 = p.transform.position;
			v3.y = f_;
			p.transform.position = v3;
			// Sets Parts to angle
			p.transform.eulerAngles = new Vector3(-90, 0, 0);
			p.transform.parent = this.gameObject.transform;
		}
	}
	
	/// <summary>
	/// Hides the bubble while outside or offscreen. In a lift the countdown pauses.
	/// </summary>
	public virtual void UpdateSprechblase()
	{
		if(mySprechblase_ == null)
			return;
		
		// Schalte Sprechblase in GraveYard-Mode falls es nicht gebraucht wird ;)
		if(outside==true || IsVisible()==false)
		{
			if(mySprechblase_.activeSelf == true)
			{
				mySprechblase_.SetActive(false);
				sprechblaseTimer = 0;
			}
			
			return;
		}
		
		// Falls Char im Aufzug schwimmt :)
		if(IsInLift()==true)
			return;
		
		// Char in den Raum und frag in 5 Sekunden ab, ist der Char jetzt noch im Raum?
		// Falls er wieder draussen ist schalte die Leiste wieder ab!
		if(mySprechblase_.activeSelf == false && slotID == -1) // egal ob outdoor oder drinne, berücksichtigt die Esel die noch an der Tür stehen :DDDD
		{
			// Random bubbles only for chars outside a slot: every 5..15 units, with 49% (51..99).
			randomSprechblaseTimer -= tickTimer;
			
			if(randomSprechblaseTimer > 0)
				return;
			
			// mach ne neue Zufallszahl
			randomSprechblaseTimer = UnityEngine.Random.Range(5.0f, 15);

			if(Random.Range(0,100) > 50)
			{
				// checke Spawnpoint
				if(IsSpawn(targetObject_)==true)
				{
					if(!myRoomScript_)
						ShowSprechblase(0);
					
					if(myRoomScript_ && myRoomScript_.isWohnung==false && myRoomScript_.isEigentumswohnung==false)
						ShowSprechblase(0);
					
					return;
				}
				
				if(targetObjectScript_ && targetObject_)
				{
					// Habe Info Icon!
					if(targetObjectScript_.isWohnung==true || targetObjectScript_.isEigentumswohnung==true)
					{
						ShowSprechblase(27);
						return;
					}
					
					if(targetObjectScript_.isParking==true)
					{
						ShowSprechblase(4);
						return;
					}
					
					if(targetObjectScript_.isOffice==true)
					{
						ShowSprechblase(5);
						return;
					}
					
					if(targetObjectScript_.isHotel==true)
					{
						ShowSprechblase(6);
						return;	
					}
					
					if(targetObjectScript_.isCinema==true)
					{
						ShowSprechblase(7);
						return;
					}
					
					if(targetObjectScript_.isCasino==true)
					{
						ShowSprechblase(33);
						return;
					}
					
					if(targetObjectScript_.isBunker==true)
					{
						ShowSprechblase(34);
						return;
					}
					
					if(targetObjectScript_.isWaschsalon==true)
					{
						ShowSprechblase(8);
						return;
					}
					
					if(targetObjectScript_.isRestaurant==true)
					{
						ShowSprechblase(1);
						return;
					}
					
					if(targetObjectScript_.isSeeworld==true)
					{
						ShowSprechblase(9);
						return;
					}
					
					if(targetObjectScript_.isKunstausstellung==true)
					{
						ShowSprechblase(10);
						return;
					}
					
					if(targetObjectScript_.isShop==true)
					{
						ShowSprechblase(11);
						return;
					}
					
					if(targetObjectScript_.isBank==true)
					{
						ShowSprechblase(14);
						return;
					}
					
					if(targetObjectScript_.isSpielhalle==true)
					{
						ShowSprechblase(15);
						return;
					}
					
					if(targetObjectScript_.isBuecherei==true)
					{
						ShowSprechblase(16);
						return;
					}
					
					if(targetObjectScript_.isMedicalCenter==true)
					{
						ShowSprechblase(17);
						return;
					}
					
					if(targetObjectScript_.isKlo==true)
					{
						ShowSprechblase(18);
						return;
					}
					
					if(targetObjectScript_.isZoo==true)
					{
						ShowSprechblase(19);
						return;
					}
					
					if(targetObjectScript_.isPool==true)
					{
						ShowSprechblase(20);
						return;
					}
					
					if(targetObjectScript_.isFitnessstudio==true)
					{
						ShowSprechblase(21);
						return;
					}

					if(targetObjectScript_.isKonferenzraum==true)
					{
						ShowSprechblase(23);
						return;
					}
					
					if(targetObjectScript_.isRecycling==true)
					{
						ShowSprechblase(35);
						return;
					}
					
					if(targetObjectScript_.isSecurity==true)
					{
						ShowSprechblase(30);
						return;
					}
					
					if(targetObjectScript_.isFeuerwehr==true || targetObjectScript_.isInstandhaltung==true || targetObjectScript_.isHotelreinigung==true)
					{
						ShowSprechblase(22);
						return;
					}
				}
			}
		}
		
		// kann man erst abschalten und testen wenn man eine Sprechblase anhat
		if(mySprechblase_.activeSelf == false)
			return;
		
		// Countdown of the bubble set in ShowSprechblase.
		sprechblaseTimer -= tickTimer;
		
		if(sprechblaseTimer < 0)
			mySprechblase_.SetActive(false);
	}
	
	/// <summary>
	/// Swim swaps in miscMaterials[6] and keeps the first original in myMaterial. Once that is set,
	/// every other animation puts it back. Only the current LOD renderer is changed.
	/// </summary>
	public virtual void SetSonderMaterial(int i)
	{
		// Schaltet die Badehose beim ruch ein ;)
		if(i == mainScript.ANIM_SWIM)
		{
			// Push Old Mateiral
			if(!myMaterial)
				myMaterial = lod_MyRenderer[aktLod].material;
			
			// Ersetz durch Badehsoe
			lod_MyRenderer[aktLod].material = mS_.miscMaterials[6];
		}else{
			// falls alter Spicker da ist setze ihn zurück
			if(myMaterial)
				lod_MyRenderer[aktLod].material = myMaterial;
		}
	}
	
	/// <summary>
	/// Zombies use specialWalkAnim, which must be set before they walk; -1 is the field default.
	/// </summary>
	public virtual int AnimationWalk()
	{
		// Feuerwehr rennt beim Brand
		if(feuerwehr==true)
		{
			if(mS_.event_fire==true)
				return mainScript.ANIM_RUN;
			
			return mainScript.ANIM_WALK;
		}
		
		// zombies laufen schnell
		if(zombie == true)
			return specialWalkAnim;
		
		// seuchenschutz ist schnell!
		if(seuchenschutz == true)
			return mainScript.ANIM_WALK;
		
		// Polizist ist schnell!
		if(police == true)
			return mainScript.ANIM_WALK;
		
		// Feuerwehr kommt schnell vorwärts!
		if(IsEvakuierung()==true)
			return mainScript.ANIM_RUN;
		
		// Laufe langsam wenn man keine Evakuierung hat
		return mainScript.ANIM_WALK;
	}
	
	/// <summary>
	/// Zombies move at 0.3 times their speed. Firefighters double it during a fire, and ordinary
	/// chars double it during any evacuation event.
	/// </summary>
	public virtual float GetMoveSpeed()
	{
		if(zombie == true)
			return moveSpeed*0.3f;
		
		// seuchenschutz ist schnell!
		if(seuchenschutz == true)
			return moveSpeed;
		
		// Polizist ist schnell!
		if(police == true)
			return moveSpeed;
		
		// Feuerwehr kommt schnell vorwärts!
		if(feuerwehr == true)
		{
			if(mS_.event_fire == true)
				return moveSpeed*2;
			
			return moveSpeed;
		}
		
		// Feuerwehr kommt schnell vorwärts!
		if(IsEvakuierung()==true)
			return moveSpeed*2;
		
		// normale Geschwindigkeit
		return moveSpeed;
	}
	
	/// <summary>
	/// Tenant: own room is an office, shop or apartment of either kind.
	/// </summary>
	public virtual bool IsMieter()
	{
		// Überprüfe ob der Char einem Mieter angehört
		if(myRoom_==null)
			return false;
		
		// Büro
		if(myRoom_ && myRoomScript_)
		{
			if(myRoomScript_.isOffice == true)
				return true;
			
			if(myRoomScript_.isShop == true)
				return true;
		
			if(myRoomScript_.isWohnung == true)
				return true;
			
			if(myRoomScript_.isEigentumswohnung == true)
				return true;
		}
		
		// nicht prüfbar (!SPAWN)
		return false;
	}
	
	/// <summary>
	/// Visitor: no room, a hotel room or a parking space.
	/// </summary>
	public virtual bool IsBesucher()
	{
		// Überprüfe ob der Char einem Gast angehört
		if(myRoom_==null)
			return true;
		
		// Hotelgast
		if(myRoom_ && myRoomScript_)
		{
			if(myRoomScript_.isHotel == true)
				return true;
			
			if(myRoomScript_.isParking == true)
				return true;
		}
		
		// nicht prüfbar (!SPAWN)
		return false;
	}
	
	/// <summary>
	/// Employee: a room that is neither, which includes a myRoom_ whose script is not set.
	/// </summary>
	public virtual bool IsMitarbeiter()
	{
		// Überprüfe ob der Char einem Mitarbeiter angehört
		if(myRoom_)
			if(IsMieter()!=true && IsBesucher()!=true)
				return true;
		
		// nicht prüfbar (!SPAWN)
		return false;
	}
	
	/// <summary>
	/// Only the current LOD and the sonderGFX get the layer; OnMouseOver uses 10 for the picked
	/// char, ResetLayer 0.
	/// </summary>
	public virtual void SetLayer(int l)
	{
		if(lod_MyRenderer[aktLod] == null)
			return;
		
		lod_MyRenderer[aktLod].gameObject.layer = l;
		
		if(sonderGFX.Length > 0)
		{
			int i = 0;
			for(; i<sonderGFX.Length; i++)
				sonderGFX[i].layer = l;
		}
	}
	
	public virtual void ResetLayer()
	{
		SetLayer(0);
	}
	
	public virtual void OnMouseOver()
	{
		// Prüfe ob man im normalen Bauzustand ist!
		if(menuS_.modus==0)
		{
			// In modus 0 only. Holding Alt or Ctrl releases the pick, and only one char is picked
			// at a time.
			if(Input.GetKey(KeyCode.LeftAlt) || Input.GetKey(KeyCode.LeftControl) || Input.GetKey(KeyCode.RightControl))
			{
				if(menuS_.pickCharacter == this)
				{
					menuS_.pickCharacter = null;
					ResetLayer();
				}
				
				return;
			}
			
			if(!Input.GetKey(KeyCode.LeftAlt) && !Input.GetKey(KeyCode.LeftControl) && !Input.GetKey(KeyCode.RightControl) && !menuS_.pickCharacter)
			{
				menuS_.pickCharacter = this;
				SetLayer(10);
			}
		}
	}
	
	public virtual void OnMouseExit()
	{
		ResetLayer();
		
		if(menuS_.pickCharacter == this)
			menuS_.pickCharacter = null;
	}
	
	/// <summary>
	/// UFO events do not count as evacuation.
	/// </summary>
	public virtual bool IsEvakuierung()
	{
		// Alle Events in eine Prüfbox packen, DIe für Mitarbeiter
		if(mS_.event_fire==true || mS_.event_seuche==true || mS_.event_zombie==true || mS_.event_bombe==true)
			return true;
		
		return false;
	}
	
	public virtual bool HasEigentumswohnung()
	{
		if(myRoomScript_)
			if(myRoomScript_.isEigentumswohnung==true)
				return true;
		
		return false;
	}
}
