using System;

public partial class menuScript : UnityEngine.MonoBehaviour
{
	internal sealed partial class BuildGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal menuScript _self_;
		
		public BuildGenerator(menuScript self_)
		{
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new BuildEnumerator(_self_);
		}
		
		internal sealed partial class BuildEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal string hu;
			internal bool hv;
			internal int hw;
			internal int hx;
			internal int hy;
			internal int hz;
			internal int ia;
			internal int ib;
			internal float ic;
			internal UnityEngine.Vector3 ie;
			internal menuScript ig;
			
			public BuildEnumerator(menuScript self_)
			{
				ig = self_;
			}
			
			public override bool MoveNext()
			{
				switch (_state)
				{
				case 1:
					return false;
				case 2:
					ig.CreateFlyingMoney((long)ig.addierteSumme, ig.flyingMoneyPos.x, ig.flyingMoneyPos.y, UnityEngine.Color.red);
					ig.addierteSumme = 0;
					ig.flyingMoneyPos = new UnityEngine.Vector2(0f, 0f);
					YieldDefault(1);
					return false;
				}
				if (!ig.vorschauObject_)
				{
					return false;
				}
				hu = string.Empty;
				if (!(ig.mousePos.x >= 6))
				{
					return false;
				}
				if (!(ig.mousePos.x <= ig.mapScript_.mapX - 6))
				{
					return false;
				}
				if (!(ig.mousePos.y >= 2))
				{
					return false;
				}
				if (!ig.selectedObjectScript_.IsTransport())
				{
					if (ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] != menuScript.LEER && ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] != menuScript.SAND && ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] != menuScript.FLOOR || ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] != menuScript.LEER && ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] != menuScript.SAND && ig.selectedObjectScript_.isFloor)
					{
						if (UnityEngine.Input.GetKey(UnityEngine.KeyCode.LeftControl) || UnityEngine.Input.GetKey(UnityEngine.KeyCode.RightControl))
						{
							ig.mousePos.x = ig.Build_FindNextFreePlace(ig.selectedObjectScript_);
							ic = ig.mousePos.x;
							ie = ig.vorschauObject_.transform.position;
							ie.x = ic;
							ig.vorschauObject_.transform.position = ie;
						}
					}
				}
				hv = true;
				if (!(ig.mousePos.y <= 110))
				{
					hv = false;
					hu = ig.tS_.text[31];
				}
				if (!(ig.mousePos.y >= 2))
				{
					hv = false;
					hu = ig.tS_.text[31];
				}
				if (!(ig.mousePos.x > 40))
				{
					hv = false;
					hu = ig.tS_.text[31];
				}
				if (!(ig.mousePos.x < ig.mapScript_.mapX - 19))
				{
					hv = false;
					hu = ig.tS_.text[31];
				}
				if ((bool)ig.mS_.grundstuecke[1] && !(ig.mousePos.x < 41) && !(ig.mousePos.x > 80))
				{
					hv = false;
					hu = ig.tS_.text[257];
				}
				if ((bool)ig.mS_.grundstuecke[2] && !(ig.mousePos.x < 81) && !(ig.mousePos.x > 120))
				{
					hv = false;
					hu = ig.tS_.text[257];
				}
				if ((bool)ig.mS_.grundstuecke[3] && !(ig.mousePos.x < 121) && !(ig.mousePos.x > 160))
				{
					hv = false;
					hu = ig.tS_.text[257];
				}
				if ((bool)ig.mS_.grundstuecke[4] && !(ig.mousePos.x < 161) && !(ig.mousePos.x > 200))
				{
					hv = false;
					hu = ig.tS_.text[257];
				}
				if ((bool)ig.mS_.grundstuecke[5] && !(ig.mousePos.x < 201) && !(ig.mousePos.x > 240))
				{
					hv = false;
					hu = ig.tS_.text[257];
				}
				if ((bool)ig.mS_.grundstuecke[6] && !(ig.mousePos.x < 241) && !(ig.mousePos.x > 280))
				{
					hv = false;
					hu = ig.tS_.text[257];
				}
				if (ig.mS_.money < ig.selectedObjectScript_.preis)
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[116];
					}
				}
				if (ig.mapScript_.maxObjects[ig.buildTyp] == 0)
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[342];
					}
				}
				if (!(ig.mousePos.y >= 10))
				{
					if (!ig.selectedObjectScript_.canBuildInSand)
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[37];
						}
					}
					if (!ig.IstUeberObjektEtwasGebaut())
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[23];
						}
					}
				}
				if (!(ig.mousePos.y < 10) && !ig.selectedObjectScript_.canBuildOverSand)
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[36];
					}
				}
				if (ig.selectedObjectScript_.isLobby && ig.mousePos.y != 10)
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[24];
					}
				}
				if (ig.selectedObjectScript_.isSkyLobby)
				{
					if (!ig.IsLobbyEtage((int)ig.mousePos.y) || ig.mousePos.y == 10)
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[30];
						}
					}
				}
				if (ig.selectedObjectScript_.isUBahn)
				{
					if (ig.mousePos.y != 2)
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[381];
						}
					}
					hw = 0;
					hx = (int)ig.mousePos.x;
					while (hx < ig.mapScript_.mapX)
					{
						hw++;
						if (hw > 38)
						{
							break;
						}
						if (ig.mapScript_.mapTyp[hx, (int)ig.mousePos.y] == menuScript.UBAHN)
						{
							hv = false;
							if (hu.Length <= 0)
							{
								hu = ig.tS_.text[383];
							}
							break;
						}
						hx++;
					}
					hw = 0;
					hx = (int)ig.mousePos.x;
					while (hx > 0)
					{
						hw++;
						if (hw > 30)
						{
							break;
						}
						if (ig.mapScript_.mapTyp[hx, (int)ig.mousePos.y] == menuScript.UBAHN)
						{
							hv = false;
							if (hu.Length <= 0)
							{
								hu = ig.tS_.text[383];
							}
							break;
						}
						hx--;
					}
				}
				if (ig.selectedObjectScript_.isBruecke)
				{
					if (!ig.CheckBridgeBau((int)ig.mousePos.x, (int)ig.mousePos.y))
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[338];
						}
					}
					if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x - 1), (int)ig.mousePos.y] == menuScript.LEER && ig.mapScript_.mapTyp[(int)(ig.mousePos.x + 1), (int)ig.mousePos.y] == menuScript.LEER)
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[333];
						}
					}
					if (ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] != menuScript.LEER || ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)(ig.mousePos.y + 1)] != menuScript.LEER || ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)(ig.mousePos.y - 1)] != menuScript.LEER)
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[26];
						}
					}
				}
				if (!ig.selectedObjectScript_.IsTransport() && !ig.selectedObjectScript_.isSkyLobby && !ig.selectedObjectScript_.isLobby && ig.IsLobbyEtage((int)ig.mousePos.y))
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[25];
					}
				}
				if (ig.mousePos.y == 110 && ig.selectedObjectScript_.isTreppe)
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[328];
					}
				}
				for (hy = 0; hy < ig.selectedObjectScript_.mySize; hy++)
				{
					for (hz = 0; hz < ig.selectedObjectScript_.myHeight; hz++)
					{
						if (!ig.selectedObjectScript_.IsTransport())
						{
							if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] != menuScript.LEER && ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] != menuScript.FLOOR && ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] != menuScript.SAND)
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[26];
								}
							}
						}
						else if (ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] != menuScript.LEER)
						{
							hv = false;
							if (hu.Length <= 0)
							{
								hu = ig.tS_.text[26];
							}
						}
					}
				}
				if (ig.selectedObjectScript_.IsTransport())
				{
					for (hy = 0; hy < ig.selectedObjectScript_.mySize; hy++)
					{
						for (hz = 0; hz < ig.selectedObjectScript_.myHeight; hz++)
						{
							if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] == menuScript.LEER || ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] == menuScript.SAND)
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[27];
								}
							}
							if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz)] == menuScript.BRUECKE)
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[335];
								}
							}
							if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + hz + 1)] == menuScript.BRUECKE)
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[335];
								}
							}
						}
					}
				}
				if (ig.selectedObjectScript_.IsTransport())
				{
					if (!ig.TransportIstEtageTieferFrei())
					{
						for (hy = 0; hy < ig.selectedObjectScript_.mySize; hy++)
						{
							if (ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y - 1)] != ig.buildTyp)
							{
								if (ig.selectedObjectScript_.isTreppe && ig.mapScript_.IsIDTreppe(ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y - 1)]))
								{
									continue;
								}
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[26];
								}
							}
						}
					}
					if (!ig.TransportIstEtageHoeherFrei())
					{
						for (hy = 0; hy < ig.selectedObjectScript_.mySize; hy++)
						{
							if (ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + 1)] != ig.buildTyp)
							{
								if (ig.selectedObjectScript_.isTreppe && ig.mapScript_.IsIDTreppe(ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + 1)]))
								{
									continue;
								}
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[26];
								}
							}
						}
					}
				}
				if (!ig.selectedObjectScript_.IsTransport())
				{
					if (ig.mapScript_.mapTyp[(int)ig.mousePos.x, (int)ig.mousePos.y] == ig.buildTyp)
					{
						hv = false;
						if (hu.Length <= 0)
						{
							hu = ig.tS_.text[26];
						}
					}
				}
				else if (ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)ig.mousePos.y] == ig.buildTyp)
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[26];
					}
				}
				if (!ig.selectedObjectScript_.IsTransport())
				{
					for (hy = 0; hy < ig.selectedObjectScript_.mySize; hy++)
					{
						for (hz = 0; hz < ig.selectedObjectScript_.myHeight; hz++)
						{
							if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y + 1)] == menuScript.BRUECKE)
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[336];
								}
							}
							if (ig.mapScript_.mapTyp[(int)(ig.mousePos.x + hy), (int)(ig.mousePos.y - 1)] == menuScript.BRUECKE)
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[337];
								}
							}
						}
					}
				}
				if (!ig.selectedObjectScript_.isBruecke && !ig.selectedObjectScript_.IsTransport() && !(ig.mousePos.y <= 1) && !ig.IstUnterObjektEtwasGebaut())
				{
					hv = false;
					if (hu.Length <= 0)
					{
						hu = ig.tS_.text[27];
					}
				}
				ig.SetCameraSelectColor(ig.colors[1]);
				if (ig.selectedObjectScript_.isLift && hv)
				{
					for (ia = -4; ia <= 4 + ig.selectedObjectScript_.mySize - 1; ia++)
					{
						for (ib = -2; ib <= 2; ib++)
						{
							if (ig.mapScript_.IsIDLift(ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + ia), (int)(ig.mousePos.y + ib)]))
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[28];
								}
							}
						}
					}
					if (ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)(ig.mousePos.y - 1)] != menuScript.LEER && ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)(ig.mousePos.y + 1)] == menuScript.LEER && ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)(ig.mousePos.y + 2)] == menuScript.LEER)
					{
						hv = true;
						ig.MarkiereLift((int)ig.mousePos.x, (int)(ig.mousePos.y - 1), ig.colors[3]);
						for (ia = -4; ia <= 4 + ig.selectedObjectScript_.mySize - 1; ia++)
						{
							if (ig.mapScript_.IsIDLift(ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + ia), (int)ig.mousePos.y]))
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[28];
								}
							}
						}
					}
					if (ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)(ig.mousePos.y + 1)] != menuScript.LEER && ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)(ig.mousePos.y - 1)] == menuScript.LEER && ig.mapScript_.mapTypTransport[(int)ig.mousePos.x, (int)(ig.mousePos.y - 2)] == menuScript.LEER)
					{
						hv = true;
						ig.MarkiereLift((int)ig.mousePos.x, (int)(ig.mousePos.y + 1), ig.colors[3]);
						for (ia = -4; ia <= 4 + ig.selectedObjectScript_.mySize - 1; ia++)
						{
							if (ig.mapScript_.IsIDLift(ig.mapScript_.mapTypTransport[(int)(ig.mousePos.x + ia), (int)ig.mousePos.y]))
							{
								hv = false;
								if (hu.Length <= 0)
								{
									hu = ig.tS_.text[28];
								}
							}
						}
					}
				}
				if (!hv)
				{
					ig.SetCameraSelectColor(ig.colors[0]);
				}
				ig.cameraSelect_.clearFlags = UnityEngine.CameraClearFlags.Depth;
				if (UnityEngine.Input.GetMouseButton(0) && !ig.selectedObjectScript_.onClick || UnityEngine.Input.GetMouseButtonUp(0) && ig.selectedObjectScript_.onClick)
				{
					if (hv)
					{
						if (ig.buildTyp == 1 || ig.buildTyp == 2)
						{
							ig.PlaySound(1, false);
						}
						else
						{
							ig.PlaySound(0, true);
						}
						if (ig.mapScript_.maxObjects[ig.buildTyp] > 0)
						{
							ig.mapScript_.maxObjects[ig.buildTyp] = ig.mapScript_.maxObjects[ig.buildTyp] - 1;
						}
						ig.flyingMoneyPos = new UnityEngine.Vector2(ig.mousePos.x, ig.mousePos.y);
						ig.auftragsS_.AuftragBuild(ig.buildTyp);
						ig.mapScript_.CreateObject(ig.buildTyp, (int)ig.mousePos.x, (int)ig.mousePos.y, true);
						ig.mapScript_.Update_1Sekunde(true);
					}
					else
					{
						if (ig.selectedObjectScript_.onClick)
						{
							ig.PlaySound(2, false);
						}
						ig.StartCoroutine(ig.ShowBuildErrorText(hu));
					}
				}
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
						_self_.guiObjects[350].SetActive(true);
						((UnityEngine.UI.Text)_self_.guiObjects[349].GetComponent(typeof(UnityEngine.UI.Text))).text = "+ $" + _self_.mS_.GetMoney((long)_self_.mS_.levelUpMoney);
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
		internal string _c_1;
		internal int _moneyMit_2;
		internal int _moneyOhne_3;
		internal menuScript _self_;
		
		public ShowAuftragReadyMessageGenerator(string c, int xp, int m, menuScript self_)
		{
			_c_1 = c;
			_moneyMit_2 = xp;
			_moneyOhne_3 = m;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowAuftragReadyMessageEnumerator(_c_1, _moneyMit_2, _moneyOhne_3, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowAuftragReadyMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal string _c_4;
			internal int _moneyMit_5;
			internal int _moneyOhne_6;
			internal menuScript _self_;
			
			public ShowAuftragReadyMessageEnumerator(string c, int xp, int m, menuScript self_)
			{
				_c_4 = c;
				_moneyMit_5 = xp;
				_moneyOhne_6 = m;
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
					_self_.guiObjects[193].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[194].GetComponent(typeof(UnityEngine.UI.Text))).text = _c_4;
					((UnityEngine.UI.Text)_self_.guiObjects[195].GetComponent(typeof(UnityEngine.UI.Text))).text = _self_.mS_.GetMoney(_moneyMit_5);
					((UnityEngine.UI.Text)_self_.guiObjects[354].GetComponent(typeof(UnityEngine.UI.Text))).text = _self_.mS_.GetMoney(_moneyOhne_6);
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
		internal int _i_1;
		internal menuScript _self_;
		
		public ShowMieteMessageGenerator(int i, menuScript self_)
		{
			_i_1 = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowMieteMessageEnumerator(_i_1, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowMieteMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal float _percent_2;
			internal string _t_3;
			internal int _i_4;
			internal menuScript _self_;
			
			public ShowMieteMessageEnumerator(int i, menuScript self_)
			{
				_i_4 = i;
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
					((UnityEngine.UI.Text)_self_.guiObjects[43].transform.Find("Text_MieteMessage").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(_i_4);
					_percent_2 = _i_4 * (_self_.mS_.SKILL_GetBonusMietePercent() * 0.01f);
					_t_3 = _self_.tS_.text[190];
					_t_3 = _t_3.Replace("<NUM>", UnityEngine.Mathf.RoundToInt(_self_.mS_.SKILL_GetBonusMietePercent()).ToString() + "%");
					((UnityEngine.UI.Text)_self_.guiObjects[43].transform.Find("Text_MieteBonus").GetComponent(typeof(UnityEngine.UI.Text))).text = _t_3 + " $" + _self_.mS_.GetMoney(UnityEngine.Mathf.RoundToInt(_percent_2));
					_self_.mS_.money = _self_.mS_.money + UnityEngine.Mathf.RoundToInt(_percent_2);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[43].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	[System.Serializable]
	internal sealed class ShowKundenUmsatzGenerator : Boo.Lang.GenericGenerator<object>
	{
		internal int _u_1;
		internal menuScript _self_;
		
		public ShowKundenUmsatzGenerator(int i, menuScript self_)
		{
			_u_1 = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowKundenUmsatzEnumerator(_u_1, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowKundenUmsatzEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int _u_2;
			internal menuScript _self_;
			
			public ShowKundenUmsatzEnumerator(int i, menuScript self_)
			{
				_u_2 = i;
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
					_self_.guiObjects[81].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[81].transform.Find("Text_KundenUmsatzMessage").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(_u_2);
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
		internal int _u_1;
		internal menuScript _self_;
		
		public ShowUnterhaltungskostenMessageGenerator(int i, menuScript self_)
		{
			_u_1 = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowUnterhaltungskostenMessageEnumerator(_u_1, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowUnterhaltungskostenMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int _u_2;
			internal menuScript _self_;
			
			public ShowUnterhaltungskostenMessageEnumerator(int i, menuScript self_)
			{
				_u_2 = i;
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
					_self_.guiObjects[44].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[44].transform.Find("Text_UntKostenMessage").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(_u_2);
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
		internal int _u_1;
		internal menuScript _self_;
		
		public ShowHotelMessageGenerator(int i, menuScript self_)
		{
			_u_1 = i;
			_self_ = self_;
		}
		
		public override System.Collections.Generic.IEnumerator<object> GetEnumerator()
		{
			return new ShowHotelMessageEnumerator(_u_1, _self_);
		}
		
		[System.Serializable]
		internal sealed class ShowHotelMessageEnumerator : Boo.Lang.GenericGeneratorEnumerator<object>, System.Collections.IEnumerator
		{
			internal int _u_2;
			internal menuScript _self_;
			
			public ShowHotelMessageEnumerator(int i, menuScript self_)
			{
				_u_2 = i;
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
					_self_.guiObjects[299].SetActive(true);
					((UnityEngine.UI.Text)_self_.guiObjects[299].transform.Find("Text_Num").GetComponent(typeof(UnityEngine.UI.Text))).text = "$" + _self_.mS_.GetMoney(_u_2);
					YieldDefault(1);
					return false;
				}
				}
				_self_.guiObjects[299].SetActive(false);
				return YieldDefault(2);
			}
		}
	}
	public virtual System.Collections.IEnumerator Build() { return new BuildGenerator(this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowNewDayMessage() { return new ShowNewDayMessageGenerator(this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowAuftragReadyMessage(string c, int xp, int m) { return new ShowAuftragReadyMessageGenerator(c, xp, m, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowMieteMessage(int i) { return new ShowMieteMessageGenerator(i, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowKundenUmsatz(int i) { return new ShowKundenUmsatzGenerator(i, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowUnterhaltungskostenMessage(int i) { return new ShowUnterhaltungskostenMessageGenerator(i, this).GetEnumerator(); }
	public virtual System.Collections.IEnumerator ShowHotelMessage(int i) { return new ShowHotelMessageGenerator(i, this).GetEnumerator(); }
}
