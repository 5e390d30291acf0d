/*
 * Handles mouse picking and demolition on the tower grid, and drives the info panels for a
 * selected person or room. Demolish and Pick both read the hovered cell from mousePos. Both prefer
 * the transport layer over the room layer unless a direct selection is requested, then look up the
 * scene object named "O_" plus the cell's ID and act on its objectScript. Pick opens one panel per
 * object kind through the Select_ methods, which store the chosen object in fields that
 * Update_Panel_Person and RoomInfo_UpdateFillBalken read. The person panel buttons reuse Pick by
 * moving mousePos onto a room and forcing a direct selection.
 */
using UnityEngine;
using UnityEngine.UI;

public partial class menuScript : MonoBehaviour
{
	/// <summary>
	/// Checks the hovered cell, highlights what would be removed and demolishes it on click. Each
	/// rule that refuses the cell returns early, so a cell is only highlighted once all checks
	/// pass.
	/// </summary>
	public virtual void Demolish ()
	{
		bool isTreppe = true;
		GameObject oT;
		
		// Border cells are never demolishable: x must lie in 1..mapX-2, and y is limited the same
		// way below. This also keeps the x±1 and y±1 neighbour reads inside the arrays.
		if (mousePos.x < 1 || mousePos.x >= mapScript_.mapX - 1)
		{
			return;
		}
		if (mousePos.y < 1 || mousePos.y >= mapScript_.mapY - 1)
		{
			return;
		}

		// Holding left Control targets the room layer even when a transport object covers the
		// cell; unlike Pick, right Control is not checked here.
		bool directSelection = false;
		if (Input.GetKey (KeyCode.LeftControl))
		{
			directSelection = true;
		}
		if (cameraRenderSettings_)
		{
			// Ambient light and the selection camera's clear flags are set before the type checks,
			// so they change even when the cell then turns out not to be demolishable.
			cameraRenderSettings_.ambientLight = colors[2];
			cameraSelect_.clearFlags = CameraClearFlags.Nothing;
		
			int mid_ = mapScript_.mapID[(int)mousePos.x, (int)mousePos.y];
			int tid_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y];
			// The transport layer wins by default: when a transport object is present, its ID and
			// type replace the room-layer values.
			if (!directSelection && mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y] != LEER)
			{
				mid_ = mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y];
				tid_ = mapScript_.mapTypTransport[(int)mousePos.x, (int)mousePos.y];
			}

			if (tid_ == SAND)
			{
				return;
			}
			// A floor tile can only go when nothing depends on it: no transport on the cell, no
			// stairs object at y-1, and the neighbour test that follows. The first check only
			// matters under Control, since otherwise a transport type would already have replaced
			// FLOOR.
			if (tid_ == FLOOR)
			{
				if (mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y] != LEER)
				{
					return;
				}
				if (mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y - 1] != LEER)
				{
					oT = GameObject.Find ("O_" + mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y - 1]);
					if (oT)
					{
						objectScript oS_ = (objectScript)oT.GetComponent (typeof(objectScript));
						// isTreppe is the local set to true, so this return fires only when the
						// object at y-1 is stairs.
						if (oS_.isTreppe == isTreppe)
						{
							return;
						}
					}
				}
				// From y 10 upward, only the cell at y+1 is tested. Below 10, the cell at y-1 must
				// be empty or sand, and at least one side neighbour must be as well. Example: at y
				// 5 with rooms at both x-1 and x+1, the floor stays.
				if (mousePos.y >= 10)
				{
					int tu_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y + 1];
					if (!mapScript_.IsLeerOrSand (tu_))
					{
						return;
					}
				}
				else
				{
					int to_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y - 1];
					if (!mapScript_.IsLeerOrSand (to_))
					{
						return;
					}
					int tl_ = mapScript_.mapTyp[(int)mousePos.x - 1, (int)mousePos.y];
					int tr_ = mapScript_.mapTyp[(int)mousePos.x + 1, (int)mousePos.y];
					if (!mapScript_.IsLeerOrSand (tr_) && !mapScript_.IsLeerOrSand (tl_))
					{
						return;
					}
				}
			}
			// A sky lobby needs an empty or sand cell at y+1 and no transport object on the tile.
			if (tid_ == SKYLOBBY)
			{
				int to_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y + 1];
				if (!mapScript_.IsLeerOrSand (to_))
				{
					return;
				}
				if (mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y] != LEER)
				{
					return;
				}
			}
			// A lobby is the strictest case: y+1 and y-1 must be empty or sand, at least one of
			// x-1 and x+1 too, and no transport may stand on it.
			if (tid_ == LOBBY)
			{
				int to_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y + 1];
				if (!mapScript_.IsLeerOrSand (to_))
				{
					return;
				}
				int tu_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y - 1];
				if (!mapScript_.IsLeerOrSand (tu_))
				{
					return;
				}
				int tl_ = mapScript_.mapTyp[(int)mousePos.x - 1, (int)mousePos.y];
				int tr_ = mapScript_.mapTyp[(int)mousePos.x + 1, (int)mousePos.y];
				if (!mapScript_.IsLeerOrSand (tl_) && !mapScript_.IsLeerOrSand (tr_))
				{
					return;
				}
				if (mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y] != LEER)
				{
					return;
				}
			}
			// IDs of -1 or below mean the cell holds no object. The scene object is found by name,
			// e.g. ID 42 gives "O_42".
			if (mid_ > -1)
			{
				oT = GameObject.Find ("O_" + mid_);
				if (oT)
				{
					objectScript oS_ = (objectScript)oT.GetComponent (typeof(objectScript));
					if (oS_)
					{
						if (tid_ == BRUECKE)
						{
							// Bridges get extra highlighting through DemolishSelectBridge before
							// the usual icon and selection.
							DemolishSelectBridge((int)mousePos.x,(int)mousePos.y);
						}
						oS_.SetIcon (1);
						// A lift on the transport layer is marked and removed through MarkiereLift
						// and DemolishLift using the cell position, unless Control forces the
						// single object.
						if (!mapScript_.IsIDLift(mapScript_.mapTypTransport[(int)mousePos.x, (int)mousePos.y]) || directSelection == true)
						{
							oS_.Select (colors[1]);
							// && binds tighter than ||. Objects with onClick false are demolished
							// whenever the left button is held, so dragging removes several.
							// Objects with onClick true wait for the button's release.
							if (Input.GetMouseButton (0) && !oS_.onClick || (Input.GetMouseButtonUp (0) && oS_.onClick == true))
							{
								// An owner-occupied flat is only demolished while mieterID is -1;
								// otherwise a message is shown and the object stays.
								if (!oS_.isEigentumswohnung)
								{
									oS_.Demolish ();
								}
								else
								{
									if (oS_.mieterID == -1)
									{
										oS_.Demolish ();
									}
									else
									{
										ShowMessage_EigentumswohungNichtLeer ();
									}
								}
							}
						}
						else
						{
							MarkiereLift((int)mousePos.x, (int)mousePos.y, colors[1]);
							if (Input.GetMouseButton (0) && !oS_.onClick || (Input.GetMouseButtonUp (0) && oS_.onClick == true))
							{
								DemolishLift((int)mousePos.x, (int)mousePos.y);
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Shows a tooltip and highlight for whatever is under the mouse and, on left-button release,
	/// opens its info panel. With onlyRooms true, the person check and the transport layer are both
	/// skipped.
	/// </summary>
	public virtual void Pick (bool onlyRooms)
	{
		bool directSelection = false;
		// Bounds here accept x from 1 to mapX-1 and y from 1 to mapY-1, one cell wider on the
		// upper side than Demolish.
		if (mousePos.x > 0 && mousePos.x < mapScript_.mapX)
		{
			if (mousePos.y > 0 && mousePos.y < mapScript_.mapY)
			{
				if (Input.GetKey (KeyCode.LeftControl) || Input.GetKey (KeyCode.RightControl) || onlyRooms == true)
				{
					directSelection = true;
				}

				// A hovered character takes precedence over rooms unless direct selection is on;
				// its tooltip is text entry 319 followed by the name.
				if (!directSelection && pickCharacter)
				{
					tmS_.Tooltip (tS_.text[319] + pickCharacter.myName);
					tmS_.Shortcut ("");
					if (Input.GetMouseButtonUp (0))
					{
						Select_Person (pickCharacter);
					}
				}
				else
				{
					if (cameraRenderSettings_)
					{
						cameraRenderSettings_.ambientLight = colors[2];
						cameraSelect_.clearFlags = CameraClearFlags.Nothing;
						
						int mid_ = mapScript_.mapID[(int)mousePos.x, (int)mousePos.y];
						int tid_ = mapScript_.mapTyp[(int)mousePos.x, (int)mousePos.y];
						if (!directSelection && mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y] != LEER)
						{
							mid_ = mapScript_.mapIDTransport[(int)mousePos.x, (int)mousePos.y];
							tid_ = mapScript_.mapTypTransport[(int)mousePos.x, (int)mousePos.y];
						}
						if (mid_ <= -1)
						{
							return;
						}
						// Sand, lobbies, floors, sky lobbies and bridges have no info panel, so
						// they get no tooltip, highlight or pick.
						if (tid_ == SAND || tid_ == LOBBY || tid_ == FLOOR || tid_ == SKYLOBBY || tid_ == BRUECKE)
						{
							return;
						}
						
						GameObject oT = GameObject.Find ("O_" + mid_);
						if (oT)
						{
							objectScript oS_ = (objectScript)oT.GetComponent (typeof(objectScript));
							if (oS_)
							{
								// The tooltip is the type's room name, with the custom name added
								// in brackets two lines below when one is set.
								string target_ = mS_.RoomName (oS_.typ, true);
								if (oS_.myName.Length > 0)
								{
									target_ += "\n\n[ " + oS_.myName + " ]";
								}
								tmS_.Tooltip (target_);
								tmS_.Shortcut ("");
								if (!mapScript_.IsIDLift(mapScript_.mapTypTransport[(int)mousePos.x, (int)mousePos.y]) || directSelection == true)
								{
									oS_.Select (colors[1]);
								}
								else
								{
									MarkiereLift((int)mousePos.x, (int)mousePos.y, colors[1]);
								}
								if (Input.GetMouseButtonUp (0))
								{
									// All six info panels are closed first, so among them only the
									// one opened below remains.
									BUTTON_Close_RoomMiete ();
									BUTTON_Close_RoomEigener ();
									BUTTON_Close_RoomEigentumswohnung ();
									BUTTON_Close_Lift ();
									BUTTON_Close_Person ();
									BUTTON_Close_Treppe ();
									ButtonPick ();
									EnableBuildMenu (1);
									// A burned-out room ends here with its panels closed and none
									// reopened.
									if (oS_.isAbgebrannt == true)
									{
										return;
									}
									// Order matters: rented kinds (office, shop, flat) are tested
									// before owner-occupied flats, then transport, then the
									// fallback own-room panel.
									if (oS_.isOffice == true || oS_.isShop == true || (oS_.isWohnung))
									{
										Select_RoomMiete(oS_);
									}
									else if (oS_.isEigentumswohnung == true)
									{
										Select_RoomEigentumswohnung(oS_);
									}
									else if (oS_.IsTransport() == true)
									{
										// Lift and stairs panels are opened directly here. The
										// lift panel also gets InitLiftMenu once the selection
										// field is set.
										if (oS_.isLift == true)
										{
											PlaySound (12, true);
											guiObjects[45].SetActive(true);
											selected_Update_Panel_Lift = oS_;
											InitLiftMenu(selected_Update_Panel_Lift);
										}
										if (oS_.isTreppe == true)
										{
											PlaySound (12, true);
											guiObjects[295].SetActive(true);
											selected_Update_Panel_Treppe = oS_;
										}
									}
									else
									{
										Select_RoomEigener(oS_);
									}
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Refreshes the person panel from the selected character while that panel is open. It closes
	/// the panel if the character is gone or has left the tower.
	/// </summary>
	public virtual void Update_Panel_Person ()
	{
		bool result_ = true;
		string text_;
		
		if (guiObjects[237].activeSelf)
		{					
			// Unity's overloaded null check also treats a destroyed character as missing.
			if (!selectedPerson_)
			{
				BUTTON_Close_Person ();
			}
			else
			{
				if (selectedPerson_.gameObject.tag == "CharOutside")
				{
					BUTTON_Close_Person ();
					StartCoroutine(ShowPersonNichtInTower());
				}
				else
				{
					charScript person = selectedPerson_;
					person.SetLayer (10);
					if (person.male == false)
					{
						((Image)guiObjects[240].GetComponent (typeof(Image))).sprite = guiTextures[9];
					}
					else
					{
						((Image)guiObjects[240].GetComponent (typeof(Image))).sprite = guiTextures[13];
					}

					text_ = mS_.tS_.text[308];
					// The <NUM> placeholder in text entry 308 is replaced by the character's hours
					// in the tower.
					text_ = text_.Replace ("<NUM>", "" + person.stundenInTower);
					((Text)guiObjects[241].GetComponent (typeof(Text))).text = text_;

					((Image)guiObjects[287].GetComponent (typeof(Image))).fillAmount = person.liftGeduld / 2f;
					((Text)guiObjects[244].GetComponent (typeof(Text))).text = "" + Mathf.RoundToInt (person.unzufriedenheitDurchWeg) + "%";
					// liftGeduld above is halved for its bar, so a value of 2 fills it.
					// Dissatisfaction is a percent, scaled to 0..1 and capped at 1. For example,
					// 45 becomes 0.45, in the yellow band (0.3 to 0.7 inclusive), while 85 becomes
					// 0.85 and shows red.
					float balken = person.unzufriedenheitDurchWeg * 0.01f;
					if (balken > 1)
					{
						balken = 1;
					}
					((Image)guiObjects[242].GetComponent (typeof(Image))).fillAmount = balken;
					if (balken < 0.3f)
					{
						((Image)guiObjects[242].GetComponent (typeof(Image))).color = Color.green;
						((Image)guiObjects[243].GetComponent (typeof(Image))).sprite = guiTextures[4];
					}
					if (balken >= 0.3f && balken <= 0.7f)
					{
						((Image)guiObjects[242].GetComponent (typeof(Image))).color = Color.yellow;
						((Image)guiObjects[243].GetComponent (typeof(Image))).sprite = guiTextures[5];
					}
					if (balken > 0.7f)
					{
						((Image)guiObjects[242].GetComponent (typeof(Image))).color = Color.red;
						((Image)guiObjects[243].GetComponent (typeof(Image))).sprite = guiTextures[6];
					}
					
					// result_ is always true, so each role icon is opaque when its check returns
					// true and dimmed to 0.4 alpha otherwise.
					if (person.IsMieter () == result_)
					{
						Color tempColor = ((Image)guiObjects[245].GetComponent (typeof(Image))).color;
						tempColor.a = 1;
						((Image)guiObjects[245].GetComponent (typeof(Image))).color = tempColor;
					}
					else
					{
						Color tempColor = ((Image)guiObjects[245].GetComponent (typeof(Image))).color;
						tempColor.a = 0.4f;
						((Image)guiObjects[245].GetComponent (typeof(Image))).color = tempColor;
					}
					if (person.IsBesucher () == result_)
					{
						Color tempColor = ((Image)guiObjects[246].GetComponent (typeof(Image))).color;
						tempColor.a = 1;
						((Image)guiObjects[246].GetComponent (typeof(Image))).color = tempColor;
					}
					else
					{
						Color tempColor = ((Image)guiObjects[246].GetComponent (typeof(Image))).color;
						tempColor.a = 0.4f;
						((Image)guiObjects[246].GetComponent (typeof(Image))).color = tempColor;
					}
					if (person.IsMitarbeiter () == result_)
					{
						Color tempColor = ((Image)guiObjects[247].GetComponent (typeof(Image))).color;
						tempColor.a = 1;
						((Image)guiObjects[247].GetComponent (typeof(Image))).color = tempColor;
					}
					else
					{
						Color tempColor = ((Image)guiObjects[247].GetComponent (typeof(Image))).color;
						tempColor.a = 0.4f;
						((Image)guiObjects[247].GetComponent (typeof(Image))).color = tempColor;
					}
					// Visitors get an empty room label and half-transparent room icons. Everyone
					// else shows the room's custom name or, if that is empty, its type name.
					if (person.IsBesucher () == result_)
					{
						((Text)guiObjects[248].GetComponent (typeof(Text))).text = "";
						Color tempColor = ((Image)guiObjects[249].GetComponent (typeof(Image))).color;
						tempColor.a = 0.5f;
						((Image)guiObjects[249].GetComponent (typeof(Image))).color = tempColor;
						tempColor = ((Image)guiObjects[250].GetComponent (typeof(Image))).color;
						tempColor.a = 0.5f;
						((Image)guiObjects[250].GetComponent (typeof(Image))).color = tempColor;
					}
					else
					{
						string myRoomName_ = "";
						if (person.myRoomScript_.myName.Length > 0)
						{
							myRoomName_ = person.myRoomScript_.myName;
						}
						else
						{
							myRoomName_ = mS_.RoomName (person.myRoomScript_.typ, true);
						}
						((Text)guiObjects[248].GetComponent (typeof(Text))).text = myRoomName_;
						Color tempColor = ((Image)guiObjects[249].GetComponent (typeof(Image))).color;
						tempColor.a = 1f;
						((Image)guiObjects[249].GetComponent (typeof(Image))).color = tempColor;
						tempColor = ((Image)guiObjects[250].GetComponent (typeof(Image))).color;
						tempColor.a = 1f;
						((Image)guiObjects[250].GetComponent (typeof(Image))).color = tempColor;
					}
					
					// The current location shows the room the person is in, otherwise the walk
					// target. With neither set, the label keeps its previous text.
					if (person.inRoomScript_)
					{
						if (person.inRoomScript_.myName.Length > 0)
						{
							((Text)guiObjects[252].GetComponent (typeof(Text))).text = person.inRoomScript_.myName;
						}
						else
						{
							((Text)guiObjects[252].GetComponent (typeof(Text))).text = mS_.RoomName (person.inRoomScript_.typ, true);
						}
						((Image)guiObjects[251].GetComponent (typeof(Image))).sprite = mS_.menuScript_.guiTextures[7];
						((Text)guiObjects[252].GetComponent (typeof(Text))).color = Color.black;
					}
					else
					{
						if (person.targetObjectScript_)
						{
							((Image)guiObjects[251].GetComponent (typeof(Image))).sprite = mS_.menuScript_.guiTextures[14];
							// A target that is one of the two character spawns shows text entry
							// 304 in colors[0] instead of a room name.
							if (mS_.mapScript_.charSpawns[0] == person.targetObject_ || mS_.mapScript_.charSpawns[1] == person.targetObject_)
							{
								((Text)guiObjects[252].GetComponent (typeof(Text))).text = mS_.tS_.text[304];
								((Text)guiObjects[252].GetComponent (typeof(Text))).color = colors[0];
							}
							else
							{
								((Text)guiObjects[252].GetComponent (typeof(Text))).color = Color.black;
								if (person.targetObjectScript_.myName.Length > 0)
								{
									((Text)guiObjects[252].GetComponent (typeof(Text))).text = person.targetObjectScript_.myName;
								}
								else
								{
									((Text)guiObjects[252].GetComponent (typeof(Text))).text = mS_.RoomName (person.targetObjectScript_.typ, true);
								}
							}
						}
					}
				}
			}
		}
	}
	
	/// <summary>
	/// Jumps the camera to the person's own room and picks it. Pick(true) forces a direct
	/// room-layer selection, and its panel only opens if Input.GetMouseButtonUp(0) is true in this
	/// frame.
	/// </summary>
	public virtual void BUTTON_Person_SelectMyRoom ()
	{
		if (selectedPerson_) if (selectedPerson_.myRoomScript_)
			{
				cameraScript_.JumpToRoom (selectedPerson_.myRoomScript_);
				mousePos.x = selectedPerson_.myRoomScript_.GetX ();
				mousePos.y = selectedPerson_.myRoomScript_.GetY ();
				Pick (true);
			}
	}
	
	/// <summary>
	/// Prefers the room the person is currently in and falls back to the walk target; with neither,
	/// nothing happens.
	/// </summary>
	public virtual void BUTTON_Person_SelectMyTarget ()
	{
		if (selectedPerson_)
		{
			if (selectedPerson_.inRoomScript_)
			{
				cameraScript_.JumpToRoom (selectedPerson_.inRoomScript_);
				mousePos.x = selectedPerson_.inRoomScript_.GetX ();
				mousePos.y = selectedPerson_.inRoomScript_.GetY ();
				Pick (true);
			}
			else
			{
				if (selectedPerson_.targetObjectScript_)
				{
					cameraScript_.JumpToRoom (selectedPerson_.targetObjectScript_);
					mousePos.x = selectedPerson_.targetObjectScript_.GetX ();
					mousePos.y = selectedPerson_.targetObjectScript_.GetY ();
					Pick (true);
				}
			}
		}
	}
	
	/// <summary>
	/// Closes all info panels, then opens the person panel; Update_Panel_Person fills the rest from
	/// selectedPerson_.
	/// </summary>
	public virtual void Select_Person (charScript cS_)
	{
		BUTTON_Close_RoomMiete ();
		BUTTON_Close_RoomEigener ();
		BUTTON_Close_RoomEigentumswohnung ();
		BUTTON_Close_Lift ();
		BUTTON_Close_Person ();
		BUTTON_Close_Treppe ();
		PlaySound (12, true);
		guiObjects[237].SetActive(true);
		selectedPerson_ = cS_;
		((InputField)guiObjects[238].GetComponent (typeof(InputField))).text = cS_.myName;
	}
	
	public virtual void Select_RoomMiete (objectScript oS_)
	{
		PlaySound (12, true);
		guiObjects[33].SetActive(true);
		// The selection field is cleared before InitRoomMieteMenu and set afterward, so code
		// reading it during initialisation sees no room.
		selected_Update_Panel_RoomMiete = null;
		InitRoomMieteMenu (oS_);
		selected_Update_Panel_RoomMiete = oS_;
		((InputField)guiObjects[68].GetComponent (typeof(InputField))).text = oS_.myName;
		
		// The bars restart at zero so that RoomInfo_UpdateFillBalken eases them up to the room's
		// values from empty.
		balken_qualitaet = 0;
		balken_laerm = 0;
		balken_schmutz = 0;
		balken_sicherheit = 0;
		((Image)guiObjects[154].GetComponent (typeof(Image))).fillAmount = balken_qualitaet;
		((Image)guiObjects[155].GetComponent (typeof(Image))).fillAmount = balken_laerm;
		((Image)guiObjects[156].GetComponent (typeof(Image))).fillAmount = balken_schmutz;
		((Image)guiObjects[157].GetComponent (typeof(Image))).fillAmount = balken_sicherheit;
	}
	
	public virtual void Select_RoomEigentumswohnung (objectScript oS_)
	{
		PlaySound (12, true);
		guiObjects[264].SetActive(true);
		// Same clear, init, set order as the rent panel.
		selected_Update_Panel_RoomEigentumswohnung = null;
		InitRoomEigentumswohnungMenu (oS_);
		selected_Update_Panel_RoomEigentumswohnung = oS_;
		((InputField)guiObjects[265].GetComponent (typeof(InputField))).text = oS_.myName;

		balken_qualitaet = 0;
		balken_laerm = 0;
		balken_schmutz = 0;
		balken_sicherheit = 0;
		((Image)guiObjects[266].GetComponent (typeof(Image))).fillAmount = balken_qualitaet;
		((Image)guiObjects[267].GetComponent (typeof(Image))).fillAmount = balken_laerm;
		((Image)guiObjects[268].GetComponent (typeof(Image))).fillAmount = balken_schmutz;
		((Image)guiObjects[269].GetComponent (typeof(Image))).fillAmount = balken_sicherheit;
	}
	
	public virtual void Select_RoomEigener (objectScript oS_)
	{
		PlaySound (12, true);
		guiObjects[72].SetActive(true);
		// Same clear, init, set order as the rent panel.
		selected_Update_Panel_RoomEigener = null;
		InitRoomEigenerMenu (oS_);
		selected_Update_Panel_RoomEigener = oS_;
		((InputField)guiObjects[73].GetComponent (typeof(InputField))).text = oS_.myName;

		balken_qualitaet = 0;
		balken_laerm = 0;
		balken_schmutz = 0;
		balken_sicherheit = 0;
		((Image)guiObjects[159].GetComponent (typeof(Image))).fillAmount = balken_qualitaet;
		((Image)guiObjects[160].GetComponent (typeof(Image))).fillAmount = balken_laerm;
		((Image)guiObjects[161].GetComponent (typeof(Image))).fillAmount = balken_schmutz;
		((Image)guiObjects[162].GetComponent (typeof(Image))).fillAmount = balken_sicherheit;
	}

	/// <summary>
	/// Eases the four rating bars of the open room panel toward the balken_ values. Panels are
	/// checked in the order rent, own room, owner flat, and nothing happens when none is open.
	/// </summary>
	public virtual void RoomInfo_UpdateFillBalken ()
	{
		int b = -1;
		if (guiObjects[33].activeSelf)
		{
			b = 154;
		}
		else if (guiObjects[72].activeSelf)
		{
			b = 159;
		}
		else if (guiObjects[264].activeSelf)
		{
			b = 266;
		}
		if (b == -1)
		{
			return;
		}
		// Bar b+i takes werte[i], so in this method the images at b..b+3 receive quality, noise,
		// safety and dirt in that order.
		float[] werte = { balken_qualitaet, balken_laerm, balken_sicherheit, balken_schmutz };
		for (int i = 0; i < 4; i++)
		{
			Image balken = (Image)guiObjects[b + i].GetComponent (typeof(Image));
			// Each call closes 10% of the remaining gap. From 0 toward 0.8, the bar reads 0.08,
			// then 0.152, then about 0.217.
			balken.fillAmount = Mathf.Lerp (balken.fillAmount, werte[i], 0.1f);
		}
	}
}
