/*
 * Keeps the game's user settings as public fields, loads them from the ES2 file "settings.txt" on
 * Start and pushes them into the other sibling components. LoadSettings first resets the scenario
 * array, reads each tag only if it is present, and then applies language, ambience, tick rate and
 * background plane. SaveSettings is a coroutine: it rewrites the whole file, applies the screen
 * resolution, waits one frame, then rebuilds the camera render texture and the background plane.
 * LoadSaveGameNames fills saveNames from the first global string of each of eight savegame files.
 */
using UnityScript.Lang;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Boo.Lang;

using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using I = System.Int32;
using B = System.Boolean;
using GameObject = UnityEngine.GameObject;

[System.Serializable]
public class settingsScript : MonoBehaviour
{
	/// <summary>
	/// Fetched from the same GameObject in Start; LoadSettings, SetLanguage and SetTickRate
	/// dereference them, so those components must sit next to this one.
	/// </summary>
	private textScript tS_;
	private mainScript mS_;
	private mapScript mapS_;
	private tutorialScript tutS_;
	
	/// <summary>
	/// Applied only by SetGuiScale, which copies it into every CanvasScaler under the three UI
	/// roots.
	/// </summary>
	public float guiScale = 1;	// Skalierung
	public float gridAlpha = 0.30F;	// Transparenz der Grid-Linien

	public float volumeMaster = 1;
	public float volumeMusic = 1;	// Lautst\u00e4rke OST-Musik
	public bool musicDisabled;	// Wenn true, dann kein Ton auf musicAudio
	public float volumeSound = 1;
	public bool soundDisabled;	// Wenn true, dann kein Ton auf soundAudio
	public bool autoSound;	// Hintergrundger\u00e4usche
	public bool liftSound;	// Ger\u00e4usch bei der Liftbetätigung
	public int language = 0;	// Sprache
	
	/// <summary>
	/// Preset index 0 to 4 for SetTickRate; the preset actually used may be lowered there when many
	/// characters are visible.
	/// </summary>
	public int cpuSpeed = 0;
	public int ambience = 0;
	public B fullscreen = true;
	public I screenX = 1024;
	public I screenY = 768;
	public UnityScript.Lang.Array resolutions;

	//Shaders
	public B motionBlur = true;
	public B blur = true;
	public B antialiasing = true;
	public B bloom = true;
	public B sunShafts = true;
	public B crease = true;
	public B contrast = true;
	public B obscurance = true;
	public B occlusion = true;
	public B background = true;	// Aktiviert/deaktiviert den Hintergrund im Gebäude
	
	public B autoRenovierung=false;	// Automatische Renovierung Mietvertrag
	public B showFPS = false;	// Frames anzeigen
	public B autoFloor = true;
	public B liftTimer = false;	// Zeigt die Ankunftszeit der Lifte an
	public B autoZoom = true;	// Zoomt in die Szene während einer Aktion
	public B sideScrolling = true;	// Scrollt in die schaue während einer Aktion
	
	public Color buttonTextcolorExit;
	public Color buttonTextcolorEnter;
	
	/// <summary>
	/// Filled by LoadSaveGameNames at indices 0 to 7, so the array must already hold at least eight
	/// entries.
	/// </summary>
	public string[] saveNames;	// Character Names in all Savegames
	/// <summary>
	/// Rebuilt as 20 zeros with element 0 set to 1 at the start of each LoadSettings, unless the
	/// file supplies its own array.
	/// </summary>
	public int[] scenario;	// Global Scenario-Options
	
	/// <summary>
	/// Shared by the load and save methods; each use creates a new instance for one file and
	/// disposes it when done.
	/// </summary>
	ES2Reader reader;
	ES2Writer writer;
	
	//---------------------------
	//Unity Prefabs:
	public GameObject UI_MAINMENU;
	public GameObject UI;
	public GameObject UI_TOOLTIP;
	
	/// <summary>
	/// Hold the CanvasScaler arrays found by the most recent SetGuiScale call.
	/// </summary>
	private object COMP_UI_MAINMENU;
	private object COMP_UI;
	private object COMP_UI_TOOLTIP;
	//---------------------------
	

	public virtual void Start()
	{
		// GetComponent on this object; a missing component leaves the field null and later calls
		// fail.
		this.tS_ = ((textScript)((UnityEngine.Component)(this)).GetComponent(typeof(textScript)));
		this.mS_ = ((mainScript)((UnityEngine.Component)(this)).GetComponent(typeof(mainScript)));
		this.mapS_ = ((mapScript)((UnityEngine.Component)(this)).GetComponent(typeof(mapScript)));
		this.tutS_ = ((tutorialScript)((UnityEngine.Component)(this)).GetComponent(typeof(tutorialScript)));
		this.LoadSettings();
		this.LoadSaveGameNames();
	}

	public virtual void LoadSaveGameNames()
	{
		// Inclusive bound: slots 0 to 7, eight files named savegame0.txt to savegame7.txt.
		for (int i = 0; i <= 7; i++)
		{
			string filename = (("savegame" + i) + ".txt");

			if (ES2.Exists(filename))
			{
				this.reader = ES2Reader.Create(filename);
				try
				{
					// Only the first element of the "global_S" array is kept, as the slot's
					// display name.
					string[] globalStrings = reader.ReadArray<string>("global_S");
					this.saveNames[i] = globalStrings[0];
				}
				finally { reader.Dispose(); }
			}
			else this.saveNames[i] = System.String.Empty;
		}
	}

	public virtual void LoadSettings()
	{
		this.mS_.settingsWurdenGesetzt = false;
		// Defaults are set before reading so a file without a "scenario" tag still yields a valid
		// 20-entry array.
		this.scenario = new int[20];
		this.scenario[0] = 1;
		System.String filename = "settings.txt";

		// Without a settings file every field keeps its inspector or initializer value, but the
		// apply calls below still run.
		if (ES2.Exists(filename))
		{
			this.reader = ES2Reader.Create(filename);

			if (this.reader != null)
			{
				// Each key is read only if its tag exists, so a file that lacks a key leaves that
				// field at its current value instead of failing the read.
				if (ES2.Exists(filename + "?tag=scenario")) scenario = reader.ReadArray<int>("scenario");
				if (ES2.Exists(filename + "?tag=volumeMaster")) this.volumeMaster = reader.Read<float>("volumeMaster");
				if (ES2.Exists(filename + "?tag=volumeMusic")) this.volumeMusic = reader.Read<float>("volumeMusic");
				if (ES2.Exists(filename + "?tag=volumeSound")) this.volumeSound = reader.Read<float>("volumeSound");
				if (ES2.Exists(filename + "?tag=guiScale")) this.guiScale = reader.Read<float>("guiScale");
				if (ES2.Exists(filename + "?tag=gridAlpha")) this.gridAlpha = reader.Read<float>("gridAlpha");
				if (ES2.Exists(filename + "?tag=language")) this.language = reader.Read<int>("language");
				if (ES2.Exists(filename + "?tag=musicDisabled")) this.musicDisabled = reader.Read<bool>("musicDisabled");
				if (ES2.Exists(filename + "?tag=soundDisabled")) this.soundDisabled = reader.Read<bool>("soundDisabled");
				if (ES2.Exists(filename + "?tag=blur")) this.blur = reader.Read<bool>("blur");
				if (ES2.Exists(filename + "?tag=motionBlur")) this.motionBlur = reader.Read<bool>("motionBlur");
				if (ES2.Exists(filename + "?tag=autoSound")) this.autoSound = reader.Read<bool>("autoSound");
				if (ES2.Exists(filename + "?tag=liftSound")) this.liftSound = reader.Read<bool>("liftSound");
				if (ES2.Exists(filename + "?tag=antialiasing")) this.antialiasing = reader.Read<bool>("antialiasing");
				if (ES2.Exists(filename + "?tag=bloom")) this.bloom = reader.Read<bool>("bloom");
				if (ES2.Exists(filename + "?tag=sunShafts")) this.sunShafts = reader.Read<bool>("sunShafts");
				if (ES2.Exists(filename + "?tag=crease")) this.crease = reader.Read<bool>("crease");
				if (ES2.Exists(filename + "?tag=contrast")) this.contrast = reader.Read<bool>("contrast");
				if (ES2.Exists(filename + "?tag=obscurance")) this.obscurance = reader.Read<bool>("obscurance");
				if (ES2.Exists(filename + "?tag=occlusion")) this.occlusion = reader.Read<bool>("occlusion");
				if (ES2.Exists(filename + "?tag=background")) this.background = reader.Read<bool>("background");
				if (ES2.Exists(filename + "?tag=autoRenovierung")) this.autoRenovierung = reader.Read<bool>("autoRenovierung");
				if (ES2.Exists(filename + "?tag=autoFloor")) this.autoFloor = reader.Read<bool>("autoFloor");
				if (ES2.Exists(filename + "?tag=liftTimer")) this.liftTimer = reader.Read<bool>("liftTimer");
				if (ES2.Exists(filename + "?tag=autoZoom")) this.autoZoom = reader.Read<bool>("autoZoom");
				if (ES2.Exists(filename + "?tag=sideScrolling")) this.sideScrolling = reader.Read<bool>("sideScrolling");
				if (ES2.Exists(filename + "?tag=showFPS")) this.showFPS = reader.Read<bool>("showFPS");
				if (ES2.Exists(filename + "?tag=cpuSpeed")) this.cpuSpeed = reader.Read<int>("cpuSpeed");
				if (ES2.Exists(filename + "?tag=ambience")) this.ambience = reader.Read<int>("ambience");
				if (ES2.Exists(filename + "?tag=fullscreen")) this.fullscreen = reader.Read<bool>("fullscreen");
				if (ES2.Exists(filename + "?tag=screenX")) this.screenX = reader.Read<int>("screenX");
				if (ES2.Exists(filename + "?tag=screenY")) this.screenY = reader.Read<int>("screenY");
				reader.Dispose();
			}
		}

		// Runs whether or not a file was found, so text, ambience and tick timers always match the
		// current fields after loading.
		SetLanguage();
		this.mS_.SetAmbience(this.ambience);
		SetTickRate();
		SetBackgroundPlane();
	}

	public virtual IEnumerator SaveSettings()
	{
		// Cleared at the start of both loading and saving.
		this.mS_.settingsWurdenGesetzt = false;

		// Datei l\u00f6schen:
		System.String filename = "settings.txt";
		// Deleting first means the new file holds exactly the tags written below, with nothing
		// left from earlier saves.
		ES2.Delete(filename);
		writer = ES2Writer.Create(filename);
		// Tag names must match the ones LoadSettings checks, or the value is silently skipped on
		// the next load.
		writer.Write<int>(scenario, "scenario");
		writer.Write<float>(this.volumeMaster, "volumeMaster");
		writer.Write<float>(this.volumeMusic, "volumeMusic");
		writer.Write<float>(this.volumeSound, "volumeSound");
		writer.Write<float>(this.guiScale, "guiScale");
		writer.Write<float>(this.gridAlpha, "gridAlpha");
		writer.Write<int>(this.language, "language");
		writer.Write<bool>(this.musicDisabled, "musicDisabled");
		writer.Write<bool>(this.soundDisabled, "soundDisabled");
		writer.Write<bool>(this.blur, "blur");
		writer.Write<bool>(this.motionBlur, "motionBlur");
		writer.Write<bool>(this.autoSound, "autoSound");
		writer.Write<bool>(this.liftSound, "liftSound");
		writer.Write<bool>(this.antialiasing, "antialiasing");
		writer.Write<bool>(this.bloom, "bloom");
		writer.Write<bool>(this.sunShafts, "sunShafts");
		writer.Write<bool>(this.crease, "crease");
		writer.Write<bool>(this.contrast, "contrast");
		writer.Write<bool>(this.obscurance, "obscurance");
		writer.Write<bool>(this.occlusion, "occlusion");
		writer.Write<bool>(this.background, "background");
		writer.Write<bool>(this.autoRenovierung, "autoRenovierung");
		writer.Write<bool>(this.autoFloor, "autoFloor");
		writer.Write<bool>(this.liftTimer, "liftTimer");
		writer.Write<bool>(this.autoZoom, "autoZoom");
		writer.Write<bool>(this.sideScrolling, "sideScrolling");
		writer.Write<bool>(this.showFPS, "showFPS");
		writer.Write<int>(this.cpuSpeed, "cpuSpeed");
		writer.Write<int>(this.ambience, "ambience");
		writer.Write<bool>(this.fullscreen, "fullscreen");
		writer.Write<int>(this.screenX, "screenX");
		writer.Write<int>(this.screenY, "screenY");
		// Nothing reaches disk until Save; Dispose then releases the writer.
		writer.Save();
		writer.Dispose();
		// Resolution is applied only here, not in LoadSettings.
		Screen.SetResolution(this.screenX, this.screenY, this.fullscreen);
		this.mS_.SetAmbience(this.ambience);
		SetTickRate();
		// Unity applies a resolution change at the end of the frame, so this one-frame wait lets
		// the render texture below be created after the change. Because this method is an
		// iterator, it must be started with StartCoroutine; calling it directly runs none of its
		// body.
		yield return null;
		GameObject go = GameObject.Find("CameraBackground");

		// If no "CameraBackground" object exists, or it has no renderTextureScript, the rebuild is
		// skipped.
		if ((bool)go)
		{
			renderTextureScript script_ = ((renderTextureScript)go.GetComponent(typeof(renderTextureScript)));
			if ((bool)script_) script_.CreateRenderTexture();
		}

		SetBackgroundPlane();
	}

	public virtual void SetBackgroundPlane()
	{
		// Looked up by name on every call; if absent nothing happens, but if present it must carry
		// a FillScreen component.
		GameObject go = GameObject.Find("BackgroundPlane");

		if ((bool)go)
		{
			FillScreen script_ = ((FillScreen)go.GetComponent(typeof(FillScreen)));
			script_.UpdatePlane();
		}
	}

	/// <summary>
	///
	/// Setzt den Interface Scale-Wert in der entsprechenden Scaler Komponente
	///
	/// </summary>
	public virtual void SetGuiScale()
	{
		// The true argument includes scalers on inactive children, so hidden menus are scaled too.
		COMP_UI_MAINMENU = UI_MAINMENU.GetComponentsInChildren<CanvasScaler>(true);
		System.Collections.IEnumerator scalersMainMenu = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(COMP_UI_MAINMENU);

		while (scalersMainMenu.MoveNext())
		{
			CanvasScaler sc = (CanvasScaler)scalersMainMenu.Current;
			sc.scaleFactor = guiScale;
			UnityScript.Lang.UnityRuntimeServices.Update(scalersMainMenu, sc);
			// Logged once per scaler, and only for the main menu root.
			UnityEngine.Debug.Log("UI-Scale");
		}

		COMP_UI = UI.GetComponentsInChildren<CanvasScaler>(true);
		System.Collections.IEnumerator scalersUI = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(COMP_UI);

		while (scalersUI.MoveNext())
		{
			CanvasScaler sc = (CanvasScaler)scalersUI.Current;
			sc.scaleFactor = guiScale;
			UnityScript.Lang.UnityRuntimeServices.Update(scalersUI, sc);
		}

		COMP_UI_TOOLTIP = UI_TOOLTIP.GetComponentsInChildren<CanvasScaler>(true);
		System.Collections.IEnumerator scalersTooltip = UnityScript.Lang.UnityRuntimeServices.GetEnumerator(COMP_UI_TOOLTIP);

		while (scalersTooltip.MoveNext())
		{
			CanvasScaler sc = (CanvasScaler)scalersTooltip.Current;
			sc.scaleFactor = guiScale;
			UnityScript.Lang.UnityRuntimeServices.Update(scalersTooltip, sc);
		}
	}

	/// <summary>
	///
	/// Setzt die Transparenz der Grid-Linien auf den Wert gridAlpha (0.0F bis 1.0F), die Datei speichert nicht.
	///
	/// </summary>
	public virtual void SetGridTransparenz()
	{
		UnityEngine.Debug.Log("SetGridTranzparenz()");
		// Only the alpha comes from the setting; the tint is always black. Index 9 of mainScript's
		// miscMaterials is the material changed.
		mS_.miscMaterials[9].SetColor("_TintColor", new UnityEngine.Color(0f, 0f, 0f, this.gridAlpha));
	}

	public virtual void SetLanguage()
	{
		UnityEngine.Debug.Log("Language: " + language);
		// Only six of textScript's loaders are reachable here; any other value, including codes
		// above 5, falls back to English.
		switch (this.language)
		{
			case 0:
				tS_.LoadTextEnglisch();
				break;

			case 1:
				tS_.LoadTextGerman();
				break;

			case 2:
				tS_.LoadTextItalien();
				break;

			case 3:
				tS_.LoadTextFrench();
				break;

			case 4:
				tS_.LoadTextSpain();
				break;

			case 5:
				tS_.LoadTextTurkey();
				break;

			default:
				tS_.LoadTextEnglisch();
				break;
		}
	}

	public virtual void SetTickRate()
	{
		int cpu = cpuSpeed;
		// Caps the preset by the number of visible characters. For example, cpuSpeed 4 with 250
		// visible becomes 2 (over 200), and any count over 400 forces 0.
		if (mapS_.arrCharsScriptsVisible.Length > 400) cpu = 0;
		if (mapS_.arrCharsScriptsVisible.Length > 300 && cpu > 1) cpu = 1;
		if (mapS_.arrCharsScriptsVisible.Length > 200 && cpu > 2) cpu = 2;
		if (mapS_.arrCharsScriptsVisible.Length > 100 && cpu > 3) cpu = 3;
		// A value outside 0 to 4 matches no case, so mainScript's four timers keep their previous
		// values. From case 0 to case 4 the assigned values shrink, for example invisible timers
		// from 1.5 to 0.5.
		switch (cpu)
		{
			// Sehr schnell
			case 0:
				mS_.tickTimerCharsVisible = 0.06F;
				mS_.tickTimerCharsInvisible = 1.5F;
				mS_.tickTimerObjectsVisible = 0.12F;
				mS_.tickTimerObjectsInvisible = 1.5F;

				break;

			case 1:
				// Schneller
				mS_.tickTimerCharsVisible = 0.06F;
				mS_.tickTimerCharsInvisible = 1.2F;
				mS_.tickTimerObjectsVisible = 0.09F;
				mS_.tickTimerObjectsInvisible = 1.2F;

				break;

			case 2:
				// Schnell
				mS_.tickTimerCharsVisible = 0.05F;
				mS_.tickTimerCharsInvisible = 0.9F;
				mS_.tickTimerObjectsVisible = 0.06F;
				mS_.tickTimerObjectsInvisible = 0.9F;

				break;

			case 3:
				// Normal
				mS_.tickTimerCharsVisible = 0.04F;
				mS_.tickTimerCharsInvisible = 0.7F;
				mS_.tickTimerObjectsVisible = 0.05F;
				mS_.tickTimerObjectsInvisible = 0.7F;

				break;

			case 4:
				// Langsam
				mS_.tickTimerCharsVisible = 0.03F;
				mS_.tickTimerCharsInvisible = 0.5F;
				mS_.tickTimerObjectsVisible = 0.03F;
				mS_.tickTimerObjectsInvisible = 0.5F;

				break;
		}
	}
}
