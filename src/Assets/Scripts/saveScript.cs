/*
 * Saves and loads the game in the file "savegame<slot>.txt" as named tags. SaveGame gathers each
 * object, person and lift into index-aligned lists of rows, names and states, and writes them with
 * the global values. LoadGame reads the same tags back, rebuilds the map contents, then waits one
 * frame before clearing loadSavegame. Statistiken fixes one order of statistic arrays that both
 * sides share. Start must run first because it caches the sibling components both methods use.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

// Spielstaende "savegame<slot>.txt" (Slot 0 = Autosave um Mitternacht)
[System.Serializable]
public class saveScript : MonoBehaviour
{
  private mainScript mS_;
  private mapScript mapS_;
  private menuScript menuS_;
  private settingsScript settings_;
  private musicScript musicS_;
  private auftragsScript auftragsS_;
  private initScript init_;

/// <summary>
/// Fetches the components from this same GameObject; SaveGame and LoadGame dereference these fields
/// without null checks.
/// </summary>
public virtual void Start () {
  mS_ = (mainScript)GetComponent(typeof(mainScript));
  mapS_ = (mapScript)GetComponent(typeof(mapScript));
  menuS_ = (menuScript)GetComponent(typeof(menuScript));
  settings_ = (settingsScript)GetComponent(typeof(settingsScript));
  musicS_ = (musicScript)GetComponent(typeof(musicScript));
  auftragsS_ = (auftragsScript)GetComponent(typeof(auftragsScript));
  init_ = (initScript)GetComponent(typeof(initScript));
}

// Statistiken von mainScript (gleiche Reihenfolge beim Speichern und Laden)
private int[][] Statistiken () {
  // The "statistics" tag stores these arrays in this order, and LoadGame copies saved entry i into
  // entry i, so changing the order breaks existing savegames.
  return new int[][] { mS_.stats_besucher_stunde, mS_.stats_besucher_tage, mS_.stats_unterhaltungskosten, mS_.stats_miete, mS_.stats_attraktion_stunde, mS_.stats_attraktion_tage, mS_.stats_bilanz_einnahmen, mS_.stats_bilanz_ausgaben, mS_.stats_zufriedenheit_stunde, mS_.stats_zufriedenheit_tage, mS_.stats_tagesbilanz_e_heute, mS_.stats_tagesbilanz_e_gestern, mS_.stats_tagesbilanz_a_heute, mS_.stats_tagesbilanz_a_gestern };
}

public virtual void SaveGame (int slot) {
  // Each object, person or lift adds one int row plus entries at the same index in the matching
  // float or string lists; LoadGame pairs them only by index.
  List<int[]> objects = new List<int[]>(), chars = new List<int[]>(), lifts = new List<int[]>();
  List<float> objZustand = new List<float>();
  List<string> objNamen = new List<string>(), charNamen = new List<string>(), liftNamen = new List<string>();
  List<int> warteetage = new List<int>(), geschlossen = new List<int>();

  foreach (GameObject go in GameObject.FindGameObjectsWithTag("Object")) {
    objectScript oS_ = (objectScript)go.GetComponent(typeof(objectScript));
    // Row layout: 0 ID, 1 typ, 2 x, 3 y, 4 mieterID, 5 miete, 6 zahlung, 7 verkauf, 8
    // standardMiete, 9 standardPreis, 10 standardVerkaufspreis; LoadGame reads the same indices.
    objects.Add(new int[] { oS_.ID, oS_.typ, oS_.GetX(), oS_.GetY(), oS_.mieterID, oS_.miete, oS_.zahlung, oS_.verkauf, oS_.standardMiete, oS_.standardPreis, oS_.standardVerkaufspreis });
    objZustand.Add(oS_.zustand);
    objNamen.Add(oS_.myName);
  }
  // Persons are saved whether tagged inside or outside; each row holds ID, gfx_slot and roomID.
  foreach (string tag in new string[] { "Char", "CharOutside" }) foreach (GameObject go in GameObject.FindGameObjectsWithTag(tag)) {
    charScript cS_ = (charScript)go.GetComponent(typeof(charScript));
    chars.Add(new int[] { cS_.ID, cS_.gfx_slot, cS_.roomID });
    charNamen.Add(cS_.myName);
  }
  foreach (GameObject go in GameObject.FindGameObjectsWithTag("Lift")) {
    liftScript lS_ = (liftScript)go.GetComponent(typeof(liftScript));
    // Row holds the shaft x, minY raised to at least 1 (0 is stored as 1), and wait; LoadGame uses
    // x and minY to find the shaft cell in mapObjectTransport.
    lifts.Add(new int[] { mapS_.GetX(go), lS_.minY < 1 ? 1 : lS_.minY, lS_.wait });
    liftNamen.Add(lS_.myName);
  }
  for (int x = 0; x < mapS_.mapX; x++) for (int y = 0; y < mapS_.mapY; y++) {
    // Each flagged cell is packed as x * mapY + y; with mapY 20, cell (3,5) becomes 65, and
    // LoadGame splits it with / and %, so mapY must be the same at load.
    if (mapS_.mapLiftWarteetage[x, y]) warteetage.Add(x * mapS_.mapY + y);
    if (mapS_.mapLiftClose[x, y]) geschlossen.Add(x * mapS_.mapY + y);
  }

  ES2Writer writer = ES2Writer.Create("savegame" + slot + ".txt");
  writer.Write<string>(new string[] { mS_.towerName }, "global_S");
  // The index order here must match the g[0] to g[15] assignments in LoadGame.
  writer.Write<int>(new int[] { mS_.day, mS_.wochentag, mS_.speed, mS_.level, mS_.xp, mS_.skillpoints, mS_.stars, mS_.mainMenuScript_.schwierigkeit, mS_.besucher, mS_.kunden, mS_.kuendigungen, mS_.tagesUmsatzHotel, mS_.stats_besucher_tage_buffer, mS_.stats_attraktion_stunde_buffer, mS_.stats_bilanz_ausgaben_buffer, mS_.stats_bilanz_einnahmen_buffer }, "global_I");
  writer.Write<long>(new long[] { mS_.money, mS_.coins }, "global_L");
  writer.Write<float>(mS_.uhrzeit, "uhrzeit");
  writer.Write<bool>(mS_.uhrzeitTrigger, "uhrzeitTrigger");
  writer.Write<bool>(mS_.skills, "skills");
  writer.Write<bool>(mS_.unlock, "unlock");
  writer.Write<bool>(mS_.grundstuecke_gekauft, "grundstuecke");
  writer.Write<int>(mS_.starUnlockAmount, "starUnlockAmount");
  writer.Write<int>(mS_.starUnlockAmountPrestige, "starUnlockAmountPrestige");
  writer.Write<int[]>(Statistiken(), "statistics");
  writer.Write<int>(mapS_.maxObjects, "maxObjects");
  writer.Write<int[]>(objects.ToArray(), "objects");
  writer.Write<float>(objZustand.ToArray(), "objects_zustand");
  writer.Write<string>(objNamen.ToArray(), "objects_name");
  writer.Write<int[]>(chars.ToArray(), "chars");
  writer.Write<string>(charNamen.ToArray(), "chars_name");
  writer.Write<int[]>(lifts.ToArray(), "lifts");
  writer.Write<string>(liftNamen.ToArray(), "lifts_name");
  writer.Write<int>(warteetage.ToArray(), "lifts_warteetage");
  writer.Write<int>(geschlossen.ToArray(), "lifts_geschlossen");
  // Save replaces these tags in an existing file for the slot and keeps its other tags.
  writer.Save();
  writer.Dispose();
  settings_.LoadSaveGameNames();
}

public virtual IEnumerator LoadGame (int slot) {
  string filename = "savegame" + slot + ".txt";
  mainMenuScript mainMenuS_ = mS_.mainMenuScript_;
  // With no file for the slot, a new map is started and menu 11 is swapped for menu 1 instead of
  // loading.
  if (!ES2.Exists(filename)) {
    mapS_.InitNewMap(true);
    mainMenuS_.menus[11].SetActive(false);
    mainMenuS_.menus[1].SetActive(true);
    yield break;
  }
  // Stays true until after the frame below, so the Start of objects created during loading sees
  // it.
  mS_.loadSavegame = true;
  ES2Reader reader = ES2Reader.Create(filename);

  // Demo verlassen wie BUTTON_NewGame_Start
  mS_.InitPixelated();
  mS_.DEMOMODE = false;
  mS_.activateGUI = true;
  mS_.activateBuildGrid = true;
  mS_.SetAmbience(settings_.ambience);
  musicS_.RandomSong();

  // Indices follow the order written to "global_I" in SaveGame.
  int[] g = reader.ReadArray<int>("global_I");
  long[] l = reader.ReadArray<long>("global_L");
  mS_.towerName = reader.ReadArray<string>("global_S")[0];
  mS_.day = g[0];
  mS_.wochentag = g[1];
  mS_.speed = g[2];
  mS_.level = g[3];
  mS_.xp = g[4];
  mS_.skillpoints = g[5];
  mS_.stars = g[6];
  mainMenuS_.schwierigkeit = g[7];
  mS_.besucher = g[8];
  mS_.kunden = g[9];
  mS_.kuendigungen = g[10];
  mS_.tagesUmsatzHotel = g[11];
  mS_.stats_besucher_tage_buffer = g[12];
  mS_.stats_attraktion_stunde_buffer = g[13];
  mS_.stats_bilanz_ausgaben_buffer = g[14];
  mS_.stats_bilanz_einnahmen_buffer = g[15];
  mS_.money = l[0];
  mS_.coins = l[1];
  mS_.uhrzeit = reader.Read<float>("uhrzeit");
  mS_.uhrzeitTrigger = reader.ReadArray<bool>("uhrzeitTrigger");
  mS_.skills = reader.ReadArray<bool>("skills");
  mS_.unlock = reader.ReadArray<bool>("unlock");
  mS_.grundstuecke_gekauft = reader.ReadArray<bool>("grundstuecke");
  mS_.starUnlockAmount = reader.ReadArray<int>("starUnlockAmount");
  mS_.starUnlockAmountPrestige = reader.ReadArray<int>("starUnlockAmountPrestige");
  int[][] stats = reader.ReadArray<int[]>("statistics");
  int[][] ziel = Statistiken();
  // Copies into mainScript's own arrays instead of replacing them; each target must hold at least
  // as many entries as the saved array.
  for (int i = 0; i < stats.Length; i++) Array.Copy(stats[i], ziel[i], stats[i].Length);
  mapS_.maxObjects = reader.ReadArray<int>("maxObjects");

  mS_.CreateGrundstuecke();

  // Objekte
  int[][] objects = reader.ReadArray<int[]>("objects");
  float[] zustand = reader.ReadArray<float>("objects_zustand");
  string[] namen = reader.ReadArray<string>("objects_name");
  // Costs and construction time are switched off only while saved objects are placed and are
  // restored right after the loop.
  mapS_.disableCosts = true;
  mapS_.disableContructionTime = true;
  for (int i = 0; i < objects.Length; i++) {
    GameObject go = mapS_.CreateObjectFromSavegame(objects[i][0], objects[i][1], objects[i][2], objects[i][3]);
    // If no object is created, the row is skipped; zustand and names still line up because they
    // are read with the same i.
    if (!go) continue;
    objectScript oS_ = (objectScript)go.GetComponent(typeof(objectScript));
    oS_.mieterID = objects[i][4];
    oS_.miete = objects[i][5];
    oS_.zahlung = objects[i][6];
    oS_.verkauf = objects[i][7];
    oS_.standardMiete = objects[i][8];
    oS_.standardPreis = objects[i][9];
    oS_.standardVerkaufspreis = objects[i][10];
    oS_.zustand = zustand[i];
    oS_.myName = namen[i];
  }
  mapS_.disableCosts = false;
  mapS_.disableContructionTime = false;

  // Personen (Mieter, Mitarbeiter, Besucher); sie beginnen draussen
  int[][] chars = reader.ReadArray<int[]>("chars");
  namen = reader.ReadArray<string>("chars_name");
  for (int i = 0; i < chars.Length; i++) {
    charScript cS_ = (charScript)mS_.CreateChar(chars[i][1], chars[i][0]).GetComponent(typeof(charScript));
    cS_.loadedFromSavegame = true;
    cS_.myName = namen[i];
    cS_.roomID = chars[i][2];
    // The room is looked up by the GameObject name "O_" plus roomID; if none is found,
    // myRoomScript_ is not set here.
    cS_.myRoom_ = GameObject.Find("O_" + cS_.roomID);
    if (cS_.myRoom_) cS_.myRoomScript_ = (objectScript)cS_.myRoom_.GetComponent(typeof(objectScript));
    cS_.SetOutside();
    cS_.MoveOutside();
  }

  // Lifte: Kabine in ihren Schacht, Einstellungen
  int[][] lifts = reader.ReadArray<int[]>("lifts");
  namen = reader.ReadArray<string>("lifts_name");
  for (int i = 0; i < lifts.Length; i++) {
    // The shaft is found at the saved x and minY, and its prefabLift picks the cabin prefab,
    // placed at height minY * yOffset.
    objectScript schacht = (objectScript)mapS_.mapObjectTransport[lifts[i][0], lifts[i][1]].GetComponent(typeof(objectScript));
    GameObject go = (GameObject)Instantiate(mapS_.liftPrefabs[schacht.prefabLift], new Vector3(lifts[i][0], lifts[i][1] * init_.yOffset, 0), Quaternion.identity);
    liftScript lS_ = (liftScript)go.GetComponent(typeof(liftScript));
    lS_.wait = lifts[i][2];
    lS_.myName = namen[i];
  }
  // Unpacks x = k / mapY and y = k % mapY; with mapY 20, 65 gives cell (3,5).
  foreach (int k in reader.ReadArray<int>("lifts_warteetage")) mapS_.mapLiftWarteetage[k / mapS_.mapY, k % mapS_.mapY] = true;
  foreach (int k in reader.ReadArray<int>("lifts_geschlossen")) mapS_.mapLiftClose[k / mapS_.mapY, k % mapS_.mapY] = true;
  reader.Dispose();

  // Sound is muted only while the new orders are generated.
  menuS_.noSound = true;
  auftragsS_.SetNewAuftraege();
  menuS_.noSound = false;

  // ein Frame, damit Start() der neuen Objekte mit loadSavegame laeuft (kein zweiter Lift, keine Treppenboeden)
  yield return null;
  // Runs after the frame, once the new objects have had their Start with loadSavegame still true.
  mapS_.updateAllRoomGFX = true;
  mapS_.findAllChars = true;
  mS_.loadSavegame = false;
  // Re-runs the purchase of each owned plot, passing true.
  for (int i = 0; i < mS_.grundstuecke_gekauft.Length; i++) if (mS_.grundstuecke_gekauft[i]) StartCoroutine(mS_.KaufeGrundstueck(i, true));
  mainMenuS_.menus[11].SetActive(false);
}

public virtual void Autosave () {
  // Autosave always uses slot 0.
  SaveGame(0);
}
}
