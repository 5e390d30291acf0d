/*
 * Reads UTF-8 text files from the "Texts" folder under Application.dataPath, one array entry per
 * line, and hands each array to the textScript on the same GameObject or, for first names, to
 * private caches. Every Load* method first resolves textScript through LoadScripts, so they work
 * before Start has run. The name lists are read once, on the first request, and random names are
 * drawn from them afterwards.
 */
using UnityEngine;

[System.Serializable]
public class loadTextFiles : MonoBehaviour
{
	private textScript tS_;
	private System.String[] namesMale;	// Vornamen (maennlich), auch als Nachnamen genutzt
	private System.String[] namesFemale;	// Vornamen (weiblich)

	public virtual void LoadScripts()
	{
		// The component is looked up only while tS_ is still unset; each Load* call runs this
		// first so the following field assignment never meets an unresolved tS_.
		if (!tS_) tS_ = (textScript)GetComponent(typeof(textScript)as System.Type);
	}

	/// <summary>
	///
	/// Liest eine Textdatei aus dem Ordner "Texts" (UTF-8), ein Eintrag pro Zeile
	///
	/// </summary>
	private System.String[] ReadLines(System.String path)
	{
		// ReadAllLines turns every line, empty ones included, into one element, so line k of the
		// file is index k of the resulting array; a missing file throws here.
		return System.IO.File.ReadAllLines(System.IO.Path.Combine(System.IO.Path.Combine(Application.dataPath, "Texts"), path), System.Text.Encoding.UTF8);
	}

	public virtual void LoadTexts(System.String path) { LoadScripts(); tS_.text = ReadLines(path); }
	public virtual void LoadRooms(System.String path) { LoadScripts(); tS_.rooms = ReadLines(path); }
	public virtual void LoadScenario(System.String path) { LoadScripts(); tS_.scenario = ReadLines(path); }
	public virtual void LoadSkills(System.String path) { LoadScripts(); tS_.skills = ReadLines(path); }
	public virtual void LoadKeys(System.String path) { LoadScripts(); tS_.keys = ReadLines(path); }
	public virtual void LoadTutorial(System.String path) { LoadScripts(); tS_.tutorial = ReadLines(path); }
	public virtual void LoadCredits(System.String path) { LoadScripts(); tS_.credits = ReadLines(path); }
	public virtual void LoadAmbience(System.String path) { LoadScripts(); tS_.ambience = ReadLines(path); }

	private void LoadNames()
	{
		// The null checks make the files load on first use only; if a read throws, the field stays
		// null and the next call tries again.
		if (namesMale == null) namesMale = ReadLines("Names_Male.txt");
		if (namesFemale == null) namesFemale = ReadLines("Names_Female.txt");
	}

	public virtual System.String GetRandomMaleName()
	{
		LoadNames();
		// The int overload of Random.Range excludes its upper bound, so the index runs from 0 to
		// Length-1.
		return namesMale[UnityEngine.Random.Range(0, namesMale.Length)];
	}

	public virtual System.String GetRandomFemaleName()
	{
		LoadNames();
		return namesFemale[UnityEngine.Random.Range(0, namesFemale.Length)];
	}

	public virtual System.String GetRandomName()
	{
		// Range(0, 2) returns 0 or 1, so male and female names are equally likely.
		if (UnityEngine.Random.Range(0, 2) == 0) return GetRandomMaleName();
		return GetRandomFemaleName();
	}
}
