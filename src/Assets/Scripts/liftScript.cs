using UnityEngine;
using System;

// Aufzugskabine (aus mapScript.liftPrefabs, Tag "Lift")
// Fährt Etage für Etage zwischen minY und maxY seines Schachts, hält wo gewartet wird (mapWaitForLift)
// oder jemand raus will (mapWaitForLiftInner), überspringt geschlossene Etagen (mapLiftClose), steht "wait"
// Sekunden mit offener Tür (waitTimer > 0) und lässt Wartende per charScript.LiftEinstieg einsteigen.
// Ohne Auftrag fährt sie zur Warteetage (mapLiftWarteetage). Aussteigen: charScript.IsInLift.
[System.Serializable]
public class liftScript : MonoBehaviour
{
  /// <summary>
  /// Recomputed every frame from the shaft layout; -1 means no empty cell was found in that
  /// direction.
  /// </summary>
  public  int     minY;
  public  int     maxY;
  public  int     liftTyp;                // 3 = Personalaufzug, 4 = Lastenaufzug (Besucher mögen sie nicht)
  public  int     personen;               // Personen in der Kabine (charScript zählt)
  public  int     personenHeute;
  public  int     personenGestern;
  public  int     maxPersonen;
  public  float   speed;                  // Einheiten pro Sekunde (6 = volle Geschwindigkeit)
  public  int     wait;                   // Wartezeit mit offener Tür in Sekunden (Liftmenü: 1..5)
  public  float   waitTimer;              // > 0 solange die Tür offen ist
  public  string  myName="";

  private mainScript  mS_;
  private mapScript   mapScript_;
  private initScript  init_;
  private int         richtung=0;         // 1 hoch, -1 runter, 0 steht
  private bool        notfall=false;      // nur noch Insassen, die auf geschlossene Etagen wollen
  private int         ruheEtage=-1;       // Warteetage, wenn kein Auftrag da ist
  private float       offenZeit=0;        // echte Sekunden seit dem Öffnen der Tür


public virtual void Start () {
  FindScript();
  mapScript_.updateAllRoomGFX=true;       // Kabine in mapScript.arrayLifts aufnehmen
}

private void FindScript () {
  GameObject go=GameObject.Find("Main");
  mS_        =(mainScript)go.GetComponent(typeof(mainScript));
  mapScript_ =(mapScript)go.GetComponent(typeof(mapScript));
  init_      =(initScript)go.GetComponent(typeof(initScript));
}

public virtual void Update () {
  if(!mapScript_)
    FindScript();
  // Nothing moves while a savegame loads or before the transport map exists.
  if(mS_.loadSavegame==true || mapScript_.mapTypTransport==null)
    return;

  int x=GetX();
  int y=mapScript_.GetY(this.gameObject);

  // Schacht abgerissen?
  if(!mapScript_.IsIDLift(mapScript_.mapTypTransport[x,y]))
  {
    Abreissen();
    return;
  }
  ErmittleEtagen(x,y);

  // Aufträge
  notfall=false;
  // Normal stops are checked first. Only if none remain and passengers are aboard are closed
  // floors served, for riders who want off there.
  bool auftrag=HatHalt(x);
  if(auftrag==false && personen>0)
  {
    notfall=true;
    auftrag=HatHalt(x);
  }
  ruheEtage=-1;
  if(auftrag==false)
    ruheEtage=GetWarteEtage(x);

  // Door countdown and travel scale with game speed, while offenZeit counts unscaled seconds.
  float tick=Time.deltaTime*mS_.speed;

  // Tür offen
  if(waitTimer>0)
  {
    ClearEtage(x,y);
    Einsteigen(x,y);
    waitTimer-=tick;
    offenZeit+=Time.deltaTime;
    if(waitTimer<=0)
    {
      // bei hoher Spielgeschwindigkeit offen lassen, bis jede Person einmal dran war (charUpdateScript-Takt)
      if(offenZeit<mS_.tickTimerCharsInvisible*2)
      {
        // Keeps the door open for another frame without reaching zero, so this check runs again
        // next frame.
        waitTimer=0.001f;
        return;
      }
      waitTimer=0;
      richtung=WaehleRichtung(x,y);
    }
    return;
  }

  if(richtung==0)
  {
    // Standing on a stop floor opens the door before any direction is chosen.
    if(IsHalt(x,y))
    {
      Oeffnen(x,y);
      return;
    }
    richtung=WaehleRichtung(x,y);
    if(richtung==0)
      return;
  }
  Fahren(x,tick);
}

public virtual int GetX () {
  return Mathf.RoundToInt(this.transform.position.x);
}

public virtual bool IsFull () {
  return personen>=maxPersonen;
}

public virtual void SetLayerRecursively (GameObject go, int layer) {
  if(!go)
    return;
  go.layer=layer;
  for(int i=0;i<go.transform.childCount;i++)
    SetLayerRecursively(go.transform.GetChild(i).gameObject, layer);
}

// wie objectScript.ErmittleLiftMinEtage/MaxEtage, damit objectScript.GetMyLift die Kabine findet
private void ErmittleEtagen (int x, int y) {
  int n;
  minY=-1;
  // Scans down to the nearest empty cell. For example, a cabin at 5 with an empty cell at 2 gives
  // minY 3. Row 0 is never checked.
  for(n=y;n>0;n--)
    if(mapScript_.mapTypTransport[x,n]==menuScript.LEER)
    {
      minY=n+1;
      break;
    }
  maxY=-1;
  for(n=y;n<mapScript_.mapY;n++)
    if(mapScript_.mapTypTransport[x,n]==menuScript.LEER)
    {
      maxY=n-1;
      break;
    }
}

private int Unten () {
  // Floor 0 is never served.
  return minY<1 ? 1 : minY;
}

private int Oben () {
  return maxY<0 ? mapScript_.mapY-1 : maxY;
}

// Soll die Kabine auf Etage n halten?
private bool IsHalt (int x, int n) {
  if(n<Unten() || n>Oben())
    return false;
  if(mapScript_.mapLiftClose[x,n]==true)
    return notfall==true && mapScript_.mapWaitForLiftInner[x,n]==true;
  if(mapScript_.mapWaitForLiftInner[x,n]==true)
    return true;
  if(mapScript_.mapWaitForLift[x,n]==true && !IsFull())
    return true;
  return false;
}

private bool HatHalt (int x) {
  for(int n=Unten();n<=Oben();n++)
    if(IsHalt(x,n))
      return true;
  return false;
}

// Gibt es hinter Etage n in Richtung r noch ein Ziel?
private bool HatZiel (int x, int n, int r) {
  for(int k=n+r;k>=Unten() && k<=Oben();k+=r)
    if(IsHalt(x,k) || k==ruheEtage)
      return true;
  return false;
}

private int WaehleRichtung (int x, int y) {
  int k;
  int oben=-1;
  int unten=-1;
  for(k=y+1;k<=Oben();k++)
    if(IsHalt(x,k))
    {
      oben=k-y;
      break;
    }
  for(k=y-1;k>=Unten();k--)
    if(IsHalt(x,k))
    {
      unten=y-k;
      break;
    }
  // Richtung beibehalten, solange es dort Ziele gibt
  if(richtung>0 && oben!=-1)
    return 1;
  if(richtung<0 && unten!=-1)
    return -1;
  // Both sides have stops, so the nearer one wins and ties go up. For example, 2 above and 3 below
  // gives 1.
  if(oben!=-1 && unten!=-1)
    return oben<=unten ? 1 : -1;
  if(oben!=-1)
    return 1;
  if(unten!=-1)
    return -1;
  // zur Warteetage
  if(ruheEtage!=-1 && ruheEtage!=y)
    return ruheEtage>y ? 1 : -1;
  return 0;
}

private int GetWarteEtage (int x) {
  for(int n=Unten();n<=Oben();n++)
    if(mapScript_.mapLiftWarteetage[x,n]==true)
      return n;
  return -1;
}

private void Fahren (int x, float tick) {
  float yOffset=init_.yOffset;
  float posY=this.transform.position.y;
  // The skill bonus is a percentage. Speed 6 with a bonus of 20 travels 6 * 1.2 = 7.2 units per
  // scaled second.
  float neuY=posY+richtung*speed*(100+mS_.SKILL_GetLiftSpeed())*0.01f*tick;

  // nächste Etage in Fahrtrichtung
  int n;
  // First floor strictly ahead. At 2.4 floors, up gives 3 and down gives 2. At exactly 2.0, up
  // gives 3 and down gives 1.
  if(richtung>0)
    n=Mathf.FloorToInt(posY/yOffset)+1;
  else
    n=Mathf.CeilToInt(posY/yOffset)-1;

  // Every floor crossed this frame is checked, so a fast cabin cannot pass a stop.
  while(richtung>0 ? n*yOffset<=neuY : n*yOffset>=neuY)
  {
    if(n<Unten() || n>Oben())
    {
      SetEtage(Mathf.Clamp(n,Unten(),Oben()));
      richtung=0;
      return;
    }
    if(IsHalt(x,n))
    {
      SetEtage(n);
      Oeffnen(x,n);
      return;
    }
    // Stops at the rest floor or when nothing lies further on, snapping to the floor grid.
    if(n==ruheEtage || !HatZiel(x,n,richtung))
    {
      SetEtage(n);
      richtung=0;
      return;
    }
    n+=richtung;
  }
  Vector3 v3=this.transform.position;
  v3.y=neuY;
  this.transform.position=v3;
}

private void SetEtage (int n) {
  Vector3 v3=this.transform.position;
  v3.y=n*init_.yOffset;
  this.transform.position=v3;
}

private void Oeffnen (int x, int y) {
  // Open for at least one second, even when wait is 0.
  waitTimer=Mathf.Max(1,wait);
  offenZeit=0;
  ClearEtage(x,y);
}

// Anfragen dieser Etage sind bedient; wer noch wartet oder drin bleibt, meldet sich wieder
private void ClearEtage (int x, int y) {
  mapScript_.mapWaitForLift[x,y]=false;
  mapScript_.mapWaitForLiftInner[x,y]=false;
}

private void Einsteigen (int x, int y) {
  // No boarding on closed floors; emergency stops there only let riders out.
  if(mapScript_.mapLiftClose[x,y]==true)
    return;
  charScript[] chars=mapScript_.arrayCharsScripts;
  if(chars==null)
    return;
  for(int i=0;i<chars.Length;i++)
  {
    if(IsFull())
      return;
    charScript c=chars[i];
    // Only unparented characters whose next object sits in this shaft cell on this floor.
    if(c && !c.transform.parent && c.nextObject_ && c.GetY()==y
    && mapScript_.GetX(c.nextObject_)==x && mapScript_.GetY(c.nextObject_)==y)
      c.LiftEinstieg(this.gameObject);
  }
}

// Schacht weg: Insassen absetzen, Kabine entfernen
private void Abreissen () {
  // Walks backwards because unparenting removes children from the list.
  for(int i=this.transform.childCount-1;i>=0;i--)
  {
    charScript c=(charScript)this.transform.GetChild(i).GetComponent(typeof(charScript));
    if(c)
    {
      c.transform.parent=null;
      personen--;
    }
  }
  Destroy(this.gameObject);
}
}
