using System;
using UnityEngine;

// Auftraege: drei Slots (-1 = leer)
[Serializable]
public class auftragsScript : MonoBehaviour
{
    public int[] auftragID = new int[] { -1, -1, -1 };
    public int[] auftragXP = new int[3];

    public virtual string Auftrag(int i, bool a, bool b, bool c) { return string.Empty; }
    public virtual int GetAuftragMoney(int i) { return 0; }
    public virtual void SetNewAuftraege() { }
    public virtual void RemoveAuftrag(int i) { }
    public virtual void AuftragBuild(int typ) { }
    public virtual void AuftragMiete(int miete) { }
    public virtual void AuftragUmsatz(int umsatz) { }
    public virtual void AuftragBesucher() { }
    public virtual void AuftragRestaurant() { }
    public virtual void AuftragAttraktion() { }
    public virtual void AuftragHotel() { }
    public virtual void AuftragParkplatz() { }
    public virtual void AuftragWohnungsverkauf() { }
    public virtual void AuftragMietvertrag() { }
}
