/*
 * Menu callbacks and per-frame helpers for the game's interface, written as one part of the
 * partial menuScript component. Almost every method reaches its widgets through the shared
 * guiObjects array by fixed index, so an index here must match the scene's array. Several methods
 * coordinate through the same fields: modus and vorschauObject_ for build and demolish, the
 * selected_Update_Panel_* references for the open room panels, and mouseOverGUI, which each close
 * handler resets. GetAudioSources has to run before PlaySound or StopSound, because both index
 * soundsAudioSource. Panels with lists hide their scroll view until the menu animation ends, then
 * fill it, and empty it again on close.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;		// damit List benutzt werden kann
using UnityEngine.UI;			// für UI-Elemente
using System;


public partial class menuScript : MonoBehaviour {
	// Lift-Scripte

	// erstellt den Lift-Menu mit den GUI-Elementen
	public virtual void InitLiftMenu(objectScript oS_) {
		// i is reused below as the floor counter of the toggle loop.
		int i=0;

		// WARTEPOSITION
		((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).options.Clear();		// erst mal leeren!
		((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[128]));			// nicht verändern
		((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[129]));			// nicht verändern
		((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[130]));			// nicht verändern
		((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[131]));			// nicht verändern
		((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[132]));			// nicht verändern

		// WARTEETAGE
		((Dropdown)guiObjects[47].GetComponent(typeof(Dropdown))).options.Clear();		// erst mal leeren!
		((Dropdown)guiObjects[47].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(tS_.text[133]));			// nicht verändern

		// Etagen Toggles in der Liste ein- und ausstellbar
		int c=0;
		// Removes the floor toggles from any earlier opening so they don't pile up. Each child is
		// detached before Destroy because Destroy only takes effect at the end of the frame;
		// without the detach childCount would never drop and the loop would spin until the cap.
		while (guiObjects[46].transform.childCount > 0) {
			Transform child = guiObjects[46].transform.GetChild(0);					// Child mit Index 0 = erstes Kind ID 1000 oben in der Hierarchie
			child.gameObject.transform.parent = null;							// löst das Kind vom Parent
			Destroy(child.gameObject);								// löscht das Kind
			c++;
			// Hard cap of 1000 passes so a child that can't be removed can't hang the frame.
			if(c>1000) {
				Debug.Log("EXIT!");
				break;
			}
		}
		// One toggle is created per floor from min to max inclusive, and the same floor labels are
		// appended to the waiting-floor dropdown.
		int min=oS_.ErmittleLiftMinEtage();
		int max=oS_.ErmittleLiftMaxEtage();
		for(i=min; i<=max; i++) {
			GameObject go=Instantiate(guiPrefabs[0], new Vector3(0, 0, 0),Quaternion.identity);
			go.transform.parent = guiObjects[46].transform;						// hängt child an parent
			go.name="Etage_"+i;
			// The toggle gets the lift's column from GetX and floor i as its map coordinates; the
			// toggle's isOn is the inverse of mapLiftClose at that cell.
			liftToggleScript lT_ = (liftToggleScript)go.GetComponent(typeof(liftToggleScript));
			lT_.mS_ = mS_;
			lT_.mapScript_ = mapScript_;
			lT_.myPosX = oS_.GetX();
			lT_.myPosY = i;
			lT_.objectScript_ = oS_;
			Text lW_ = (Text)go.transform.Find("Label").GetComponent(typeof(Text));
			// Floor 10 is treated as ground level: below it, text[122] plus the distance is shown
			// (i=7 gives text[122]+"3"); above it, i-10 is shown (13 gives "3"). 110 first gets
			// "100" and is then replaced by text[124].
			if(i==10) lW_.text=tS_.text[123];
			if(i<10) lW_.text=tS_.text[122]+Mathf.Abs(i-10);
			if(i>10) lW_.text=(i-10).ToString();
			if(i==110) lW_.text=tS_.text[124];

			((Toggle)go.GetComponent(typeof(Toggle))).isOn=!mapScript_.mapLiftClose[lT_.myPosX, lT_.myPosY];

			((Dropdown)guiObjects[47].GetComponent(typeof(Dropdown))).options.Add(new Dropdown.OptionData(lW_.text));
		}
		// Eingestellte WARTEETAGE
		int warteEtage=oS_.GetWarteEtage();
		// Index 0 of this dropdown is the fixed text[133] entry and floors follow from index 1, so
		// floor f sits at f-min+1; with min=8 and waiting floor 12 the value is 5. A waiting floor
		// of -1 selects entry 0.
		if(warteEtage!=-1) ((Dropdown)guiObjects[47].GetComponent(typeof(Dropdown))).value=(warteEtage+1)-min;
		else ((Dropdown)guiObjects[47].GetComponent(typeof(Dropdown))).value=0;
		

		// ermittelt den aktuell eingestellten Lift
		GameObject myLift = oS_.GetMyLift();
		// Without a lift, the waiting position and name fields keep whatever they showed before.
		liftScript myLift_=null;
		if(myLift) myLift_=(liftScript)myLift.GetComponent(typeof(liftScript));

		// Eingestellte WARTEPOSITION
		if(myLift_) ((Dropdown)guiObjects[48].GetComponent(typeof(Dropdown))).value=myLift_.wait-1;

		// Eingestellten Namen aktualisieren
		if(myLift_) ((InputField)guiObjects[49].GetComponent(typeof(InputField))).text=myLift_.myName;
	}
	
	public virtual void Mouse_Minimap() {
	}

	/// <summary>
	/// While toggle 35 is on, the minimap panel is shown, its marker follows the camera, and
	/// holding the left mouse button inside the map moves the camera there; turning the toggle off
	/// hides the panel.
	/// </summary>
	public virtual void Update_Panel_Minimap() {
		bool t=true;
		// Minimap update
		if(((Toggle)guiObjects[35].GetComponent(typeof(Toggle))).isOn==t) {
			if(!guiObjects[36].activeSelf) guiObjects[36].SetActive(true);

			// The marker's anchored position uses the camera's world x and y one to one, with y
			// shifted by -220; camera y 100 puts the marker at -120.
			Vector2 miniPos=((RectTransform)guiObjects[37].GetComponent(typeof(RectTransform))).anchoredPosition;
			miniPos.x = camera_.transform.position.x;
			((RectTransform)guiObjects[37].GetComponent(typeof(RectTransform))).anchoredPosition = miniPos;
			miniPos=((RectTransform)guiObjects[37].GetComponent(typeof(RectTransform))).anchoredPosition;
			miniPos.y = -220+camera_.transform.position.y;
			((RectTransform)guiObjects[37].GetComponent(typeof(RectTransform))).anchoredPosition = miniPos;


			// Panel size 300 by 240 in unscaled pixels, multiplied by the current GUI scale.
			float m_h=300*settings_.guiScale;
			float m_v=240*settings_.guiScale;
			Vector2 pos = new Vector2(0,0);
			// The mouse is taken relative to panel 38's position and shifted by half the panel
			// size, then divided by the scale back to unscaled pixels; at scale 2, a mouse 100 px
			// right of that position gives (100+300)/2 = 200.
			pos = (Input.mousePosition - ((RectTransform)guiObjects[38].GetComponent(typeof(RectTransform))).position);
			pos.x+=m_h*0.5f;
			pos.y+=m_v*0.5f;
			pos.x=(pos.x/settings_.guiScale);			// Verkleinern auf die Originalpixel
			pos.y=(pos.y/settings_.guiScale);			// Verkleinern auf die Originalpixel

			// IF MOUSE CLICK INSIDE BAU-MENU?
			if(pos.x>=41 && pos.x<m_h/settings_.guiScale && pos.y>=0 && pos.y<m_v/settings_.guiScale) {
				// The inner bounds (x 51 to 269, y 1 to 221) are tighter than the outer test, so
				// they decide where a click counts.
				if(pos.x<270 && pos.x>50 && pos.y>0 && pos.y<222) {
					// GetMouseButton reports a held button, so the camera follows a drag on every
					// call, not just the first click.
					if(Input.GetMouseButton (0)) {
						// The minimap coordinates become the camera's world x and y directly; z is
						// kept.
						Vector3 camPos=camera_.transform.position;
						camPos.x=pos.x;
						camera_.transform.position=camPos;
						camPos=camera_.transform.position;
						camPos.y=pos.y;
						camera_.transform.position=camPos;
					}
				}
			}
		}
		else if(guiObjects[36].activeSelf==t) guiObjects[36].SetActive(false);
	}

	/// <summary>
	/// Builds soundsAudioSource parallel to sounds, so index i names the same sound in both arrays.
	/// </summary>
	public virtual void GetAudioSources() {
		soundsAudioSource=new AudioSource[sounds.Length];
		for(int i=0; i<sounds.Length; i++) soundsAudioSource[i]=(AudioSource)sounds[i].GetComponent(typeof(AudioSource));
	}

	/// <summary>
	/// noSound mutes everything. Without force a sound that is still playing is left alone; with
	/// force it is restarted. i must be a valid index into soundsAudioSource.
	/// </summary>
	public virtual void PlaySound(int i, bool force) {
		bool t=true;
		// if force then Play each Time even if first is still playing
		if(noSound==t) return;
		// An entry whose object has no AudioSource is skipped.
		if(soundsAudioSource[i]) {
			if(!soundsAudioSource[i].isPlaying || force==t) soundsAudioSource[i].Play();
		}
	}

	public virtual void StopSound(int i) {
		if(soundsAudioSource[i]) {
			if(soundsAudioSource[i].isPlaying) soundsAudioSource[i].Stop();
		}
	}

	// ***********
	//   Bauhilfe
	// ***********

	public virtual void EnableBuildGrid(bool b) {
		// The first call only fetches the grid object and leaves it as it is; later calls show or
		// hide it, and enableBuildGrid keeps it visible whatever b says.
		bool t=true;
		if(!buildGrid_){ 
			buildGrid_=mS_.buildGridObject;
		} else {
			if(enableBuildGrid==t) b=true;
			buildGrid_.SetActive(b);
		}
	}

	// ***********
	//   Baumenu
	// ***********

	public virtual void EnableBuildMenu(int i) {

		// DISABLE OTHER MENUS
		PlaySound(11, true);
		// Every info panel is closed first, so at most one panel and the build menu are open at
		// once.
		BUTTON_Close_RoomMiete();			// Mieter
		BUTTON_Close_RoomEigener();			// Eigentum
		BUTTON_Close_RoomEigentumswohnung();		// Wohnung
		BUTTON_Close_Lift();				// Lift
		BUTTON_Close_Person();				// Person
		BUTTON_Close_Treppe();				// Treppe

		// Leaves build and demolish mode and drops any preview object.
		modus=0;
		if(vorschauObject_) Destroy(vorschauObject_);
		guiObjects[22].SetActive(false);

		// aktiviert zunächst alle aus und das richtige an
		int r=0;
		for(r=0; r<buildMenus.Length; r++) if(buildMenus[r]) buildMenus[r].SetActive(false);
		// A negative i hides all build menus, which BUTTON_Demolish relies on; otherwise i must be
		// a valid buildMenus index.
		if(i >= 0) if(buildMenus[i]) buildMenus[i].SetActive(true);

		// stopped alle Animations und setzt die Buttonslänge 1
		for(r=0; r<objectPics.Length; r++) if(objectPics[r]) {
			// The animation is stopped and the scale reset together, because a stopped button
			// animation can leave its button scaled.
			Animation objPicAni = (Animation)objectPics[r].GetComponent(typeof(Animation));
			if(objPicAni) objPicAni.Stop();
			objectPics[r].transform.localScale = new Vector3(1, 1, 1);
		}

		// schaltet die Animationsrahmen aus
		for(r=0; r<objectPics.Length; r++) if(objectPics[r]) {
			// Each button's selection frame is a sibling named "Select" under the same parent.
			Transform go=objectPics[r].transform.parent.Find("Select");
			if(go) go.gameObject.SetActive(false);
		}
	}

	// Raum-Button im Baumenu: Typ wählen, Vorschau an die Maus
	public virtual void BUTTON_Build(int typ) {
		// A locked type does nothing, not even close panels.
		if(!mS_.unlock[typ]) return;			// noch nicht freigeschaltet
		BUTTON_Close_RoomMiete();			// Mieter
		BUTTON_Close_RoomEigener();			// Eigentum
		BUTTON_Close_RoomEigentumswohnung();		// Wohnung
		BUTTON_Close_Lift();				// Lift
		BUTTON_Close_Person();				// Person
		BUTTON_Close_Treppe();				// Treppe

		// modus 1 together with buildTyp tells the rest of the menu code which room to place.
		buildTyp=typ;
		modus=1;
		selectedObjectScript_=(objectScript)mapScript_.objectPrefabs[typ].GetComponent(typeof(objectScript));
		if(vorschauObject_) Destroy(vorschauObject_);
		// Any old preview is destroyed before the new one is made, so only one exists. It starts
		// far off-screen until the cursor code moves it.
		vorschauObject_=Instantiate(selectedObjectScript_.vorschauPrefab, new Vector3(99999, 99999, 99999), Quaternion.identity);	// SetMouseCursor holt sie an die Maus

		// schaltet den Animationsrahmen des gewählten Buttons an, die anderen aus
		for(int r=0; r<objectPics.Length; r++) if(objectPics[r]) {
			Transform go=objectPics[r].transform.parent.Find("Select");
			if(go) go.gameObject.SetActive(r==typ);
		}
	}

	/// <summary>
	/// EnableBuildMenu resets modus to 0, so demolish mode must be set after it.
	/// </summary>
	public virtual void BUTTON_Demolish() {
		EnableBuildMenu(-1);
		modus=2;
	}

	public virtual void ButtonPick() {
		modus=0;
	}
	
	/// <summary>
	/// Applies one projection to every camera. The orthographic size is half the main camera's
	/// distance on z, so z = -40 gives 20. Nothing is done when the mode hasn't changed, and the
	/// rotation is reset afterwards.
	/// </summary>
	public virtual void SetCameraView(bool ortho) {
		if(!camera_) return;
		if(oldOrtho==ortho) return;
		oldOrtho=ortho;
		Camera[] cameraArray=Camera.allCameras;
		for(int i=0; i<cameraArray.Length; i++) {
			cameraArray[i].orthographic=ortho;
			cameraArray[i].orthographicSize=Mathf.Abs(camera_.transform.position.z*0.5f);
		}
		camera_.transform.eulerAngles = new Vector3(0, 0, 0);
	}

	/// <summary>
	/// Caches the four speed toggles once, judged by the first slot alone; SetSpeed and
	/// SetSpeedToggle call this, GetSpeedNum expects it done already.
	/// </summary>
	public virtual void GetSpeedToggles() {
		if(!toggleSpeed[0]) {
			toggleSpeed[0]=(Toggle)guiObjects[6].GetComponent(typeof(Toggle));
			toggleSpeed[1]=(Toggle)guiObjects[7].GetComponent(typeof(Toggle));
			toggleSpeed[2]=(Toggle)guiObjects[8].GetComponent(typeof(Toggle));
			toggleSpeed[3]=(Toggle)guiObjects[39].GetComponent(typeof(Toggle));
		}
	}

	/// <summary>
	/// speedInNum becomes the index of the first toggle that is on; if none is on it keeps its old
	/// value.
	/// </summary>
	public virtual void GetSpeedNum() {
		bool t=true;
		for(int i=0; i<toggleSpeed.Length; i++) if(toggleSpeed[i].isOn==t) {
			speedInNum=i;
			break;
		}
	}

	/// <summary>
	/// Toggle 0 sets speed 0; toggles 1 to 3 map to gameSpeed1 to gameSpeed3. With none on, speed
	/// is left as it was.
	/// </summary>
	public virtual void SetSpeed() {
		bool t=true;
		GetSpeedToggles();
		if(toggleSpeed[0].isOn==t) mS_.speed=0; 
		else if(toggleSpeed[1].isOn==t) mS_.speed=mS_.gameSpeed1; 
		else if(toggleSpeed[2].isOn==t) mS_.speed=mS_.gameSpeed2; 
		else if(toggleSpeed[3].isOn==t) mS_.speed=mS_.gameSpeed3;
		
	}
	/// <summary>
	/// All four are switched off first so exactly one ends on; an i outside 0 to 3 leaves them all
	/// off.
	/// </summary>
	public virtual void SetSpeedToggle(int i) {
		GetSpeedToggles();
		toggleSpeed[0].isOn=false;
		toggleSpeed[1].isOn=false;
		toggleSpeed[2].isOn=false;
		toggleSpeed[3].isOn=false;			// alle aus
		switch(i) {
			case 0:	toggleSpeed[0].isOn=true; break; 
			case 1:	toggleSpeed[1].isOn=true; break; 
			case 2:	toggleSpeed[2].isOn=true; break; 
			case 3:	toggleSpeed[3].isOn=true; break;
		}
	}
	/// <summary>
	/// Each run adds only one frame's deltaTime, so it has to be started again every frame. Once 10
	/// seconds have added up, the five star animations are played 0.1 s apart; stars needs at least
	/// five entries.
	/// </summary>
	public virtual IEnumerator AnimateStars() {
		animateStarsTimer+=Time.deltaTime;
		if(animateStarsTimer >= 10.0f) {
			animateStarsTimer=0;
			// Sterneanimation 5 Sterne werden nacheinander gestartet
			((Animation)stars[0].GetComponent(typeof(Animation))).Play();
			yield return new WaitForSeconds(0.1f);
			((Animation)stars[1].GetComponent(typeof(Animation))).Play();
			yield return new WaitForSeconds(0.1f);
			((Animation)stars[2].GetComponent(typeof(Animation))).Play();
			yield return new WaitForSeconds(0.1f);
			((Animation)stars[3].GetComponent(typeof(Animation))).Play();
			yield return new WaitForSeconds(0.1f);
			((Animation)stars[4].GetComponent(typeof(Animation))).Play();
		}
	}
	public virtual void ShowCameraRotate(bool b) {
		guiObjects[9].SetActive(b);
	}
	public virtual void ShowCameraScroll(bool b) {
		guiObjects[10].SetActive(b);
	}
	
	/// <summary>
	/// Calls UpdateMe on every entry in arrTypColorScript, skipping nulls.
	/// </summary>
	public virtual void ShowTypColor() {				// Toggle guiObjects[208]: Typfarben aller Raeume an/aus
		for(int i=0; i<mapScript_.arrTypColorScript.length; i++) {
			typColorScript tc_=(typColorScript)mapScript_.arrTypColorScript[i];
			if(tc_) tc_.UpdateMe();
		}
	}

	/// <summary>
	/// A timer of 99 passes the one-second check at once, so the overlay redraws in this call and
	/// not up to a second later.
	/// </summary>
	public virtual void ShowStatsViewNow() {			// View SOFORT updaten
		viewUpdateTimer=99;
		ShowStatsView();
	}

	/// <summary>
	/// The first call only looks up the overlay object by name and draws nothing; later calls read
	/// the twelve toggles, show or hide the overlay, and redraw it at most once a second.
	/// </summary>
	public virtual void ShowStatsView() {
		bool t=true;
		// GameObject.Find only finds active objects, so the overlay has to be active the first
		// time this runs.
		if(!statsViewGameObject) {
			statsViewGameObject=GameObject.Find("ShowStatsView");		// vorher noch finden
		} else {
			// TOGGLES [actualize only now!]
			showLaerm=((Toggle)guiObjects[16].GetComponent(typeof(Toggle))).isOn;
			showPersonenaufkommen=((Toggle)guiObjects[17].GetComponent(typeof(Toggle))).isOn;
			showZufriedenheit=((Toggle)guiObjects[18].GetComponent(typeof(Toggle))).isOn;
			showQuality=((Toggle)guiObjects[32].GetComponent(typeof(Toggle))).isOn;
			showSicherheit=((Toggle)guiObjects[31].GetComponent(typeof(Toggle))).isOn;
			showSchmutz=((Toggle)guiObjects[30].GetComponent(typeof(Toggle))).isOn;
			showMietUebersicht=((Toggle)guiObjects[70].GetComponent(typeof(Toggle))).isOn;
			showZustand=((Toggle)guiObjects[146].GetComponent(typeof(Toggle))).isOn;
			showInstandhaltung=((Toggle)guiObjects[236].GetComponent(typeof(Toggle))).isOn;
			showEssen=((Toggle)guiObjects[256].GetComponent(typeof(Toggle))).isOn;
			showFeuerwehr=((Toggle)guiObjects[259].GetComponent(typeof(Toggle))).isOn;
			showHotelreinigung=((Toggle)guiObjects[300].GetComponent(typeof(Toggle))).isOn;

			// SHOW / HIDE
			if(showLaerm==t || showPersonenaufkommen==t || showZufriedenheit==t || showQuality==t || showSicherheit==t || showSchmutz==t || 
			   showMietUebersicht==t || showZustand==t || showInstandhaltung==t || showEssen==t || showFeuerwehr==t || showHotelreinigung==t) {
				// Visibility and the color of image 196 (red when shown, black when hidden) are
				// only changed on a state change.
				if(!statsViewGameObject.activeSelf) {
					statsViewGameObject.SetActive(true);
					((Image)guiObjects[196].GetComponent(typeof(Image))).color = Color.red;
				}
			} else if(statsViewGameObject.activeSelf==t) {
				statsViewGameObject.SetActive(false);
				((Image)guiObjects[196].GetComponent(typeof(Image))).color = Color.black;
			}

			// SHOW [while show update in time]
			viewUpdateTimer+=Time.deltaTime;
			// When several toggles are on, only the first in this order is drawn. The texture
			// numbers don't follow the order: quality draws 5 before dirt draws 3.
			if(viewUpdateTimer>=1.0f) {
				viewUpdateTimer=0;
				if(showLaerm==t) mapScript_.DrawStatsViewTexture(0);
				else if(showPersonenaufkommen==t) mapScript_.DrawStatsViewTexture(1);
				else if(showZufriedenheit==t) mapScript_.DrawStatsViewTexture(2);
				else if(showQuality==t) mapScript_.DrawStatsViewTexture(5);
				else if(showSchmutz==t) mapScript_.DrawStatsViewTexture(3);
				else if(showSicherheit==t) mapScript_.DrawStatsViewTexture(4);
				else if(showMietUebersicht==t) mapScript_.DrawStatsViewTexture(6);
				else if(showZustand==t) mapScript_.DrawStatsViewTexture(7);
				else if(showInstandhaltung==t) mapScript_.DrawStatsViewTexture(8);
				else if(showEssen==t) mapScript_.DrawStatsViewTexture(9);
				else if(showFeuerwehr==t) mapScript_.DrawStatsViewTexture(10);
				else if(showHotelreinigung==t) mapScript_.DrawStatsViewTexture(11);
			}
		}
	}
	
	/// <summary>
	/// Closes the tenant-cancel prompt without changing anything.
	/// </summary>
	public virtual void BUTTON_MieterKuendigen_Nein() {
		guiObjects[257].SetActive(false);
	}
	/// <summary>
	/// Only with a rent panel selected: the tenant is removed, then the rent panel and the prompt
	/// are closed.
	/// </summary>
	public virtual void BUTTON_MieterKuendigen_Ja() {
		if(!selected_Update_Panel_RoomMiete) return;
		selected_Update_Panel_RoomMiete.RemoveMieter();
		guiObjects[33].SetActive(false);
		guiObjects[257].SetActive(false);
	}

	/// <summary>
	/// Closes the purchase prompt without buying.
	/// </summary>
	public virtual void BUTTON_EigentumswohnungKaufen_Nein() {
		guiObjects[283].SetActive(false);
	}

	/// <summary>
	/// Confirm step of the apartment purchase, reached after BUTTON_Eigentumswohnung_Kaufen opens
	/// the prompt.
	/// </summary>
	public virtual void BUTTON_EigentumswohnungKaufen_Ja() {
		if(!selected_Update_Panel_RoomEigentumswohnung) return;
		// The price is 125% of verkauf, cut to an int: verkauf 1000 costs 1250.
		int delta=(int)(selected_Update_Panel_RoomEigentumswohnung.verkauf*1.25f);
		// Money is checked again here; if it is short, an error is shown and the prompt stays
		// open.
		if(delta>mS_.money) { 
			StartCoroutine(ShowBuildErrorText(mS_.tS_.text[116]));
			PlaySound(18, true);
		} else {
			// Pays through AddMoney with category 9, removes the tenant and sets
			// keinenNeuenMieterErlauben so the room takes no new tenant.
			mS_.AddMoney(-delta, 9);
			PlaySound(29, true);
			selected_Update_Panel_RoomEigentumswohnung.RemoveMieter();
			selected_Update_Panel_RoomEigentumswohnung.CreateKaufeEigentumswohnungPartikel();
			selected_Update_Panel_RoomEigentumswohnung.keinenNeuenMieterErlauben = true;
			guiObjects[264].SetActive(false);
			guiObjects[283].SetActive(false);
		}
	}

	/// <summary>
	/// 0 jumps to the rent panel's room, 1 to the owned room, 2 to the stair; any other value only
	/// plays the sound.
	/// </summary>
	public virtual void BUTTON_JumpToRoom(int i) {
		PlaySound(11, true);
		switch(i) {
		case 0:
			if(selected_Update_Panel_RoomMiete) cameraScript_.JumpToRoom(selected_Update_Panel_RoomMiete);
			break;
		case 1:
			if(selected_Update_Panel_RoomEigener) cameraScript_.JumpToRoom(selected_Update_Panel_RoomEigener);
			break;
		case 2:
			if(selected_Update_Panel_Treppe) cameraScript_.JumpToRoom(selected_Update_Panel_Treppe);
			break;
		}
	}


	// 3D-Figur im Raum-/Personenpanel (0 = Bauarbeiter, 1 = Mieter/leerer Raum)
	public virtual void RenderGuiCharacter(int c) {
		// Shows only figure c; a c outside the array hides them all.
		for(int i=0; i<guiIngameObjects.Length; i++) if(guiIngameObjects[i]) guiIngameObjects[i].SetActive(i==c);
	}

	/// <summary>
	/// Each close handler calls this, so no figure stays visible after its panel is gone.
	/// </summary>
	public virtual void DisableGuiCharacters() {
		for(int i=0; i<guiIngameObjects.Length; i++) if(guiIngameObjects[i]) guiIngameObjects[i].SetActive(false);
	}

	// ******************
	//  Close-Functions
	// ******************

	public virtual void BUTTON_Close_Statistics() {
		PlaySound(11, true);
		guiObjects[104].SetActive(false);
		mouseOverGUI=false;
	}

	/// <summary>
	/// The person's layer is reset before the reference is cleared.
	/// </summary>
	public virtual void BUTTON_Close_Person() {
		DisableGuiCharacters();
		if(selectedPerson_) selectedPerson_.ResetLayer();
		selectedPerson_=null;
		PlaySound(11, true);
		guiObjects[237].SetActive(false);
		mouseOverGUI=false;
	}
	
	/// <summary>
	/// The room close handlers clear their selection, so the buttons that check these fields do
	/// nothing until a room is selected again.
	/// </summary>
	public virtual void BUTTON_Close_RoomMiete() {
		DisableGuiCharacters();
		selected_Update_Panel_RoomMiete=null;
		PlaySound(11, true);
		guiObjects[33].SetActive(false);
		mouseOverGUI=false;
	}
	
	public virtual void BUTTON_Close_RoomEigentumswohnung() {
		DisableGuiCharacters();
		selected_Update_Panel_RoomEigentumswohnung=null;
		PlaySound(11, true);
		guiObjects[264].SetActive(false);
		mouseOverGUI=false;
	}
	
	public virtual void BUTTON_Close_RoomEigener() {
		DisableGuiCharacters();
		selected_Update_Panel_RoomEigener=null;
		PlaySound(11, true);
		guiObjects[72].SetActive(false);
		mouseOverGUI=false;
	}
	
	/// <summary>
	/// The lift and stair panels have no selection field, so only the panel is hidden.
	/// </summary>
	public virtual void BUTTON_Close_Lift() {
		DisableGuiCharacters();
		PlaySound(11, true);
		guiObjects[45].SetActive(false);
		mouseOverGUI=false;
	}

	public virtual void BUTTON_Close_Treppe() {
		DisableGuiCharacters();
		PlaySound(11, true);
		guiObjects[295].SetActive(false);
		mouseOverGUI=false;
	}


	public virtual void BUTTON_Close_WelcomeMessage() {
		PlaySound(11, true);
		// guiObjects[7] is the same toggle that GetSpeedToggles stores as toggleSpeed[1], which
		// SetSpeed maps to gameSpeed1.
		guiObjects[34].SetActive(false);
		((Toggle)guiObjects[7].GetComponent(typeof(Toggle))).isOn=true;			// timesclaed 1 wieder anmachen
		mouseOverGUI=false;
		// only when no tutorial
		if(!((Toggle)mmS_.elementsOptions[50].GetComponent(typeof(Toggle))).isOn) {
			// The tutorial text and panel 345 are shown only while options toggle 50 is off.
			mS_.tutS_.SetTutorialText();
			guiObjects[345].SetActive(true);
		}
	}
	
	public virtual void BUTTON_Close_Message_NichtGenugSkillpunkte() {
		PlaySound(11, true);
		guiObjects[101].SetActive(false);
		mouseOverGUI=false;
	}

	/// <summary>
	/// Only opens the prompt; BUTTON_MieterKuendigen_Ja does the work.
	/// </summary>
	public virtual void BUTTON_Mieter_Kuendigen() {
		guiObjects[257].SetActive(true);
	}

	public virtual void BUTTON_Eigentumswohnung_Kaufen() {
		if(!selected_Update_Panel_RoomEigentumswohnung) return;
		// Same 125% price as in the confirm step, kept as a float here and rounded down by the
		// long cast for display.
		float delta=selected_Update_Panel_RoomEigentumswohnung.verkauf*1.25f;
		PlaySound(11, true);
		if(delta>mS_.money) { 
			StartCoroutine(ShowBuildErrorText(mS_.tS_.text[116]));
			PlaySound(18, true);
		} else {
			guiObjects[283].SetActive(true);
			string s=tS_.text[350];
			// The <NUM> placeholder in text[350] is replaced with the formatted price.
			s=s.Replace("<NUM>", mS_.GetMoney((long)delta));
			((Text)guiObjects[284].GetComponent(typeof(Text))).text=s;
		}
	}

	public virtual void BUTTON_Renovieren_Miete() {
		if(!selected_Update_Panel_RoomMiete) return;
		selected_Update_Panel_RoomMiete.Renoviere(false, false);
	}

	public virtual void BUTTON_Renovieren_Eigener() {
		if(!selected_Update_Panel_RoomEigener) return;
		selected_Update_Panel_RoomEigener.Renoviere(false, false);
	}
	
	// *******************
	//  Statistiken
	// *******************
	
	// Tabs 
	// Besucher
	public virtual void BUTTON_Tab_Statistics_Besucher_Stunde() {
		// The hour and day tabs show panel 108 or 109, never both.
		StartCoroutine(DrawStatBesucher1());
		guiObjects[108].SetActive(true);
		guiObjects[109].SetActive(false);
	}
	public virtual void BUTTON_Tab_Statistics_Besucher_Tage() {
		StartCoroutine(DrawStatBesucher2());
		guiObjects[108].SetActive(false);
		guiObjects[109].SetActive(true);
	}
	
	// Bilanz
	public virtual void BUTTON_Open_Statistics_TagesBilanz() {
		PlaySound(11, true);
		guiObjects[123].SetActive(true);
		guiObjects[104].SetActive(false);
		BUTTON_Tab_Statistics_Tagesbilanz_Heute();
	}
	public virtual void BUTTON_Open_Statistics_Bilanz() {
		PlaySound(11, true);
		guiObjects[124].SetActive(true);
		guiObjects[104].SetActive(false);
		StartCoroutine(DrawStatsBilanz());					// Generiere Balken erst nach dem einblenden (um Komplett-Size zu kriegen)
	}
	// Besucher
	public virtual void BUTTON_Open_Statistics_Besucher() {
		PlaySound(11, true);
		guiObjects[106].SetActive(true);
		guiObjects[104].SetActive(false);
		BUTTON_Tab_Statistics_Besucher_Stunde();
	}
	// Unterhaltungskosten
	public virtual void BUTTON_Open_Statistics_Unterhaltungskosten() {
		PlaySound(11, true);
		guiObjects[110].SetActive(true);
		guiObjects[104].SetActive(false);
		StartCoroutine(DrawStatUnterhaltungskosten());		// Generiere Balken erst nach dem einblenden (um Komplett-Size zu kriegen)
	}
	// Zufriedenheit
	public virtual void BUTTON_Open_Statistics_Zufriedenheit() {
		PlaySound(11, true);
		guiObjects[128].SetActive(true);
		guiObjects[104].SetActive(false);
		BUTTON_Tab_Statistics_Zufriedenheit_Stunde();
	}
	// Miete
	public virtual void BUTTON_Open_Statistics_Miete() {
		PlaySound(11, true);
		guiObjects[112].SetActive(true);
		guiObjects[104].SetActive(false);
		StartCoroutine(DrawStatMiete());									// Generiere Balken erst nach dem einblenden (um Komplett-Size zu kriegen)
	}
	// Attraktion
	public virtual void BUTTON_Open_Statistics_Attraktion() {
		PlaySound(11, true);
		guiObjects[114].SetActive(true);
		guiObjects[104].SetActive(false);
		BUTTON_Tab_Statistics_Attraktion_Stunde();
	}
	// Aufteilung
	public virtual void BUTTON_Open_Statistics_Aufteilung() {
		PlaySound(11, true);
		guiObjects[212].SetActive(true);
		guiObjects[104].SetActive(false);
		CreateDiagramm_Aufteilung();								// Diagramm erstellen
	}




	/// <summary>
	/// The plot index is kept in grundstueckBuffer until the player confirms or cancels.
	/// </summary>
	public virtual void BUTTON_Open_Grundstueck_Kaufen(int i) {
		grundstueckBuffer=i;
		PlaySound(11, true);
		guiObjects[171].SetActive(true);
	}
	public virtual void BUTTON_Close_Grundstueck_Kaufen() {
		PlaySound(11, true);
		guiObjects[171].SetActive(false);
	}
	
	/// <summary>
	/// Buys the plot stored by BUTTON_Open_Grundstueck_Kaufen.
	/// </summary>
	public virtual void BUTTON_Ja_Grundstueck_Kaufen() {
		StartCoroutine(mS_.KaufeGrundstueck(grundstueckBuffer, false));

		PlaySound(11, true);
		guiObjects[171].SetActive(false);
	}


	// *******************
	//  Raeume komplett-Liste
	// *******************

	public virtual void BUTTON_Open_Rooms() {
		// Hides the list until menu 325's animation ends, then fills it with room buttons; content
		// 326 is emptied at once because instantDelete is true.
		PlaySound(11, true);
		guiObjects[315].SetActive(true);							// Enable GUI
		StartCoroutine(WaitScrollView(guiObjects[324], guiObjects[325], 1));
		StartCoroutine(Clear_ScrollViewContent(true, guiObjects[326]));

		// The eight action buttons start disabled.
		TAB_Rooms(0);
		((Button)guiObjects[320].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[321].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[322].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[323].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[332].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[333].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[334].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[335].GetComponent(typeof(Button))).interactable=false;
	}
	
	/// <summary>
	/// Emptying with instantDelete false spreads the deletes over several frames.
	/// </summary>
	public virtual void BUTTON_Close_Rooms() {
		PlaySound(11, true);
		guiObjects[315].SetActive(false);
		StartCoroutine(Clear_ScrollViewContent(false, guiObjects[326]));		// Rooms wieder löschen!!!
		mouseOverGUI=false;
	}
	
	/// <summary>
	/// Hides the scroll view while b_menu_'s animation plays, then shows it and starts the list
	/// builder: 0 for persons, 1 for rooms, any other value for none.
	/// </summary>
	public virtual IEnumerator WaitScrollView(GameObject b_scrollView_, GameObject b_menu_, int function_) {
		b_scrollView_.SetActive(false);
		while(((Animation)b_menu_.GetComponent(typeof(Animation))).isPlaying) yield return null;
		b_scrollView_.SetActive(true);
		switch(function_) {
		case 0:
			StartCoroutine(Create_PersonenButton());
			break;
		case 1:
			StartCoroutine(Create_RoomButton());
			break;
		}
	}



	
	// *******************
	//  Personen
	// *******************
	
	public virtual void BUTTON_Open_Personen() {
		// Same sequence as the room list: wait for menu 327's animation, then fill scroll view
		// 227, with content 226 emptied at once.
		PlaySound(11, true);
		guiObjects[225].SetActive(true);							// Enable GUI
		StartCoroutine(WaitScrollView(guiObjects[227], guiObjects[327], 0));
		StartCoroutine(Clear_ScrollViewContent(true, guiObjects[226]));

		TAB_Person_Alle();								// Normale Personen
		((Button)guiObjects[232].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[233].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[234].GetComponent(typeof(Button))).interactable=false;
		((Button)guiObjects[235].GetComponent(typeof(Button))).interactable=false;
	}
	
	/// <summary>
	/// The buttons in content 226 are removed gradually after the panel is hidden.
	/// </summary>
	public virtual void BUTTON_Close_Personen() {
		PlaySound(11, true);
		guiObjects[225].SetActive(false);
		StartCoroutine(Clear_ScrollViewContent(false, guiObjects[226]));			// Personen wieder löschen!!!
		mouseOverGUI=false;
	}



	// ******************
	//  SCROLL - VIEW
	// ******************

	public virtual IEnumerator Clear_ScrollViewContent(bool instantDelete, GameObject _scroll_view) {
		int exit=0;
		int n=0;
		while (_scroll_view.transform.childCount > 0) {
			n++;
			Transform child = _scroll_view.transform.GetChild(0);					// Child mit Index 0 = erstes Kind ID 1000 oben in der Hierarchie
			// The detach is needed because Destroy is deferred; without it childCount would not
			// drop and the loop would not end.
			child.gameObject.transform.parent = null;							// löst das Kind vom Parent
			Destroy(child.gameObject);								// löscht das Kind
			exit++;
			// Safety cap of one million passes.
			if(exit>1000000) {
				Debug.Log("EXIT!");
				break;
			}
			if(!instantDelete && n>10) {
				n=0;
				yield return null;
			}
		}
	}
}
