public partial class menuScript : UnityEngine.MonoBehaviour
{
    public virtual void Update_StarsTooltip()
    {
        tooltipScript toolTipS_ = (tooltipScript)(UnityEngine.Object)guiObjects[56].GetComponent(typeof(tooltipScript));
        // The method appends to toolTipS_.c, so clearing it first keeps repeated calls from
        // stacking old text onto the tooltip on guiObjects[56].
        toolTipS_.c = string.Empty;
        toolTipS_.c = toolTipS_.c + tS_.text[145];
        // starI picks which slot of starUnlockAmountPrestige and starUnlockAmount fills <N1> and
        // <N2> in the tS_.text[145] template. For example, with stars = 2, <N1> gets
        // starUnlockAmountPrestige[2] and <N2> gets starUnlockAmount[2].
        int starI = mS_.stars;
        if (starI == 0)
        {
            toolTipS_.c = toolTipS_.c.Replace("<N1>", mS_.starUnlockAmountPrestige[0].ToString());
            toolTipS_.c = toolTipS_.c.Replace("<N2>", mS_.starUnlockAmount[0].ToString());
        }
        else if (starI == 1)
        {
            toolTipS_.c = toolTipS_.c.Replace("<N1>", mS_.starUnlockAmountPrestige[1].ToString());
            toolTipS_.c = toolTipS_.c.Replace("<N2>", mS_.starUnlockAmount[1].ToString());
        }
        else if (starI == 2)
        {
            toolTipS_.c = toolTipS_.c.Replace("<N1>", mS_.starUnlockAmountPrestige[2].ToString());
            toolTipS_.c = toolTipS_.c.Replace("<N2>", mS_.starUnlockAmount[2].ToString());
        }
        else if (starI == 3)
        {
            toolTipS_.c = toolTipS_.c.Replace("<N1>", mS_.starUnlockAmountPrestige[3].ToString());
            toolTipS_.c = toolTipS_.c.Replace("<N2>", mS_.starUnlockAmount[3].ToString());
        }
        else if (starI == 4)
        {
            toolTipS_.c = toolTipS_.c.Replace("<N1>", mS_.starUnlockAmountPrestige[4].ToString());
            toolTipS_.c = toolTipS_.c.Replace("<N2>", mS_.starUnlockAmount[4].ToString());
        }
        else if (starI == 5)
        {
            // At five stars the filled template is discarded, so the tooltip holds only the six
            // tier lines built below.
            toolTipS_.c = string.Empty;
        }

        // Each of the six tier lines reuses the template tS_.text[150], putting a symbol string
        // into <N1> and a number into <N2>. For example, the second line gets "★" and "30". Every
        // line except the last ends in "\n", so the tooltip has no trailing empty line.
        string text = tS_.text[150];
        text = text.Replace("<N1>", "•");
        text = text.Replace("<N2>", "15");
        toolTipS_.c = toolTipS_.c + text + "\n";
        text = tS_.text[150];
        text = text.Replace("<N1>", "★");
        text = text.Replace("<N2>", "30");
        toolTipS_.c = toolTipS_.c + text + "\n";
        text = tS_.text[150];
        text = text.Replace("<N1>", "★★");
        text = text.Replace("<N2>", "45");
        toolTipS_.c = toolTipS_.c + text + "\n";
        text = tS_.text[150];
        text = text.Replace("<N1>", "★★★");
        text = text.Replace("<N2>", "60");
        toolTipS_.c = toolTipS_.c + text + "\n";
        text = tS_.text[150];
        text = text.Replace("<N1>", "★★★★");
        text = text.Replace("<N2>", "75");
        toolTipS_.c = toolTipS_.c + text + "\n";
        text = tS_.text[150];
        text = text.Replace("<N1>", "★★★★★");
        text = text.Replace("<N2>", "100");
        toolTipS_.c = toolTipS_.c + text;
        // This conversion runs last, so <br> markers in any of the fetched texts become line
        // breaks, including those in the text[145] part.
        toolTipS_.c = toolTipS_.c.Replace("<br>", "\n");
    }

    /// <summary>
    /// This is called often but only scans once the summed deltaTime reaches 0.3 s. It then resets
    /// the timer to 0, which drops any overshoot. Three independent passes over
    /// mapScript_.arrayObjectScripts each drive one icon: guiObjects[291], [71] and [147]. The
    /// first matching object tints its icon colors[7], plays "iconKeinMieter" and ends that pass.
    /// </summary>
    public virtual void Update_Achtung_Buttons()
    {
        timerUpdate_Achtung_Buttons = timerUpdate_Achtung_Buttons + UnityEngine.Time.deltaTime;
        if (timerUpdate_Achtung_Buttons >= 0.3f)
        {
            timerUpdate_Achtung_Buttons = 0f;
            int i = 0;
            bool found = false;
            for (i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
            {
                // The first pass matches any non-transport object whose constructTimer is zero or
                // more. This is the same test BUTTON_KeinMieter uses for m == 2.
                if (!mapScript_.arrayObjectScripts[i].IsTransport() && mapScript_.arrayObjectScripts[i].constructTimer >= 0)
                {
                    ((UnityEngine.UI.Image)guiObjects[291].GetComponent(typeof(UnityEngine.UI.Image))).color = colors[7];
                    ((UnityEngine.Animation)guiObjects[291].GetComponent(typeof(UnityEngine.Animation))).Play("iconKeinMieter");
                    found = true;
                    break;
                }
            }

            // The icon is reset only when nothing matched and its animation is still playing. The
            // colour goes back to black and the animation stops. The scale reset undoes whatever
            // size the stopped animation left on the icon.
            if (!found && ((UnityEngine.Animation)guiObjects[291].GetComponent(typeof(UnityEngine.Animation))).isPlaying)
            {
                ((UnityEngine.UI.Image)guiObjects[291].GetComponent(typeof(UnityEngine.UI.Image))).color = UnityEngine.Color.black;
                ((UnityEngine.Animation)guiObjects[291].GetComponent(typeof(UnityEngine.Animation))).Stop();
                ((UnityEngine.RectTransform)guiObjects[291].GetComponent(typeof(UnityEngine.RectTransform))).localScale = new UnityEngine.Vector3(1, 1, 1);
            }

            found = false;
            for (i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
            {
                // The second pass matches the m == 0 test in BUTTON_KeinMieter. The object needs
                // miete above zero, must not be under renovation, must have finished construction
                // (negative constructTimer) and must have no myMieter.
                if (mapScript_.arrayObjectScripts[i].miete > 0 && !mapScript_.arrayObjectScripts[i].isOnRenovierung && mapScript_.arrayObjectScripts[i].constructTimer < 0 && !(UnityEngine.Object)mapScript_.arrayObjectScripts[i].myMieter)
                {
                    ((UnityEngine.UI.Image)guiObjects[71].GetComponent(typeof(UnityEngine.UI.Image))).color = colors[7];
                    ((UnityEngine.Animation)guiObjects[71].GetComponent(typeof(UnityEngine.Animation))).Play("iconKeinMieter");
                    found = true;
                    break;
                }
            }

            if (!found && ((UnityEngine.Animation)guiObjects[71].GetComponent(typeof(UnityEngine.Animation))).isPlaying)
            {
                ((UnityEngine.UI.Image)guiObjects[71].GetComponent(typeof(UnityEngine.UI.Image))).color = UnityEngine.Color.black;
                ((UnityEngine.Animation)guiObjects[71].GetComponent(typeof(UnityEngine.Animation))).Stop();
                ((UnityEngine.RectTransform)guiObjects[71].GetComponent(typeof(UnityEngine.RectTransform))).localScale = new UnityEngine.Vector3(1, 1, 1);
            }

            found = false;
            for (i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
            {
                // The third pass matches the m == 1 test in BUTTON_KeinMieter. Any one of
                // renovation, burned-down, or missing power, water or multimedia flags an object.
                if (mapScript_.arrayObjectScripts[i].isOnRenovierung || mapScript_.arrayObjectScripts[i].isAbgebrannt || mapScript_.arrayObjectScripts[i].keinStrom || mapScript_.arrayObjectScripts[i].keinWasser || mapScript_.arrayObjectScripts[i].keinMultimedia)
                {
                    ((UnityEngine.UI.Image)guiObjects[147].GetComponent(typeof(UnityEngine.UI.Image))).color = colors[7];
                    ((UnityEngine.Animation)guiObjects[147].GetComponent(typeof(UnityEngine.Animation))).Play("iconKeinMieter");
                    found = true;
                    // The loop breaks on the first match, so at most one object per 0.3 s tick is
                    // checked for automatic renovation. That is the first match in array order.
                    if (mapScript_.arrayObjectScripts[i].isOnRenovierung && settings_.autoRenovierung)
                    {
                        mapScript_.arrayObjectScripts[i].Renoviere(true, false);
                    }

                    break;
                }
            }

            if (!found && ((UnityEngine.Animation)guiObjects[147].GetComponent(typeof(UnityEngine.Animation))).isPlaying)
            {
                ((UnityEngine.UI.Image)guiObjects[147].GetComponent(typeof(UnityEngine.UI.Image))).color = UnityEngine.Color.black;
                ((UnityEngine.Animation)guiObjects[147].GetComponent(typeof(UnityEngine.Animation))).Stop();
                ((UnityEngine.RectTransform)guiObjects[147].GetComponent(typeof(UnityEngine.RectTransform))).localScale = new UnityEngine.Vector3(1, 1, 1);
            }
        }
    }

    /// <summary>
    /// m picks one of the three filters used by Update_Achtung_Buttons to collect object IDs. Each
    /// click moves button_KeinMieter_ID to the next larger collected ID and wraps to the smallest.
    /// </summary>
    public virtual void BUTTON_KeinMieter(int m)
    {
        PlaySound(11, true);
        UnityScript.Lang.Array kID = new UnityScript.Lang.Array();
        int i = 0;
        for (i = 0; i < mapScript_.arrayObjectScripts.Length; i++)
        {
            if (m == 0 && mapScript_.arrayObjectScripts[i].miete > 0 && !mapScript_.arrayObjectScripts[i].isOnRenovierung && mapScript_.arrayObjectScripts[i].constructTimer < 0 && !(UnityEngine.Object)mapScript_.arrayObjectScripts[i].myMieter)
            {
                kID.Add(mapScript_.arrayObjectScripts[i].ID);
            }

            if (m == 1)
            {
                if (mapScript_.arrayObjectScripts[i].isOnRenovierung || mapScript_.arrayObjectScripts[i].isAbgebrannt || mapScript_.arrayObjectScripts[i].keinStrom || mapScript_.arrayObjectScripts[i].keinWasser || mapScript_.arrayObjectScripts[i].keinMultimedia)
                {
                    kID.Add(mapScript_.arrayObjectScripts[i].ID);
                }
            }

            if (m == 2)
            {
                if (mapScript_.arrayObjectScripts[i].constructTimer >= 0 && !mapScript_.arrayObjectScripts[i].IsTransport())
                {
                    kID.Add(mapScript_.arrayObjectScripts[i].ID);
                }
            }
        }

        // With no matches, the cursor resets to -1, so the next successful click starts from the
        // lowest ID.
        if (kID.length <= 0)
        {
            button_KeinMieter_ID = -1;
        }
        else
        {
            // Sorting gives a fixed cycle order. For example, IDs {7, 3, 12} sort to {3, 7, 12}. A
            // current value of 3 moves to 7, and 7 moves to 12. At 12, next stays false and the
            // cursor falls back to 3. An ID no longer in the list also restarts at 3.
            kID.Sort();
            bool next = false;
            for (i = 0; i < kID.length; i++)
            {
                // The i < length - 1 bound keeps the last element from reading kID[i + 1]. The
                // wrap is left to the !next branch below.
                if (Boo.Lang.Runtime.RuntimeServices.EqualityOperator(kID[i], button_KeinMieter_ID) && i < kID.length - 1)
                {
                    button_KeinMieter_ID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(kID[i + 1]);
                    next = true;
                    break;
                }
            }

            if (!next)
            {
                button_KeinMieter_ID = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(kID[0]);
            }

            // The BUTTON_Close_ calls all run before Pick, so the selection that follows starts
            // with those panels handled.
            BUTTON_Close_RoomMiete();
            BUTTON_Close_RoomEigener();
            BUTTON_Close_RoomEigentumswohnung();
            BUTTON_Close_Lift();
            BUTTON_Close_Person();
            BUTTON_Close_Treppe();
            // The scene object is found by the name "O_" plus the ID, so ID 12 looks up "O_12".
            // Its GetX/GetY values are written into mousePos, so Pick(true) works from that
            // object's position. The camera then jumps to the same room.
            UnityEngine.GameObject g = UnityEngine.GameObject.Find("O_" + button_KeinMieter_ID.ToString());
            objectScript scr = (objectScript)(UnityEngine.Object)g.GetComponent(typeof(objectScript));
            mousePos.x = scr.GetX();
            mousePos.y = scr.GetY();
            Pick(true);
            cameraScript_.JumpToRoom(scr);
        }
    }
    public virtual void PlaySoundForce(int i) { PlaySound(i, true); }
    /// <summary>
    /// The icons are updated once per second of summed deltaTime. Exactly one of guiObjects 165,
    /// 166 and 167 ends up active. Night takes precedence over rain, and otherwise 165 is shown.
    /// The activeSelf checks skip SetActive when the state already matches.
    /// </summary>
    public virtual void Update_WetterIcons()
    {
        timerWetterIcon = timerWetterIcon + UnityEngine.Time.deltaTime;
        if (timerWetterIcon >= 1.0f)
        {
            timerWetterIcon = 0f;
            if (mS_.IsNight())
            {
                if (guiObjects[165].activeSelf) { guiObjects[165].SetActive(false); }

                if (guiObjects[166].activeSelf) { guiObjects[166].SetActive(false); }

                if (!guiObjects[167].activeSelf) { guiObjects[167].SetActive(true); }
            }
            else if (mS_.weatherS_.IsRain())
            {
                if (guiObjects[165].activeSelf) { guiObjects[165].SetActive(false); }

                if (!guiObjects[166].activeSelf) { guiObjects[166].SetActive(true); }

                if (guiObjects[167].activeSelf) { guiObjects[167].SetActive(false); }
            }
            else
            {
                if (!guiObjects[165].activeSelf) { guiObjects[165].SetActive(true); }

                if (guiObjects[166].activeSelf) { guiObjects[166].SetActive(false); }

                if (guiObjects[167].activeSelf) { guiObjects[167].SetActive(false); }
            }
        }
    }

    /// <summary>
    /// KaufeGrundstueck runs as a coroutine on this MonoBehaviour. It continues across frames and
    /// stops if this component's GameObject is deactivated or destroyed.
    /// </summary>
    public virtual void BUTTON_KaufeGrundstueck(int i) { StartCoroutine(mS_.KaufeGrundstueck(i, false)); }

    /// <summary>
    /// The slots refresh every 0.1 s. They follow a fixed index layout: slot i uses panel 181+i,
    /// description text 178+i, XP text 184+i, money text 351+i and toggle 187+i. An auftragID of -1
    /// marks an empty slot, and its panel is hidden.
    /// </summary>
    public virtual void Update_AuftragsSlots()
    {
        int i = 0;
        Update_AuftragsSlotsTimer = Update_AuftragsSlotsTimer + UnityEngine.Time.deltaTime;
        UnityEngine.Vector2 mousep;
        if (Update_AuftragsSlotsTimer >= 0.1f)
        {
            Update_AuftragsSlotsTimer = 0f;
            if (auftragsS_.auftragID[0] != -1)
            {
                if (!guiObjects[181].activeSelf) { guiObjects[181].SetActive(true); }

                ((UnityEngine.UI.Text)guiObjects[178].GetComponent(typeof(UnityEngine.UI.Text))).text = auftragsS_.Auftrag(0, true, false, false);
                ((UnityEngine.UI.Text)guiObjects[184].GetComponent(typeof(UnityEngine.UI.Text))).text = mS_.GetMoney(auftragsS_.auftragXP[0]);
                ((UnityEngine.UI.Text)guiObjects[351].GetComponent(typeof(UnityEngine.UI.Text))).text = mS_.GetMoney(auftragsS_.GetAuftragMoney(0));
            }
            else
            {
                if (guiObjects[181].activeSelf)
                {
                    guiObjects[181].SetActive(false);
                }
            }

            if (auftragsS_.auftragID[1] != -1)
            {
                if (!guiObjects[182].activeSelf) { guiObjects[182].SetActive(true); }

                ((UnityEngine.UI.Text)guiObjects[179].GetComponent(typeof(UnityEngine.UI.Text))).text = auftragsS_.Auftrag(1, true, false, false);
                ((UnityEngine.UI.Text)guiObjects[185].GetComponent(typeof(UnityEngine.UI.Text))).text = mS_.GetMoney(auftragsS_.auftragXP[1]);
                ((UnityEngine.UI.Text)guiObjects[352].GetComponent(typeof(UnityEngine.UI.Text))).text = mS_.GetMoney(auftragsS_.GetAuftragMoney(1));
            }
            else
            {
                if (guiObjects[182].activeSelf)
                {
                    guiObjects[182].SetActive(false);
                }
            }

            if (auftragsS_.auftragID[2] != -1)
            {
                if (!guiObjects[183].activeSelf) { guiObjects[183].SetActive(true); }

                ((UnityEngine.UI.Text)guiObjects[180].GetComponent(typeof(UnityEngine.UI.Text))).text = auftragsS_.Auftrag(2, true, false, false);
                ((UnityEngine.UI.Text)guiObjects[186].GetComponent(typeof(UnityEngine.UI.Text))).text = mS_.GetMoney(auftragsS_.auftragXP[2]);
                ((UnityEngine.UI.Text)guiObjects[353].GetComponent(typeof(UnityEngine.UI.Text))).text = mS_.GetMoney(auftragsS_.GetAuftragMoney(2));
            }
            else
            {
                if (guiObjects[183].activeSelf)
                {
                    guiObjects[183].SetActive(false);
                }
            }

            for (i = 0; i < 3; i++)
            {
                if (auftragsS_.auftragID[i] != -1)
                {
                    // The hover test treats each slot as a 334 by 55 box in unscaled units,
                    // centred on the position of text object 178+i. For example, with guiScale 2
                    // and the mouse 100 px right of centre, mousep.x = 100 + 668 * 0.5 = 434.
                    // Dividing by 2 gives 217, which lies inside 0 to 334.
                    float width = 334 * settings_.guiScale;
                    float height = 55 * settings_.guiScale;
                    mousep = (UnityEngine.Vector2)((UnityEngine.Vector2)UnityEngine.Input.mousePosition - (UnityEngine.Vector2)((UnityEngine.RectTransform)guiObjects[178 + i].GetComponent(typeof(UnityEngine.RectTransform))).position);
                    mousep.x = mousep.x + width * 0.5f;
                    mousep.y = mousep.y + height * 0.5f;
                    mousep.x = mousep.x / settings_.guiScale;
                    mousep.y = mousep.y / settings_.guiScale;
                    if (mousep.x >= 0 && mousep.x < width / settings_.guiScale && mousep.y >= 0 && mousep.y < height / settings_.guiScale)
                    {
                        // bufferAuftragHide[i] records whether slot i is currently hidden.
                        // "auftrag" plays only after a hide and "auftragHide" only after a show.
                        // Waiting for isPlaying to be false keeps either animation from being cut
                        // off. A slot whose toggle 187+i is on is never hidden.
                        if (!((UnityEngine.Animation)guiObjects[181 + i].GetComponent(typeof(UnityEngine.Animation))).isPlaying && bufferAuftragHide[i])
                        {
                            ((UnityEngine.Animation)guiObjects[181 + i].GetComponent(typeof(UnityEngine.Animation))).Play("auftrag");
                            bufferAuftragHide[i] = false;
                        }
                    }
                    else if (!((UnityEngine.UI.Toggle)guiObjects[187 + i].GetComponent(typeof(UnityEngine.UI.Toggle))).isOn && !((UnityEngine.Animation)guiObjects[181 + i].GetComponent(typeof(UnityEngine.Animation))).isPlaying && !bufferAuftragHide[i])
                    {
                        ((UnityEngine.Animation)guiObjects[181 + i].GetComponent(typeof(UnityEngine.Animation))).Play("auftragHide");
                        bufferAuftragHide[i] = true;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Clearing every flag marks all slots as shown. A hover will not replay "auftrag" on any slot
    /// until it has been hidden again.
    /// </summary>
    public virtual void EntsperreAuftragsSlots()
    {
        for (int i = 0; i < bufferAuftragHide.Length; i++)
        {
            bufferAuftragHide[i] = false;
        }
    }

    /// <summary>
    /// SetSpeedToggle(0) is reapplied on every call for as long as guiObjects[34] stays active.
    /// </summary>
    public virtual void Update_PauseDurchMenu()
    {
        if (guiObjects[34].activeSelf)
        {
            SetSpeedToggle(0);
        }
    }

    /// <summary>
    /// All nine MouseOverBuildButton_ handlers behave the same way. They store any index except -1.
    /// Passing -1 leaves the previous value in place, and clearing happens in Tooltip_BuildInfos.
    /// </summary>
    public virtual void MouseOverBuildButton_Transport(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Hotel(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Shop(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Restaurant(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Wohnung(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Office(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Floor(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Attraktionen(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }
    public virtual void MouseOverBuildButton_Service(int i)
    {
        if (i != -1)
        {
            tooltipBuildInfos = i;
        }
    }

    /// <summary>
    /// A tooltipBuildInfos value of -1 means no tooltip is shown. Once the pointer leaves all UI,
    /// the index resets to -1, so the tooltip stays off until another hover sets it. Otherwise the
    /// prefab at that index in objectPrefabs supplies preis. The text is RoomName, a blank line,
    /// then "$" plus GetMoney(preis). selectedTooltipScript_ keeps that prefab's objectScript after
    /// the call.
    /// </summary>
    public virtual void Tooltip_BuildInfos()
    {
        if (tooltipBuildInfos == -1)
        {
            return;
        }
        if (!EventSystem.IsPointerOverGameObject())
        {
            tooltipBuildInfos = -1;
            return;
        }
        selectedTooltipScript_ = (objectScript)mapScript_.objectPrefabs[tooltipBuildInfos].GetComponent(typeof(objectScript));
        tmS_.Tooltip(mS_.RoomName(tooltipBuildInfos, true) + "\n\n$" + mS_.GetMoney(selectedTooltipScript_.preis));
    }
}
