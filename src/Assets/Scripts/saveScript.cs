using UnityEngine;
using System;
using System.Collections;

// Spielstaende "savegame<slot>.txt" (Slot 0 = Autosave um Mitternacht)
[System.Serializable]
public class saveScript : MonoBehaviour
{

public virtual void SaveGame (int slot) {
}

public virtual IEnumerator LoadGame (int slot) {
  yield break;
}

public virtual void Autosave () {
}
}
