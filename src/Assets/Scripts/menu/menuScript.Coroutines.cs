/*
 * Runs menuScript's coroutines: Build checks, once per run, whether the selected object can be
 * placed at mousePos, colours the selection camera and places the object on a click, and the other
 * coroutines show message panels. Each coroutine is a Boo generator pair. The generator stores its
 * arguments and the menuScript instance, GetEnumerator copies them into a new enumerator, and that
 * enumerator's MoveNext is a state machine on _state: state 2 runs the second step after one
 * yield, and state 1 ends it. The wrapper methods at the end return these enumerators. All steps
 * read and write menuScript fields such as mousePos, flyingMoneyPos, addierteSumme, guiObjects and
 * mS_.money.
 */
using System;

public partial class menuScript : UnityEngine.MonoBehaviour
{
	internal sealed partial class BuildGenerator : Boo.Lang.GenericGenerator<object>
	{
		/// <summary>
		/// The menuScript instance that every step reads and writes; it is handed unchanged to each
		/// enumerator.
		/// </summary>
		internal menuScript _self_;
		
		public BuildGenerator(menuScript self_)
		{
			_self_ = self_;
		}
		
		/// <summary>
		/// Each call builds a new enumerator, so separate runs never share canBuild, errorText or
		/// loop counters.
		/// </summary>
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new BuildEnumerator(_self_);
		}
		
		internal sealed partial class BuildEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			/// <summary>
			/// These fields hold values that would be locals in a plain method, so they survive
			/// between MoveNext calls.
			/// </summary>
			internal string errorText;
			internal bool canBuild;
			internal int steps;
			internal int x;
			internal int dx;
			internal int dy;
			internal int liftDx;
			internal int liftDy;
			internal float freeX;
			internal UnityEngine.Vector3 vorschauPos;
			internal menuScript _self_;
			
			public BuildEnumerator(menuScript self_)
			{
				_self_ = self_;
			}
			
			/// <summary>
			/// A fresh enumerator's state matches neither case and runs the full check. It ends at
			/// once if the mouse button was not released this frame. Otherwise it yields (state 2)
			/// so the next call shows the flying money.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				// Second step, one yield after a release frame: shows addierteSumme at
				// flyingMoneyPos in red, then clears both so a later release with no build shows
				// zero at the origin.
				case 2:
					_self_.CreateFlyingMoney(_self_.addierteSumme, _self_.flyingMoneyPos.x, _self_.flyingMoneyPos.y, UnityEngine.Color.red);
					_self_.addierteSumme = 0;
					_self_.flyingMoneyPos = new UnityEngine.Vector2(0f, 0f);
					YieldDefault(1);
					return false;
				}
				// Without a vorschauObject_ nothing is checked, coloured or built.
				if (!_self_.vorschauObject_)
				{
					return false;
				}
				// An empty errorText means no message has been chosen yet. Most later checks only
				// fill it while it is still empty.
				errorText = string.Empty;
				// These early exits leave the camera colour untouched. They also keep x-4 and y-2
				// non-negative for the neighbour reads further down.
				if (!(_self_.mousePos.x >= 6))
				{
					return false;
				}
				if (!(_self_.mousePos.x <= _self_.mapScript_.mapX - 6))
				{
					return false;
				}
				if (!(_self_.mousePos.y >= 2))
				{
					return false;
				}
				// With Ctrl held over an occupied cell, a non-transport object snaps to the x
				// given by Build_FindNextFreePlace. A floor object also snaps from a FLOOR cell.
				// The preview is moved to match, and every later check uses the new x.
				if (!_self_.selectedObjectScript_.IsTransport())
				{
					if (_self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] != menuScript.LEER && _self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] != menuScript.SAND && _self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] != menuScript.FLOOR || _self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] != menuScript.LEER && _self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] != menuScript.SAND && _self_.selectedObjectScript_.isFloor)
					{
						if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftControl) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightControl))
						{
							_self_.mousePos.x = _self_.Build_FindNextFreePlace(_self_.selectedObjectScript_);
							freeX = _self_.mousePos.x;
							vorschauPos = _self_.vorschauObject_.transform.position;
							vorschauPos.x = freeX;
							_self_.vorschauObject_.transform.position = vorschauPos;
						}
					}
				}
				// canBuild starts true and each check below can only clear it; only the lift
				// branch sets it back to true.
				canBuild = true;
				// These bounds checks overwrite errorText without testing it, so the last failing
				// one sets the message. Example: y=120 and x=30 both fail and both leave text[31].
				if (!(_self_.mousePos.y <= 110))
				{
					canBuild = false;
					errorText = _self_.tS_.text[31];
				}
				if (!(_self_.mousePos.y >= 2))
				{
					canBuild = false;
					errorText = _self_.tS_.text[31];
				}
				if (!(_self_.mousePos.x > 40))
				{
					canBuild = false;
					errorText = _self_.tS_.text[31];
				}
				if (!(_self_.mousePos.x < _self_.mapScript_.mapX - 19))
				{
					canBuild = false;
					errorText = _self_.tS_.text[31];
				}
				// Each true grundstuecke[i] blocks its band of x: 1 is 41..80, 2 is 81..120, up to
				// 6 at 241..280. Example: x=95 with grundstuecke[2] set gives text[257], replacing
				// any text[31]. Only mousePos.x is tested, not the object's width.
				if (_self_.mS_.grundstuecke[1] && !(_self_.mousePos.x < 41) && !(_self_.mousePos.x > 80))
				{
					canBuild = false;
					errorText = _self_.tS_.text[257];
				}
				if (_self_.mS_.grundstuecke[2] && !(_self_.mousePos.x < 81) && !(_self_.mousePos.x > 120))
				{
					canBuild = false;
					errorText = _self_.tS_.text[257];
				}
				if (_self_.mS_.grundstuecke[3] && !(_self_.mousePos.x < 121) && !(_self_.mousePos.x > 160))
				{
					canBuild = false;
					errorText = _self_.tS_.text[257];
				}
				if (_self_.mS_.grundstuecke[4] && !(_self_.mousePos.x < 161) && !(_self_.mousePos.x > 200))
				{
					canBuild = false;
					errorText = _self_.tS_.text[257];
				}
				if (_self_.mS_.grundstuecke[5] && !(_self_.mousePos.x < 201) && !(_self_.mousePos.x > 240))
				{
					canBuild = false;
					errorText = _self_.tS_.text[257];
				}
				if (_self_.mS_.grundstuecke[6] && !(_self_.mousePos.x < 241) && !(_self_.mousePos.x > 280))
				{
					canBuild = false;
					errorText = _self_.tS_.text[257];
				}
				// From here on a failing check keeps the earliest message and only sets one if
				// none exists yet.
				if (_self_.mS_.money < _self_.selectedObjectScript_.preis)
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[116];
					}
				}
				// A count of 0 blocks the build. Negative counts are never checked here and never
				// decremented below, so they never block.
				if (_self_.mapScript_.maxObjects[_self_.buildTyp] == 0)
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[342];
					}
				}
				// Rows below 10 need canBuildInSand and something built above, per
				// IstUeberObjektEtwasGebaut.
				if (!(_self_.mousePos.y >= 10))
				{
					if (!_self_.selectedObjectScript_.canBuildInSand)
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[37];
						}
					}
					if (!_self_.IstUeberObjektEtwasGebaut())
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[23];
						}
					}
				}
				// Rows 10 and up need canBuildOverSand.
				if (!(_self_.mousePos.y < 10) && !_self_.selectedObjectScript_.canBuildOverSand)
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[36];
					}
				}
				// A lobby may only stand on row 10.
				if (_self_.selectedObjectScript_.isLobby && _self_.mousePos.y != 10)
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[24];
					}
				}
				// A sky lobby needs a row for which IsLobbyEtage is true, other than row 10.
				if (_self_.selectedObjectScript_.isSkyLobby)
				{
					if (!_self_.IsLobbyEtage((int)_self_.mousePos.y) || _self_.mousePos.y == 10)
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[30];
						}
					}
				}
				// A UBahn must be on row 2, and no UBAHN cell may lie within the scanned distance
				// on that row.
				if (_self_.selectedObjectScript_.isUBahn)
				{
					if (_self_.mousePos.y != 2)
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[381];
						}
					}
					// The right scan tests up to 38 cells, starting at the anchor itself: from
					// x=100 it checks 100..137, or fewer if mapX comes first.
					steps = 0;
					x = (int)_self_.mousePos.x;
					while (x < _self_.mapScript_.mapX)
					{
						steps++;
						if (steps > 38)
						{
							break;
						}
						if (_self_.mapScript_.mapTyp[x, (int)_self_.mousePos.y] == menuScript.UBAHN)
						{
							canBuild = false;
							if (errorText.Length <= 0)
							{
								errorText = _self_.tS_.text[383];
							}
							break;
						}
						x++;
					}
					// The left scan tests up to 30 cells: from x=100 it checks 100 down to 71, and
					// it never reads x=0.
					steps = 0;
					x = (int)_self_.mousePos.x;
					while (x > 0)
					{
						steps++;
						if (steps > 30)
						{
							break;
						}
						if (_self_.mapScript_.mapTyp[x, (int)_self_.mousePos.y] == menuScript.UBAHN)
						{
							canBuild = false;
							if (errorText.Length <= 0)
							{
								errorText = _self_.tS_.text[383];
							}
							break;
						}
						x--;
					}
				}
				// A bridge needs CheckBridgeBau to pass and at least one non-LEER horizontal
				// neighbour. Its own cell and the cells directly above and below must be LEER.
				if (_self_.selectedObjectScript_.isBruecke)
				{
					if (!_self_.CheckBridgeBau((int)_self_.mousePos.x, (int)_self_.mousePos.y))
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[338];
						}
					}
					if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x - 1), (int)_self_.mousePos.y] == menuScript.LEER && _self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + 1), (int)_self_.mousePos.y] == menuScript.LEER)
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[333];
						}
					}
					if (_self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] != menuScript.LEER || _self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)(_self_.mousePos.y + 1)] != menuScript.LEER || _self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)(_self_.mousePos.y - 1)] != menuScript.LEER)
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[26];
						}
					}
				}
				// Ordinary objects may not go on rows where IsLobbyEtage is true; transports,
				// lobbies and sky lobbies may.
				if (!_self_.selectedObjectScript_.IsTransport() && !_self_.selectedObjectScript_.isSkyLobby && !_self_.selectedObjectScript_.isLobby && _self_.IsLobbyEtage((int)_self_.mousePos.y))
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[25];
					}
				}
				// Stairs may not start on row 110.
				if (_self_.mousePos.y == 110 && _self_.selectedObjectScript_.isTreppe)
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[328];
					}
				}
				// The footprint spans mySize columns rightwards and myHeight rows upwards from
				// mousePos. Example: size 3, height 2 at (50,12) checks x 50..52 and y 12..13.
				// Non-transports read mapTyp, and transports read the separate mapTypTransport
				// layer.
				for (dx = 0; dx < _self_.selectedObjectScript_.mySize; dx++)
				{
					for (dy = 0; dy < _self_.selectedObjectScript_.myHeight; dy++)
					{
						if (!_self_.selectedObjectScript_.IsTransport())
						{
							if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] != menuScript.LEER && _self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] != menuScript.FLOOR && _self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] != menuScript.SAND)
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[26];
								}
							}
						}
						else if (_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] != menuScript.LEER)
						{
							canBuild = false;
							if (errorText.Length <= 0)
							{
								errorText = _self_.tS_.text[26];
							}
						}
					}
				}
				// A transport also needs something built under every footprint cell (not LEER or
				// SAND), and no BRUECKE on a cell or directly above it.
				if (_self_.selectedObjectScript_.IsTransport())
				{
					for (dx = 0; dx < _self_.selectedObjectScript_.mySize; dx++)
					{
						for (dy = 0; dy < _self_.selectedObjectScript_.myHeight; dy++)
						{
							if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] == menuScript.LEER || _self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] == menuScript.SAND)
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[27];
								}
							}
							if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy)] == menuScript.BRUECKE)
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[335];
								}
							}
							if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + dy + 1)] == menuScript.BRUECKE)
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[335];
								}
							}
						}
					}
				}
				// If the row below or above is not free for a transport, each cell of that row
				// across the width must already hold the same buildTyp, so a transport only
				// continues one of its own kind.
				if (_self_.selectedObjectScript_.IsTransport())
				{
					if (!_self_.TransportIstEtageTieferFrei())
					{
						for (dx = 0; dx < _self_.selectedObjectScript_.mySize; dx++)
						{
							if (_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y - 1)] != _self_.buildTyp)
							{
								// For stairs, any id that IsIDTreppe accepts counts as a match, so
								// different stair types may connect.
								if (_self_.selectedObjectScript_.isTreppe && _self_.mapScript_.IsIDTreppe(_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y - 1)]))
								{
									continue;
								}
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[26];
								}
							}
						}
					}
					if (!_self_.TransportIstEtageHoeherFrei())
					{
						for (dx = 0; dx < _self_.selectedObjectScript_.mySize; dx++)
						{
							if (_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + 1)] != _self_.buildTyp)
							{
								if (_self_.selectedObjectScript_.isTreppe && _self_.mapScript_.IsIDTreppe(_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + 1)]))
								{
									continue;
								}
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[26];
								}
							}
						}
					}
				}
				// The anchor cell must not already hold the same buildTyp on the layer the object
				// uses.
				if (!_self_.selectedObjectScript_.IsTransport())
				{
					if (_self_.mapScript_.mapTyp[(int)_self_.mousePos.x, (int)_self_.mousePos.y] == _self_.buildTyp)
					{
						canBuild = false;
						if (errorText.Length <= 0)
						{
							errorText = _self_.tS_.text[26];
						}
					}
				}
				else if (_self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)_self_.mousePos.y] == _self_.buildTyp)
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[26];
					}
				}
				// For non-transports, a BRUECKE on the row above the anchor gives text[336], and
				// one on the row below gives text[337], checked across the width.
				if (!_self_.selectedObjectScript_.IsTransport())
				{
					for (dx = 0; dx < _self_.selectedObjectScript_.mySize; dx++)
					{
						for (dy = 0; dy < _self_.selectedObjectScript_.myHeight; dy++)
						{
							if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y + 1)] == menuScript.BRUECKE)
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[336];
								}
							}
							if (_self_.mapScript_.mapTyp[(int)(_self_.mousePos.x + dx), (int)(_self_.mousePos.y - 1)] == menuScript.BRUECKE)
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[337];
								}
							}
						}
					}
				}
				// Objects above row 1 need something built below them, per
				// IstUnterObjektEtwasGebaut; bridges and transports are exempt.
				if (!_self_.selectedObjectScript_.isBruecke && !_self_.selectedObjectScript_.IsTransport() && !(_self_.mousePos.y <= 1) && !_self_.IstUnterObjektEtwasGebaut())
				{
					canBuild = false;
					if (errorText.Length <= 0)
					{
						errorText = _self_.tS_.text[27];
					}
				}
				// colors[1] is the default selection colour; it switches to colors[0] further down
				// when canBuild ends false.
				_self_.SetCameraSelectColor(_self_.colors[1]);
				// Lift checks run only while everything else still passes.
				if (_self_.selectedObjectScript_.isLift && canBuild)
				{
					// Any lift id in the window blocks the build. With mySize 1 the window is
					// x-4..x+4 by y-2..y+2.
					for (liftDx = -4; liftDx <= 4 + _self_.selectedObjectScript_.mySize - 1; liftDx++)
					{
						for (liftDy = -2; liftDy <= 2; liftDy++)
						{
							if (_self_.mapScript_.IsIDLift(_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + liftDx), (int)(_self_.mousePos.y + liftDy)]))
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[28];
								}
							}
						}
					}
					// If a lift is directly below and the two cells above are empty, the new part
					// extends that lift. canBuild is reset to true, which only undoes the window
					// result because canBuild was true on entry. The lift below is marked with
					// colors[3], and only the anchor row is then checked for other lifts. A
					// leftover text[28] is unused while canBuild stays true.
					if (_self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)(_self_.mousePos.y - 1)] != menuScript.LEER && _self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)(_self_.mousePos.y + 1)] == menuScript.LEER && _self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)(_self_.mousePos.y + 2)] == menuScript.LEER)
					{
						canBuild = true;
						_self_.MarkiereLift((int)_self_.mousePos.x, (int)(_self_.mousePos.y - 1), _self_.colors[3]);
						for (liftDx = -4; liftDx <= 4 + _self_.selectedObjectScript_.mySize - 1; liftDx++)
						{
							if (_self_.mapScript_.IsIDLift(_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + liftDx), (int)_self_.mousePos.y]))
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[28];
								}
							}
						}
					}
					// This mirrors the case above for a lift directly above with two empty cells
					// below; only one of the two cases can match.
					if (_self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)(_self_.mousePos.y + 1)] != menuScript.LEER && _self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)(_self_.mousePos.y - 1)] == menuScript.LEER && _self_.mapScript_.mapTypTransport[(int)_self_.mousePos.x, (int)(_self_.mousePos.y - 2)] == menuScript.LEER)
					{
						canBuild = true;
						_self_.MarkiereLift((int)_self_.mousePos.x, (int)(_self_.mousePos.y + 1), _self_.colors[3]);
						for (liftDx = -4; liftDx <= 4 + _self_.selectedObjectScript_.mySize - 1; liftDx++)
						{
							if (_self_.mapScript_.IsIDLift(_self_.mapScript_.mapTypTransport[(int)(_self_.mousePos.x + liftDx), (int)_self_.mousePos.y]))
							{
								canBuild = false;
								if (errorText.Length <= 0)
								{
									errorText = _self_.tS_.text[28];
								}
							}
						}
					}
				}
				if (!canBuild)
				{
					_self_.SetCameraSelectColor(_self_.colors[0]);
				}
				// Depth clearing lets the selection camera draw over the main view without wiping
				// it.
				_self_.cameraSelect_.clearFlags = UnityEngine.CameraClearFlags.Depth;
				// Objects without onClick build on every frame the left button is held, which
				// allows dragging. onClick objects act only on the release frame.
				if (UnityEngine.Input.GetMouseButton(0) && !_self_.selectedObjectScript_.onClick || UnityEngine.Input.GetMouseButtonUp(0) && _self_.selectedObjectScript_.onClick)
				{
					if (canBuild)
					{
						// Sound 1 is used for buildTyp 1 or 2, and sound 0 with the second flag
						// set for every other type.
						if (_self_.buildTyp == 1 || _self_.buildTyp == 2)
						{
							_self_.PlaySound(1, false);
						}
						else
						{
							_self_.PlaySound(0, true);
						}
						// Only positive limits count down; a limit reaching 0 blocks later builds
						// through the check above.
						if (_self_.mapScript_.maxObjects[_self_.buildTyp] > 0)
						{
							_self_.mapScript_.maxObjects[_self_.buildTyp] = _self_.mapScript_.maxObjects[_self_.buildTyp] - 1;
						}
						// The position is kept for the flying-money display in state 2, which runs
						// only after a release frame.
						_self_.flyingMoneyPos = new UnityEngine.Vector2(_self_.mousePos.x, _self_.mousePos.y);
						// The order is AuftragBuild, then CreateObject at the truncated mouse
						// cell, then an immediate Update_1Sekunde.
						_self_.auftragsS_.AuftragBuild(_self_.buildTyp);
						_self_.mapScript_.CreateObject(_self_.buildTyp, (int)_self_.mousePos.x, (int)_self_.mousePos.y, true);
						_self_.mapScript_.Update_1Sekunde(true);
					}
					else
					{
						// A failed attempt plays sound 2 only for onClick objects. Each attempt
						// starts a separate error-text coroutine, so holding the button starts one
						// per frame.
						if (_self_.selectedObjectScript_.onClick)
						{
							_self_.PlaySound(2, false);
						}
						_self_.StartCoroutine(_self_.ShowBuildErrorText(errorText));
					}
				}
				// Most frames end here; only a release frame continues to state 2.
				if (!UnityEngine.Input.GetMouseButtonUp(0))
				{
					YieldDefault(1);
					return false;
				}
				return YieldDefault(2);
			}
		}
	}
	
	[System.Serializable]
	internal sealed class XpMessageGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal menuScript _self_;
		
		public XpMessageGenerator(menuScript self_)
		{
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new XpMessageGenerator.XpMessageEnumerator(_self_);
		}
		
		[System.Serializable]
		internal sealed class XpMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal menuScript _self_;
			
			public XpMessageEnumerator(menuScript self_)
			{
				_self_ = self_;
			}

			/// <summary>
			/// First step hides panel 93 and yields. The second step shows it again and picks
			/// panels 95/350 for a new level or 94 otherwise, so a panel already showing is
			/// switched off and back on.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[93].SetActive(true);
					if (_self_.mS_.xp_newLevel)
					{
						_self_.guiObjects[95].SetActive(true);
						_self_.guiObjects[94].SetActive(false);
						// On a new level, panel 349's text shows levelUpMoney formatted by
						// GetMoney behind "+ $".
						_self_.guiObjects[350].SetActive(true);
						((UnityEngine.UI.Text)_self_.guiObjects[349].GetComponent(typeof(UnityEngine.UI.Text))).text = "+ $" + _self_.mS_.GetMoney(_self_.mS_.levelUpMoney);
					}
					else
					{
						_self_.guiObjects[95].SetActive(false);
						_self_.guiObjects[94].SetActive(true);
						_self_.guiObjects[350].SetActive(false);
					}
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[93].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	[System.Serializable]
	internal sealed class ShowNewDayMessageGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal menuScript _self_;
		
		public ShowNewDayMessageGenerator(menuScript self_)
		{
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowNewDayMessageEnumerator(_self_);
		}
		
		[System.Serializable]
		internal sealed class ShowNewDayMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal menuScript _self_;
			
			public ShowNewDayMessageEnumerator(menuScript self_)
			{
				_self_ = self_;
			}
			
			/// <summary>
			/// Hides panel 285 on the first step. After one yield it shows the panel again with
			/// GetWochentag(false) as its text.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[285].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[286].GetComponent(typeof(UnityEngine.UI.Text))).text = _self_.mS_.GetWochentag(false);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[285].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	
	[System.Serializable]
	internal sealed class ShowAuftragReadyMessageGenerator : Boo.Lang.GenericGenerator<object>
	{
		/// <summary>
		/// The constructor arguments c, xp and m are kept here and copied into each new enumerator.
		/// </summary>
		internal string text;
		internal int xp;
		internal int money;
		internal menuScript _self_;
		
		public ShowAuftragReadyMessageGenerator(string c, int xp, int m, menuScript self_)
		{
			text = c;
			this.xp = xp;
			money = m;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowAuftragReadyMessageEnumerator(text, xp, money, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowAuftragReadyMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal string text;
			internal int xp;
			internal int money;
			internal menuScript _self_;
			
			public ShowAuftragReadyMessageEnumerator(string c, int xp, int m, menuScript self_)
			{
				text = c;
				this.xp = xp;
				money = m;
				_self_ = self_;
			}
			
			/// <summary>
			/// The first step hides panel 193. The second shows it, puts text into 194, and formats
			/// both xp (195) and money (354) through GetMoney.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[193].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[194].GetComponent(typeof(UnityEngine.UI.Text))).text = text;
					((UnityEngine.UI.Text)_self_.guiObjects[195].GetComponent(typeof(UnityEngine.UI.Text))).text = _self_.mS_.GetMoney(xp);
					((UnityEngine.UI.Text)_self_.guiObjects[354].GetComponent(typeof(UnityEngine.UI.Text))).text = _self_.mS_.GetMoney(money);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[193].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	
	[System.Serializable]
	internal sealed class ShowMieteMessageGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int miete;
		internal menuScript _self_;
		
		public ShowMieteMessageGenerator(int i, menuScript self_)
		{
			miete = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowMieteMessageEnumerator(miete, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowMieteMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			/// <summary>
			/// bonus and bonusText are computed in the second step only.
			/// </summary>
			internal float bonus;
			internal string bonusText;
			internal int miete;
			internal menuScript _self_;
			
			public ShowMieteMessageEnumerator(int i, menuScript self_)
			{
				miete = i;
				_self_ = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[43].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[43].transform.Find("Text_MieteMessage").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(miete);
					// The bonus is the skill percentage of miete, and its rounded value is added
					// to mS_.money when the panel is shown. Example: miete 1000 at 15 percent
					// gives bonus 150.0, text "15%" and money +150. Each run of this coroutine
					// that reaches its second step adds the bonus again.
					bonus = miete * (_self_.mS_.SKILL_GetBonusMietePercent() * 0.01f);
					bonusText = _self_.tS_.text[190];
					bonusText = bonusText.Replace("<NUM>", UnityEngine.Mathf.RoundToInt(_self_.mS_.SKILL_GetBonusMietePercent()).ToString() + "%");
					((UnityEngine.UI.Text)_self_.guiObjects[43].transform.Find("Text_MieteBonus").GetComponent(typeof(UnityEngine.UI.Text))).text = bonusText + " $" + _self_.mS_.GetMoney(UnityEngine.Mathf.RoundToInt(bonus));
					_self_.mS_.money = _self_.mS_.money + UnityEngine.Mathf.RoundToInt(bonus);
					YieldDefault(1);
					return false;
				}
				}
				// The first step hides panel 43 so the second step shows it afresh.
				_self_.guiObjects[43].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	[System.Serializable]
	internal sealed class ShowKundenUmsatzGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int umsatz;
		internal menuScript _self_;
		
		public ShowKundenUmsatzGenerator(int i, menuScript self_)
		{
			umsatz = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowKundenUmsatzEnumerator(umsatz, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowKundenUmsatzEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int umsatz;
			internal menuScript _self_;
			
			public ShowKundenUmsatzEnumerator(int i, menuScript self_)
			{
				umsatz = i;
				_self_ = self_;
			}
			
			/// <summary>
			/// The first step hides panel 81. After one yield it shows the panel again with umsatz
			/// formatted by GetMoney behind "$".
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[81].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[81].transform.Find("Text_KundenUmsatzMessage").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(umsatz);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[81].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	
	[System.Serializable]
	internal sealed class ShowUnterhaltungskostenMessageGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int kosten;
		internal menuScript _self_;
		
		public ShowUnterhaltungskostenMessageGenerator(int i, menuScript self_)
		{
			kosten = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowUnterhaltungskostenMessageEnumerator(kosten, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowUnterhaltungskostenMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int kosten;
			internal menuScript _self_;
			
			public ShowUnterhaltungskostenMessageEnumerator(int i, menuScript self_)
			{
				kosten = i;
				_self_ = self_;
			}
			
			/// <summary>
			/// The first step hides panel 44. After one yield it shows the panel again with kosten
			/// formatted behind "$".
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[44].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[44].transform.Find("Text_UntKostenMessage").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(kosten);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[44].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	
	[System.Serializable]
	internal sealed class ShowHotelMessageGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int umsatz;
		internal menuScript _self_;
		
		public ShowHotelMessageGenerator(int i, menuScript self_)
		{
			umsatz = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowHotelMessageEnumerator(umsatz, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowHotelMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int umsatz;
			internal menuScript _self_;
			
			public ShowHotelMessageEnumerator(int i, menuScript self_)
			{
				umsatz = i;
				_self_ = self_;
			}
			
			/// <summary>
			/// The first step hides panel 299. After one yield it shows the panel again with umsatz
			/// in its Text_Num child.
			/// </summary>
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
				{
					_self_.guiObjects[299].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[299].transform.Find("Text_Num").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(umsatz);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[299].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	/// <summary>
	/// Each wrapper builds a generator and returns a new enumerator from it, ready to be passed to
	/// StartCoroutine.
	/// </summary>
	public virtual System.Collections.IEnumerator Build() { return new BuildGenerator(this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowNewDayMessage() { return new ShowNewDayMessageGenerator(this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowAuftragReadyMessage(string c, int xp, int m) { return new ShowAuftragReadyMessageGenerator(c, xp, m, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowMieteMessage(int i) { return new ShowMieteMessageGenerator(i, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowKundenUmsatz(int i) { return new ShowKundenUmsatzGenerator(i, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowUnterhaltungskostenMessage(int i) { return new ShowUnterhaltungskostenMessageGenerator(i, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowHotelMessage(int i) { return new ShowHotelMessageGenerator(i, this).GetEnumerator(); }
}
