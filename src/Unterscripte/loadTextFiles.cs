using UnityEngine;

[System.Serializable]
public class loadTextFiles : MonoBehaviour
{
	private textScript tS_;
	private System.String[] namesMale;	// Vornamen (maennlich), auch als Nachnamen genutzt
	private System.String[] namesFemale;	// Vornamen (weiblich)

	public virtual void LoadScripts()
	{
		if (!tS_) tS_ = (textScript)GetComponent(typeof(textScript)as System.Type);
	}

	/// <summary>
	///
	/// Liest eine Textdatei aus dem Ordner "Texts" (UTF-8), ein Eintrag pro Zeile
	///
	/// </summary>
	private System.String[] ReadLines(System.String path)
	{
		System.String file = System.IO.Path.Combine(System.IO.Path.Combine(Application.dataPath, "Texts"), path);
		if (!System.IO.File.Exists(file))
		{
			UnityEngine.Debug.LogError("Textdatei fehlt: " + path);
			return null;
		}
		return System.IO.File.ReadAllLines(file, System.Text.Encoding.UTF8);
	}

	public virtual void LoadTexts(System.String path) { LoadScripts(); tS_.text = ReadLines(path) ?? tS_.text; }
	public virtual void LoadRooms(System.String path) { LoadScripts(); tS_.rooms = ReadLines(path) ?? tS_.rooms; }
	public virtual void LoadScenario(System.String path) { LoadScripts(); tS_.scenario = ReadLines(path) ?? tS_.scenario; }
	public virtual void LoadSkills(System.String path) { LoadScripts(); tS_.skills = ReadLines(path) ?? tS_.skills; }
	public virtual void LoadKeys(System.String path) { LoadScripts(); tS_.keys = ReadLines(path) ?? tS_.keys; }
	public virtual void LoadTutorial(System.String path) { LoadScripts(); tS_.tutorial = ReadLines(path) ?? tS_.tutorial; }
	public virtual void LoadCredits(System.String path) { LoadScripts(); tS_.credits = ReadLines(path) ?? tS_.credits; }
	public virtual void LoadAmbience(System.String path) { LoadScripts(); tS_.ambience = ReadLines(path) ?? tS_.ambience; }

	private void LoadNames()
	{
		if (namesMale == null) namesMale = ReadLines("Names_Male.txt");
		if (namesFemale == null) namesFemale = ReadLines("Names_Female.txt");
	}

	public virtual System.String GetRandomMaleName()
	{
		LoadNames();
		if (namesMale == null || namesMale.Length <= 0) return System.String.Empty;
		return namesMale[UnityEngine.Random.Range(0, namesMale.Length)];
	}

	public virtual System.String GetRandomFemaleName()
	{
		LoadNames();
		if (namesFemale == null || namesFemale.Length <= 0) return System.String.Empty;
		return namesFemale[UnityEngine.Random.Range(0, namesFemale.Length)];
	}

	public virtual System.String GetRandomName()
	{
		if (UnityEngine.Random.Range(0, 2) == 0) return GetRandomMaleName();
		return GetRandomFemaleName();
	}
}
