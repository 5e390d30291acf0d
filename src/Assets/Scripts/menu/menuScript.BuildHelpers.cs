/*
 * Helpers for a tile-based tower map, all reading the shared mousePos and the grids in mapScript_.
 * GetMouseTilePosition turns the screen mouse into a tile position and stores it in mousePos.
 * SetMouseCursor, Build_FindNextFreePlace and the IstUeber/IstUnter/Transport checks then work
 * from that stored tile, so it has to run first each frame for them to see the current tile. The
 * bridge and lift methods walk along one row or column of the map from a clicked tile to select or
 * demolish connected pieces. The coroutines and the Update_ methods drive message panels and the
 * XP and skill windows in guiObjects.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using System;
using Boo.Lang;
using UnityScript.Lang;

public partial class menuScript : MonoBehaviour {
	/// <summary>
	/// Works out which map tile is under the mouse, stores it in mousePos and, when it lies inside
	/// the map, fills the debug text with that tile's grid values.
	/// </summary>
	public virtual void GetMouseTilePosition(){
		Vector3 mP = Input.mousePosition;
		Vector3 mousePosition = new Vector3();
		// Without pickTestObject the position stays at the origin, so mousePos becomes tile (0,
		// round(-0.5/yOffset)).
		if( pickTestObject ){
			Ray ray = cameraReal_.ScreenPointToRay( new Vector3( mP.x, mP.y, 0f ) );
			pickTestObject.transform.position = cameraReal_.transform.position;
			// The probe object starts at the camera and steps 0.1 units along the mouse ray until
			// its z reaches -0.5. This only moves it when the camera sits at z below -0.5.
			while( pickTestObject.transform.position.z < -0.5f ){
				pickTestObject.transform.Translate( ray.direction*0.1f );
			}
			mousePosition = pickTestObject.transform.position;
		}
		// A world y of 3.5 with a yOffset of 1.5 gives (3.5-0.5)/1.5 = 2, so tile row 2.
		mousePosition.x = Mathf.RoundToInt( mousePosition.x );
		// für y brauchen wir den versatz, damit die berechnung hinhaut
		mousePosition.y = Mathf.RoundToInt( ( mousePosition.y-0.5f )/init_.yOffset );
		mousePosition.z = 0;
		// die pos brauchen wir eh
		mousePos = mousePosition;
		// Every statement below indexes the grids at this tile, so leaving early here keeps them
		// inside the map.
		if( mousePosition.x < 0 || mousePosition.y < 0 || mousePosition.x >= mapScript_.mapX || mousePosition.y >= mapScript_.mapY ){ return; }
		if( Input.GetMouseButtonUp( 0 ) ){ mapScript_.mapWaitForLift[ (int)mousePosition.x, (int)mousePosition.y ] = false; } // beim mausklick hier den lift-destiny-schalter wieder ausmachen
		debugText_Objects[ 0 ].GetComponent< Text >().text = "Mouse: " + mousePosition.ToString() + " / "
		+ mP.ToString() + "\n"
		+ " Typ: " + mapScript_.mapTyp[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " ID: " + mapScript_.mapID[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Erreichbarkeit: " + mapScript_.mapErreichbarkeit[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " ObjectTransport: " + mapScript_.mapObjectTransport[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " IDTransport: " + mapScript_.mapIDTransport[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Anzahl RndChars: " + mS_.randomChars.ToString()
		+ "\n"
		+ " Lärm: " + mapScript_.mapLaerm[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Personenaufkommen: " + mapScript_.mapPersonenaufkommen[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Personenaufkommen/Tag: " + mapScript_.mapPersonenaufkommenTag[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Sicherheit: " + mapScript_.mapSicherheit[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Zufriedenheit: " + mapScript_.mapZufriedenheit[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Schmutz: " + mapScript_.mapSchmutz[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Quality: " + mapScript_.mapQuality[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Visible Chars: " + mapScript_.arrayCharsVisible.length
		+ "\n"
		+ " CharsInTower: " + mapScript_.arrayChars.Length
		+ "\n"
		+ " CharsOutside: " + mapScript_.arrayCharsOutside.Length
		+ "\n"
		+ " CharsRandom: " + mS_.randomChars
		+ "\n"
		+ " CharsGesamt: " + ( mapScript_.arrayChars.Length + mapScript_.arrayCharsOutside.Length )
		+ "\n"
		+ " Instandhaltung: " + mapScript_.mapInstandhaltung[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " Feuerwehr: " + mapScript_.mapFeuerwehr[ (int)mousePosition.x, (int)mousePosition.y ]
		+ "\n"
		+ " TypColorObjekte: " + mapScript_.arrTypColorScript.length
		+ "\n"
		+ " Bauarbeiter: " + mS_.anz_Bauarbeiter
		+ "\n"
		+ " Construction-Value: " + mS_.constructionValue
		+ "\n"
		+ " Abwechslung: " + mS_.roomAbwechslung
		+ "\n"
		+ " WaitForLift: " + mapScript_.mapWaitForLift[ (int)mousePosition.x, (int)mousePosition.y ]
		;
	}
	/// <summary>
	/// Puts the cursor on the mousePos tile and lets the preview object trail behind it. Near the
	/// map edges both are parked far away instead.
	/// </summary>
	public virtual void SetMouseCursor( bool invis ){
		if( !mouseCursor_ ){ return; }
		// Rows below 2 or above 110, and columns within 6 of either side, hide the cursor whatever
		// invis was.
		if( mousePos.y < 2 ){ invis = true; }
		if( mousePos.y > 110 ){ invis = true; }
		if( mousePos.x < 6 ){ invis = true; }
		if( mousePos.x > mapScript_.mapX-6 ){ invis = true; }
		// Parking at 99999 hides the cursor by moving it out of view; it is not disabled.
		if( invis == true ){
			// maus hochwerfen
			mouseCursor_.transform.position = new Vector3( 99999f, 99999f, 99999f );
			// vorschaubild auch
			if( vorschauObject_ ){ vorschauObject_.transform.position = mouseCursor_.transform.position; }
			return;
		}
		// mousePos holds a tile row. Multiplying by yOffset turns it back into a world y.
		mouseCursor_.transform.position = mousePos;
		// sagen wir es mal so, die y-pos des mousecursor stimmt nicht, weshalb wir noch mit yOffset rumwursteln
		float ypos = mouseCursor_.transform.position.y*init_.yOffset;
		mouseCursor_.transform.position = new Vector3( mouseCursor_.transform.position.x, ypos, mouseCursor_.transform.position.z );
		// wenn das vorschauObjekt vorher kommt, als der mousecursor, dann sagen wir vorschauObjekt sei am mousecursor
		if( vorschauObject_ ){
			// A preview still parked at 99999 (over 90000) snaps straight to the cursor, so it
			// does not glide in from far away.
			if( vorschauObject_.transform.position.x > 90000 ){
				vorschauObject_.transform.position = mouseCursor_.transform.position;
			}
			// jetzt implementieren wir einen "Delay" beim Mausnachziehen
			float xPos = Mathf.Lerp( mouseCursor_.transform.position.x, vorschauObject_.transform.position.x, 0.5f );
			vorschauObject_.transform.position = new Vector3( xPos, vorschauObject_.transform.position.y, vorschauObject_.transform.position.z );
			ypos = Mathf.Lerp( mouseCursor_.transform.position.y, vorschauObject_.transform.position.y, 0.5f );
			vorschauObject_.transform.position = new Vector3( vorschauObject_.transform.position.x, ypos, vorschauObject_.transform.position.z );
			// ich sag jetzt mal das gesamte gelumpe landet immer erst mal hinter dem Hintergrund (und vor dem parallax)
			int zPos = 0;
			vorschauObject_.transform.position = new Vector3( vorschauObject_.transform.position.x, vorschauObject_.transform.position.y, zPos );
		}
	}
	/// <summary>
	/// Tints the whole view by changing the ambient light. MarkiereLift uses it as a highlight
	/// colour.
	/// </summary>
	public virtual void SetCameraSelectColor( Color col ){
		cameraRenderSettings_.ambientLight = col; // ich freu mich wie ein Schneekönig über soviel Bauernschläue
	}
	/// <summary>
	/// Returns the left x of the nearest free run of script_.mySize tiles in the mouse row. Empty
	/// and sand tiles are free, and floor tiles are free for objects that are not floors.
	/// </summary>
	public virtual int Build_FindNextFreePlace( objectScript script_ ){
		int aCount = 0;
		int count = 0;
		int leftX = (int)mousePos.x;
		// Walks left from the mouse tile down to x 1; x 0 is never tested. A blocked tile resets
		// the run. When the loop breaks, leftX is the leftmost tile of a run that is long enough.
		for( ; leftX > 0; leftX-- ){
			if( mapScript_.mapTyp[ leftX, (int)mousePos.y ] == LEER || mapScript_.mapTyp[ leftX, (int)mousePos.y ] == SAND || ( mapScript_.mapTyp[ leftX, (int)mousePos.y ] == FLOOR && !script_.isFloor ) ){
				aCount += 1;
				if( aCount >= script_.mySize ){ break; }
			}else{
				aCount = 0;
			}
		}
		int rightX = (int)mousePos.x;
		// Walks right from the mouse tile, which both scans include. On a break, rightX is the
		// run's right end, so rightX-(count-1) is its left start.
		for( ; rightX < mapScript_.mapX; rightX++ ){
			if( mapScript_.mapTyp[ rightX, (int)mousePos.y ] == LEER || mapScript_.mapTyp[ rightX, (int)mousePos.y ] == SAND || ( mapScript_.mapTyp[ rightX, (int)mousePos.y ] == FLOOR && !script_.isFloor ) ){
				count += 1;
				if( count >= script_.mySize ){ break; }
			}else{
				count = 0;
			}
		}
		// The right run wins if the left scan found no long enough run, or if it lies farther
		// away. Example: mouse 20, mySize 3, leftX 15, rightX 24, count 3 gives 20-15-3 = 2
		// against 24-20-2 = 2, so 15 is returned.
		if( aCount < script_.mySize || (mousePos.x-leftX-script_.mySize) > (rightX-mousePos.x-(count-1)) ){
			return rightX-(count-1);
		}
		return leftX;
	}
	/// <summary>
	/// Selects every bridge tile joined to (x, y) in that row. It looks each one up by its "O_"+ID
	/// object name, and both scans stop at the first tile that is not a bridge.
	/// </summary>
	public virtual void DemolishSelectBridge( int x, int y ){ // wählt die brücke bei klick mit der maus aus, wo ich sie rausreißen will
		// erstmal rüber rechts gehen
		GameObject o_;
		objectScript script_;
		for( int xpos = x; xpos < mapScript_.mapX; xpos++ ){
			if( mapScript_.mapTyp[ xpos, y ] == BRUECKE ){
				o_ = GameObject.Find( "O_" + mapScript_.mapID[ xpos, y ] );
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_ ){ script_.Select( colors[ 1 ] ); }
				}
			}else{
				break;
			}
		}
		// jetzt rüber zum Anfang links gehen
		for( int xpos = x; xpos > 0; xpos-- ){
			if( mapScript_.mapTyp[ xpos, y ] == BRUECKE ){
				o_ = GameObject.Find( "O_" + mapScript_.mapID[ xpos, y ] );
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_ ){ script_.Select( colors[ 1 ] ); }
				}
			}else{
				break;
			}
		}
	}
	/// <summary>
	/// A bridge may be built only if row y has a non-empty tile at or right of x and another at or
	/// left of x. truesave is always true, so both flags simply have to be set.
	/// </summary>
	public virtual bool CheckBridgeBau( int x, int y ){
		bool truesave = true;
		bool nextCanDo = false;
		bool nextCanDo2 = false;
		for( int xpos = x; xpos < mapScript_.mapX; xpos++ ){
			if( mapScript_.mapTyp[ xpos, y ] != LEER ){
				nextCanDo = true;
				break;
			}
		}
		// Tile x counts for both sides, so a non-empty tile at x passes on its own. The left scan
		// stops before x 0.
		for( int xpos = x; xpos > 0; xpos-- ){
			if( mapScript_.mapTyp[ xpos, y ] != LEER ){
				nextCanDo2 = true;
				break;
			}
		}
		return ( nextCanDo2 == truesave && nextCanDo == truesave ) ? true : false;
	}
	public virtual bool IsLobbyEtage( int y ){ // Lobby im EG, Skylobbys alle 15 Etagen
		// Row 10 and every 15th row above it: 10, 25, 40 and so on.
		return y == 10 || ( y > 10 && ( y-10 ) % 15 == 0 );
	}
	public virtual bool IstUeberObjektEtwasGebaut(){ // unter der Erde: über dem ganzen Objekt muss etwas gebaut sein
		// Checks the row just above the object's height across its full width, starting at the
		// mouse tile. One empty or sand tile fails the check.
		for( int i = 0; i < selectedObjectScript_.mySize; i++ ){ if( mapScript_.IsLeerOrSand( mapScript_.mapTyp[ (int)mousePos.x+i, (int)mousePos.y+selectedObjectScript_.myHeight ] ) ){ return false; } }
		return true;
	}
	public virtual bool IstUnterObjektEtwasGebaut(){ // über der Erde: unter dem ganzen Objekt muss etwas sein (Sand zählt)
		// Only a truly empty tile in the row below fails. Sand counts as support.
		for( int i = 0; i < selectedObjectScript_.mySize; i++ ){ if( mapScript_.mapTyp[ (int)mousePos.x+i, (int)mousePos.y-1 ] == LEER ){ return false; } }
		return true;
	}
	public virtual bool TransportIstEtageTieferFrei(){
		// The transport grid row below must be empty across the selected object's width.
		for( int i = 0; i < selectedObjectScript_.mySize; i++ ){ if( mapScript_.mapTypTransport[ (int)mousePos.x+i, (int)mousePos.y-1 ] != LEER ){ return false; } }
		return true;
	}
	public virtual bool TransportIstEtageHoeherFrei(){
		// The transport grid row above must be empty across the selected object's width.
		for( int i = 0; i < selectedObjectScript_.mySize; i++ ){ if( mapScript_.mapTypTransport[ (int)mousePos.x+i, (int)mousePos.y+1 ] != LEER ){ return false; } }
		return true;
	}
	public virtual void CreateFlyingMoney( long money, float x, float y, Color col ){ // x, y in Kacheln
		// Tile coordinates become world ones by scaling y with yOffset. z -1 places the effect at
		// its own depth in front of the tile row.
		GameObject go = Instantiate( mS_.prefabMisc[ 5 ], new Vector3( x, y*init_.yOffset, -1f ), Quaternion.identity );
		flyingMoneyScript fm_ = go.GetComponent< flyingMoneyScript >();
		// mS_ is handed over before Init runs. money is narrowed to int for Init.
		fm_.mS_ = mS_;
		fm_.Init( (int)money, col );
	}
	/// <summary>
	/// Resets the stats-view flag and unticks six overlay toggles. Setting isOn on a UI Toggle
	/// raises its onValueChanged event when the value changes.
	/// </summary>
	public virtual void DisableStatsView(){
		disableStatsView = false;
		// die checkboxen deaktivieren
		guiObjects[ 30 ].GetComponent< Toggle >().isOn = false;
		guiObjects[ 31 ].GetComponent< Toggle >().isOn = false;
		guiObjects[ 16 ].GetComponent< Toggle >().isOn = false;
		guiObjects[ 17 ].GetComponent< Toggle >().isOn = false;
		guiObjects[ 18 ].GetComponent< Toggle >().isOn = false;
		guiObjects[ 32 ].GetComponent< Toggle >().isOn = false;
	}
	public virtual void MarkiereLift( int x, int y, Color col ){
		GameObject o_ = null;
		objectScript script_ = null; bool iC = true;
		// In modus 2, a transport tile with no lift directly above or below is highlighted on its
		// own if visible. The method then returns without the ambient tint.
		if( modus == 2 ){
			// wenn hier kein lift existiert
			if( !mapScript_.IsIDLift( mapScript_.mapTypTransport[ x, y+1 ] ) || !mapScript_.IsIDLift( mapScript_.mapTypTransport[ x, y-1 ] ) ){
				o_ = GameObject.Find( "O_"+ mapScript_.mapIDTransport[ x, y ].ToString() );
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_.IsVisible() == iC ){ script_.Select( col ); }
				}
				return;
			}
		}
		// Walks up from y through non-empty transport tiles, selecting visible ones. It stops at a
		// gap or at the first invisible object that has a script.
		for( int ypos = y; ypos < mapScript_.mapY; ypos++ ){
			if( mapScript_.mapTypTransport[ x, ypos ] != LEER ){
				o_ = mapScript_.mapObjectTransport[ x, ypos ];
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_ ){ if( script_.IsVisible() == iC ){ script_.Select( col ); }else{ break; } }
				}
			}else{
				break;
			}
		}
		// Walks down from y to row 1. Tile y is visited by both walks.
		for( int ypos = y; ypos > 0; ypos-- ){
			if( mapScript_.mapTypTransport[ x, ypos ] != LEER ){
				o_ = mapScript_.mapObjectTransport[ x, ypos ];
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_ ){ if( script_.IsVisible() == iC ){ script_.Select( col ); }else{ break; } }
				}
			}else{
				break;
			}
		}
		// The lift car belonging to the clicked shaft is moved to layer 10, along with its
		// children.
		o_ = GameObject.Find( "O_"+ mapScript_.mapIDTransport[ x, y ].ToString() );
		if( o_ ){
			script_ = o_.GetComponent< objectScript >();
			GameObject chair = script_.GetMyLift();
			if( chair ){ chair.GetComponent< liftScript >().SetLayerRecursively( chair, 10 ); }
		}
		SetCameraSelectColor( col );
	}
	/// <summary>
	/// Demolishes a single transport piece, or, when the tile has a lift directly above and below,
	/// the whole connected column.
	/// </summary>
	public virtual void DemolishLift( int x, int y ){
		GameObject o_ = null;
		objectScript script_ = null;
		UnityScript.Lang.Array demolishUp = new UnityScript.Lang.Array();
		// wenn hier kein lift existiert
		if( !mapScript_.IsIDLift( mapScript_.mapTypTransport[ x, y+1 ] ) || !mapScript_.IsIDLift( mapScript_.mapTypTransport[ x, y-1 ] ) ){
			o_ = GameObject.Find( "O_"+ mapScript_.mapIDTransport[ x, y ].ToString() );
			if( o_ ){
				script_ = o_.GetComponent< objectScript >();
				if( script_ ){ script_.Demolish(); }
			}
			return;
		}
		// ansonsten sammeln wir uns erstmal ein array und gehen das danach rauf
		for( int ypos = y; ypos < mapScript_.mapY; ypos++ ){
			if( mapScript_.mapTypTransport[ x, ypos ] != LEER ){
				o_ = GameObject.Find( "O_" + mapScript_.mapIDTransport[ x, ypos ].ToString() );
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_ ){ demolishUp.Push( script_ ); }
				}
			}else{
				break;
			}
		}
		// Starting at y-1 keeps the clicked piece from being pushed twice.
		for( int ypos = y-1; ypos > 0; ypos-- ){ // y ist schon oben dabei
			if( mapScript_.mapTypTransport[ x, ypos ] != LEER ){
				o_ = GameObject.Find( "O_"+ mapScript_.mapIDTransport[ x, ypos ].ToString() );
				if( o_ ){
					script_ = o_.GetComponent< objectScript >();
					if( script_ ){ demolishUp.Push( script_ ); }
				}
			}else{
				break;
			}
		}
		// jetzt raushauen
		foreach( objectScript so in demolishUp ){
			so.Demolish();
		}
	}
	/// <summary>
	/// Must be started with StartCoroutine. Turning panel 93 off for one frame and back on sends it
	/// through deactivation and activation again, so the popup restarts.
	/// </summary>
	public virtual IEnumerator ShowXpMessage(){
		bool chkLevelUp = true;
		guiObjects[ 93 ].SetActive( false ); yield return null;
		guiObjects[ 93 ].SetActive( true );
		// xp_newLevel wurde earlier gesetzt, wenn ein levelup kam.
		if( mS_.xp_newLevel == chkLevelUp ){
			guiObjects[ 95 ].SetActive( true );
			guiObjects[ 94 ].SetActive( false );
			// den geldbetrag
			guiObjects[ 350 ].SetActive( true );
			guiObjects[ 349 ].GetComponent< Text >().text = "+ $" + mS_.GetMoney( mS_.levelUpMoney );
		}else{
			guiObjects[ 95 ].SetActive( false );
			guiObjects[ 94 ].SetActive( true );
			guiObjects[ 350 ].SetActive( false );
		}
	}
	/// <summary>
	/// Uses the same off-one-frame-on restart for the build error panel, then sets its text.
	/// </summary>
	public virtual IEnumerator ShowBuildErrorText( string c ){
		guiObjects[ 22 ].SetActive( false ); yield return null;
		guiObjects[ 22 ].SetActive( true );
		guiObjects[ 22 ].GetComponent< Text >().text = c;
	}
	/// <summary>
	/// Uses the same restart pattern for panel 77.
	/// </summary>
	public virtual IEnumerator ShowErdbebenEndeMessage(){
		guiObjects[ 77 ].SetActive( false ); yield return null;
		guiObjects[ 77 ].SetActive( true );
	}
	/// <summary>
	/// Uses the same restart pattern for panel 78.
	/// </summary>
	public virtual IEnumerator ShowBombeGefundenText(){
		guiObjects[ 78 ].SetActive( false ); yield return null;
		guiObjects[ 78 ].SetActive( true );
	}
	/// <summary>
	/// Uses the same restart pattern for panel 79.
	/// </summary>
	public virtual IEnumerator ShowPersonNichtInTower(){
		guiObjects[ 79 ].SetActive( false ); yield return null;
		guiObjects[ 79 ].SetActive( true );
	}
	public virtual void ShowMessage_EigentumswohungNichtLeer(){ // Demolish ruft sie ohne StartCoroutine
		guiObjects[ 80 ].SetActive( true );
	}
	/// <summary>
	/// Animates the XP breakdown line by line while panel 93 is active. Its timer,
	/// disableScript.alive, decides how many lines show.
	/// </summary>
	public virtual void Update_XpMessage(){
		if( !guiObjects[ 93 ].activeSelf ){ return; }
		float alive = guiObjects[ 93 ].GetComponent< disableScript >().alive;
		// In the first half second every counter restarts from zero, so a reopened panel counts up
		// again.
		if( alive < 0.5f ){ xp_mieter_lerp = 0; xp_besucher_lerp = 0; xp_kunden_lerp = 0; xp_bonus_lerp = 0; xp_kuendigungen_lerp = 0; xp_gesamt_lerp = 0; }
		// The total subtracts cancellations and is clamped so it never shows below zero.
		int xp_all_ = mS_.xp_mieter+mS_.xp_besucher+mS_.xp_kunden+mS_.xp_bonus-mS_.xp_kuendigungen; if( xp_all_ < 0 ){ xp_all_ = 0; }
		// erst mal alle aus und nachher aktivieren
		guiObjects[ 88 ].SetActive( false ); guiObjects[ 89 ].SetActive( false ); guiObjects[ 90 ].SetActive( false ); guiObjects[ 91 ].SetActive( false ); guiObjects[ 92 ].SetActive( false ); guiObjects[ 102 ].SetActive( false );
		// Every further 0.5 of alive reveals one more line and snaps the previous one to its exact
		// value. The new line moves a tenth of the way to its value each call: from 0 toward 100
		// it shows 10, 19, 27.1 and so on.
		if( alive >= 0.5f ){ xp_mieter_lerp = Mathf.Lerp( xp_mieter_lerp, (float)mS_.xp_mieter, 0.1f ); guiObjects[ 88 ].SetActive( true ); }
		if( alive >= 1.0f ){ xp_mieter_lerp = mS_.xp_mieter; xp_besucher_lerp = Mathf.Lerp( xp_besucher_lerp, (float)mS_.xp_besucher, 0.1f ); guiObjects[ 89 ].SetActive( true ); }
		if( alive >= 1.5f ){ xp_besucher_lerp = mS_.xp_besucher; xp_kunden_lerp = Mathf.Lerp( xp_kunden_lerp, (float)mS_.xp_kunden, 0.1f ); guiObjects[ 90 ].SetActive( true ); }
		if( alive >= 2.0f ){ xp_kunden_lerp = mS_.xp_kunden; xp_bonus_lerp = Mathf.Lerp( xp_bonus_lerp, (float)mS_.xp_bonus, 0.1f ); guiObjects[ 102 ].SetActive( true ); }
		if( alive >= 2.5f ){ xp_bonus_lerp = mS_.xp_bonus; xp_kuendigungen_lerp = Mathf.Lerp( xp_kuendigungen_lerp, (float)mS_.xp_kuendigungen, 0.1f ); guiObjects[ 91 ].SetActive( true ); }
		if( alive >= 3.0f ){ xp_kuendigungen_lerp = mS_.xp_kuendigungen; xp_gesamt_lerp = Mathf.Lerp( xp_gesamt_lerp, (float)xp_all_, 0.1f ); guiObjects[ 92 ].SetActive( true ); }
		// After 3.5 the total snaps to its exact value as well.
		if( alive > 3.5f ){ xp_gesamt_lerp = (float)xp_all_; }
		// texte updaten
		guiObjects[ 88 ].GetComponent< Text >().text = "+ " + mS_.GetMoney( (long)xp_mieter_lerp )  + " " + tS_.text[ 189 ];
		guiObjects[ 89 ].GetComponent< Text >().text = "+ " + mS_.GetMoney( (long)xp_besucher_lerp ) + " " + tS_.text[ 189 ];
		guiObjects[ 90 ].GetComponent< Text >().text = "+ " + mS_.GetMoney( (long)xp_kunden_lerp )   + " " + tS_.text[ 189 ];
		guiObjects[ 102 ].GetComponent< Text >().text = "+ " + mS_.GetMoney( (long)xp_bonus_lerp )   + " " + tS_.text[ 189 ];
		guiObjects[ 91 ].GetComponent< Text >().text = "- " + mS_.GetMoney( (long)xp_kuendigungen_lerp ) + " " + tS_.text[ 189 ];
		// Shows the skill bonus percentage rounded to a whole number.
		guiObjects[ 103 ].GetComponent< Text >().text = tS_.text[ 195 ] + " (" + Mathf.RoundToInt( mS_.SKILL_GetBonusXpPercent() ) + "%)";
		// mit gesamt geld
		guiObjects[ 92 ].GetComponent< Text >().text = mS_.GetMoney( (long)xp_gesamt_lerp ) + " " + tS_.text[ 189 ];
	}
	/// <summary>
	/// Refreshes the skill window while panel 96 is active. Skill points and level are rewritten on
	/// every call.
	/// </summary>
	public virtual void Update_SkillMenu(){
		if( !guiObjects[ 96 ].activeSelf ){ return; }
		// Panel 98 is turned on once the window animation has stopped. Nothing here turns it off
		// again.
		if( !guiObjects[ 96 ].transform.Find( "Window" ).GetComponent< Animation >().isPlaying ){ guiObjects[ 98 ].SetActive( true ); }
		guiObjects[ 99 ].GetComponent< Text >().text = mS_.GetMoney( mS_.skillpoints );
		guiObjects[ 100 ].GetComponent< Text >().text = tS_.text[ 180 ]+" "+mS_.GetMoney( mS_.level );
	}
}
