using System;
using UnityEngine;

// Auftraege: drei Slots (-1 = leer), jeden Tag drei neue.
// Art 0 Besucher, 1 Miete ($), 2 Umsatz ($), 3 Restaurant, 4 Attraktion, 5 Hotel, 6 Parkplatz,
// 7 Wohnungsverkauf, 8 Mietvertrag, 9 Bauen (ohne Lobby/Etage); Text = text[92 + Art]
[Serializable]
public class auftragsScript : MonoBehaviour
{
    public int[] auftragID = new int[] { -1, -1, -1 };
    public int[] auftragXP = new int[3];
    private int[] auftragZiel = new int[3];
    private int[] auftragStand = new int[3];
    /// <summary>
    /// Both tables need one entry per kind, since their length is the number of kinds drawn from.
    /// </summary>
    private int[] zielMin = new int[] { 20, 10, 5, 10, 10, 2, 2, 1, 2, 3 };   // Miete/Umsatz in $100
    private int[] zielMax = new int[] { 60, 50, 30, 30, 30, 6, 6, 2, 6, 10 };
    private mainScript mS_;

    public virtual void Start() { mS_ = (mainScript)GetComponent(typeof(mainScript)); }

    // fortschritt: "Stand / Ziel" anhaengen, mitXP / mitGeld: die Belohnung anhaengen
    public virtual string Auftrag(int i, bool fortschritt, bool mitXP, bool mitGeld)
    {
        string t = mS_.tS_.text[92 + auftragID[i]].Replace("<NUM>", mS_.GetMoney(auftragZiel[i]));
        if (fortschritt) t = t + "\n" + mS_.GetMoney(auftragStand[i]) + " / " + mS_.GetMoney(auftragZiel[i]);
        if (mitXP) t = t + " +" + auftragXP[i] + " " + mS_.tS_.text[189];
        if (mitGeld) t = t + " +" + mS_.GetMoneyZ(GetAuftragMoney(i));
        return t;
    }

    public virtual int GetAuftragMoney(int i) { return auftragXP[i] * 10; }

    public virtual void SetNewAuftraege()
    {
        // Clearing first lets the draw below reuse kinds from the previous orders. At max level,
        // the slots stay empty.
        for (int i = 0; i < 3; i++) RemoveAuftrag(i);
        if (mS_.level >= mS_.maxLevel) return;
        for (int i = 0; i < 3; i++)
        {
            int k;
            // Redraws until the kind is in no slot, so the three slots hold different kinds. Ten
            // kinds for three slots lets the loop end.
            do k = UnityEngine.Random.Range(0, zielMin.Length); while (Array.IndexOf(auftragID, k) != -1);
            auftragID[i] = k;
            auftragStand[i] = 0;
            // The +1 includes zielMax. Kind 1 with a roll of 10 at level 1 gives 10 * 100 * 10 /
            // 10 = 1000; level 11 doubles it to 2000. The division truncates.
            auftragZiel[i] = UnityEngine.Random.Range(zielMin[k], zielMax[k] + 1) * (k == 1 || k == 2 ? 100 : 1) * (9 + mS_.level) / 10;
            // Range(2, 7) gives 2 to 6, so 100 to 300 XP per level.
            auftragXP[i] = UnityEngine.Random.Range(2, 7) * 50 * mS_.level;
        }
    }

    public virtual void RemoveAuftrag(int i) { auftragID[i] = -1; }

    // Ein Ereignis der Art k zaehlt n; ein erreichtes Ziel zahlt XP und Geld, zeigt die Meldung und leert den Slot
    private void Fortschritt(int k, int n)
    {
        for (int i = 0; i < 3; i++)
        {
            if (auftragID[i] != k) continue;
            auftragStand[i] += n;
            // The goal counts as reached at Stand >= Ziel, so an overshoot also completes it.
            if (auftragStand[i] < auftragZiel[i]) continue;
            mS_.xp += auftragXP[i];
            mS_.AddMoney(GetAuftragMoney(i), 10);   // ein Modus ohne Zeile, keine Ausgabe; die Belohnung ist Einnahme (Zeile 5)
            mS_.stats_tagesbilanz_e_heute[5] += GetAuftragMoney(i);
            // Auftrag(i) reads auftragID[i], so the message is built before the slot is emptied.
            mS_.menuScript_.StartCoroutine(mS_.menuScript_.ShowAuftragReadyMessage(Auftrag(i, false, false, false), auftragXP[i], GetAuftragMoney(i)));
            RemoveAuftrag(i);
        }
    }

    public virtual void AuftragBesucher() { Fortschritt(0, 1); }
    public virtual void AuftragMiete(int miete) { Fortschritt(1, miete); }
    public virtual void AuftragUmsatz(int umsatz) { Fortschritt(2, umsatz); }
    public virtual void AuftragRestaurant() { Fortschritt(3, 1); }
    public virtual void AuftragAttraktion() { Fortschritt(4, 1); }
    public virtual void AuftragHotel() { Fortschritt(5, 1); }
    public virtual void AuftragParkplatz() { Fortschritt(6, 1); }
    public virtual void AuftragWohnungsverkauf() { Fortschritt(7, 1); }
    public virtual void AuftragMietvertrag() { Fortschritt(8, 1); }
    /// <summary>
    /// Types 0 to 2 do not count.
    /// </summary>
    public virtual void AuftragBuild(int typ) { if (typ > 2) Fortschritt(9, 1); }
}
