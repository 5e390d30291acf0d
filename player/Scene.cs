// Scene "s001" built in code, as the editor scene holds it: the objects the scripts find by name, the game scripts
// attached to them, every array the scripts index at the size they index, and the prefabs (templates kept in an
// inactive container). Room prefabs come from Rooms.tsv. Art is a blank placeholder.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
	/// <summary>The editor's "Play Automatically" of a window's opening animation: it plays each time the window is shown.</summary>
	public class PlayOnEnable : MonoBehaviour { void OnEnable() { GetComponent<Animation>().Play(); } }

	/// <summary>
	/// All builders share the static prefabs field, so Build must set it before anything calls
	/// Prefab, and each Build call replaces it with a fresh container.
	/// </summary>
	public static class Scene
	{
		/// <summary>
		/// Inactive root that every template hangs under; a template made by Prefab sits under this
		/// inactive container instead of standing in the live scene.
		/// </summary>
		static GameObject prefabs;

		/// <summary>
		/// SetParent with false keeps the new object's local transform as set, and active false
		/// switches off only this object, so its children can still be built and attached
		/// afterwards.
		/// </summary>
		static GameObject GO(string name, GameObject parent = null, bool active = true)
		{
			var g = new GameObject(name);
			if (parent != null) g.transform.SetParent(parent.transform, false);
			if (!active) g.SetActive(false);
			return g;
		}
		static T Add<T>(GameObject g) where T : Component { return g.AddComponent<T>(); }
		/// <summary>
		/// If prefabs is still null, GO gets no parent and the template becomes an active root
		/// object, so Prefab is only meaningful once Build has run its first line.
		/// </summary>
		static GameObject Prefab(string name) { return GO(name, prefabs); }
		static GameObject Text(string name, GameObject parent, bool active = true) { var g = GO(name, parent, active); Add<Text>(g); return g; }
		/// <summary>
		/// The object's name joins array and ID, so Label(menu, 3) is named "Label_text3" and
		/// carries a setTextScript pointing at entry 3 of the "text" array.
		/// </summary>
		static GameObject Label(GameObject parent, int textID, string array = "text")
		{
			var g = Text("Label_" + array + textID, parent);
			var s = Add<setTextScript>(g);
			s.textID = textID;
			s.textArray = array;
			return g;
		}
		/// <summary>
		/// Calls make once per index from 0 to n-1 and keeps the results in order, so Many(3, f) is
		/// { f(0), f(1), f(2) } and n = 0 gives an empty array.
		/// </summary>
		static T[] Many<T>(int n, Func<int, T> make) { return Enumerable.Range(0, n).Select(make).ToArray(); }

		/// <summary>The screen point over the centre of grid tile (x, y), as menuScript.GetMouseTilePosition reads it back.</summary>
		public static Vector3 TileToScreen(int x, int y)
		{
			var init = Object.FindObjectOfType<initScript>();
			return Camera.main.WorldToScreenPoint(new Vector3(x, y * init.yOffset + 0.5f, -0.5f));
		}

		public static void Build(string sceneName)
		{
			// The container must exist first, because the camera section already creates the Etage
			// template and later sections create many more.
			prefabs = GO("Prefabs", null, false);

			// ---- cameras and scene objects found by name
			var camera = GO("Camera");
			// The tag is what makes this camera Camera.main for TileToScreen and FillScreen.
			camera.tag = "MainCamera";
			camera.transform.position = new Vector3(150, 24, -40);
			Add<Camera>(camera);
			Add<AudioListener>(camera);
			Add<cameraScript>(camera);
			foreach (var n in new[] { "CameraEtagenInfo", "CameraGUI" }) Add<Camera>(GO(n)).enabled = true;
			var camBG = GO("CameraBackground");
			Add<Camera>(camBG);
			var camSelect = GO("CameraSelect");
			Add<Camera>(camSelect);
			Add<CameraRenderSettings>(camSelect);
			Add<EventSystem>(GO("EventSystem"));
			Add<MeshRenderer>(GO("MouseCursor"));
			var click = GO("SFX_Click");
			Add<AudioSource>(click);
			Add<soundScript>(click).muteOnPause = false;
			var plane = GO("BackgroundPlane");
			Add<MeshRenderer>(plane);
			Add<FillScreen>(plane);
			// The plane got its MeshRenderer two lines earlier, so GetComponent finds it here;
			// reversing the order would leave targetRenderer null.
			Add<renderTextureScript>(camBG).targetRenderer = plane.GetComponent<Renderer>();
			var statsView = GO("ShowStatsView");
			Add<MeshRenderer>(statsView);

			// ---- scene life: the underground train, the floor labels beside the camera, a street lamp
			var train = GO("Train");
			train.transform.position = new Vector3(440, 2, 1);
			train.transform.eulerAngles = new Vector3(0, 270, 0);
			Add<AudioSource>(train);
			Add<trainScript>(train).speed = 20;
			Add<soundScript>(train);
			// The floor template only gets a text child and its script here; etagenInfoScript
			// receives it as its template.
			var etage = Prefab("Etage");
			var etageText = GO("TextEtage", etage);
			Add<TextMesh>(etageText);
			Add<textEtageScript>(etageText);
			Add<etagenInfoScript>(GO("EtagenInfo")).etagenPrefab = etage;
			var lamp = GO("StreetLamp");
			lamp.transform.position = new Vector3(128, 21, -1);
			Add<MeshRenderer>(lamp);
			Add<lightScript>(lamp);

			// ---- "Main": the game's scripts, mainScript first (its Start runs first)
			var main = GO("Main", null, false);
			var mS = Add<mainScript>(main);
			var map = Add<mapScript>(main);
			var menu = Add<menuScript>(main);
			Add<textScript>(main);
			Add<saveScript>(main);
			var settings = Add<settingsScript>(main);
			var tut = Add<tutorialScript>(main);
			var weather = Add<weatherScript>(main);
			Add<auftragsScript>(main);
			Add<initScript>(main);
			Add<charUpdateScript>(main);
			Add<unlockScript>(main);
			Add<loadTextFiles>(main);
			var music = Add<musicScript>(main);
			Add<fpsScript>(main);
			var tooltipMain = Add<tooltipMainScript>(main);

			// BuildMain runs before BuildMainMenu, and settings gets the menu root before either
			// object is activated, so no script starts with an empty UI_MAINMENU.
			BuildMain(mS, map, menu, settings, tut, weather, music, tooltipMain, statsView);
			var mainMenu = BuildMainMenu();
			settings.UI_MAINMENU = mainMenu;
			// Main is activated before the main menu, so the game scripts on Main are live before
			// the menu's mainMenuScript.
			main.SetActive(true);
			mainMenu.SetActive(true);
		}

		static void BuildMain(mainScript mS, mapScript map, menuScript menu, settingsScript settings, tutorialScript tut,
			weatherScript weather, musicScript music, tooltipMainScript tooltipMain, GameObject statsView)
		{
			var main = mS.gameObject;
			// mainScript
			mS.unlock = new bool[79];
			mS.skills = new bool[57];
			mS.starUnlockAmount = new int[5];
			mS.starUnlockAmountPrestige = new int[5];
			mS.grundstuecke = new GameObject[8];
			mS.warnColors = new[] { Color.red, Color.yellow, Color.green };
			mS.fog_Color = new Color(0.6f, 0.7f, 0.8f, 1);
			// Entry 0 reuses fog_Color, so the line above must run first or the first ambience
			// colour would be the default.
			mS.ambienceFogColors = new[] { mS.fog_Color, new Color(0.9f, 0.7f, 0.5f, 1), new Color(0.3f, 0.3f, 0.45f, 1), new Color(0.7f, 0.8f, 0.7f, 1), new Color(0.8f, 0.8f, 0.85f, 1), new Color(0.5f, 0.5f, 0.5f, 1) };
			mS.miscMaterials = Many(10, i => new Material { name = "misc" + i });
			mS.sprechblasenMaterial = Many(36, i => new Material { name = "bubble" + i });
			mS.backgroundObject = GO("Background");
			mS.bodenEndeObject = GO("BodenEnde", null, false);
			mS.buildGridObject = GO("BuildGrid", null, false);
			mS.leafs = GO("Leafs");
			Add<ParticleSystem>(mS.leafs);
			// CharPrefab gives IDs 41 to 58 special roles, so the array size of 59 covers IDs 0 to
			// 58.
			mS.prefabsChars = Many(59, CharPrefab);
			mS.prefabMisc = Many(11, MiscPrefab);
			mS.prefabsParticle = Many(22, i => Prefab("Particle" + i));
			var bubble = Prefab("Sprechblase");
			Add<MeshRenderer>(GO("GFX", bubble));
			var waitIcon = Prefab("WaitIcon");
			Add<SpriteRenderer>(GO("Sprite", waitIcon));
			// Index 0 is the speech bubble and index 1 the wait icon.
			mS.prefabsGUI = new[] { bubble, waitIcon };

			// mapScript
			map.objectPrefabs = new GameObject[79];
			// Every type starts at -1; LoadRooms overwrites only the IDs listed in Rooms.tsv, and
			// any other ID keeps -1 and a null prefab.
			map.maxObjects = Enumerable.Repeat(-1, 79).ToArray();
			// LoadRooms writes into objectPrefabs and maxObjects by ID, so both arrays must
			// already exist at size 79.
			LoadRooms(map);
			map.liftPrefabs = Many(5, LiftPrefab);
			map.initPrefabs = new[] { Prefab("Init") };
			// A linear ramp from green to red over eight steps: i = 0 is pure green, i = 7 pure
			// red, and i = 3 sits at 3/7 ≈ 0.43 of the way.
			map.infoColors = Many(8, i => Color.Lerp(Color.green, Color.red, i / 7f));
			map.minimapColors = new[] { new Color(0.8f, 0.7f, 0.4f), Color.grey, Color.white, Color.red, new Color(0.3f, 0.5f, 0.9f), new Color(0.3f, 0.8f, 0.4f), new Color(0.2f, 0.2f, 0.2f), new Color(0.5f, 0.5f, 0.5f) };
			map.backgroundSkyline = GO("BackgroundSkyline");
			map.backgroundTowers = new[] { Prefab("Tower") };

			// the in-game UI
			var canvas = GO("CanvasIngame");
			mS.guiObject = canvas;
			GO("InactiveGUI", null, false);
			menu.canvasIngame = canvas;
			// guiObjects only exists after this call, so the minimap under [36] and the tutorial
			// parts under [345] have to come after it.
			BuildGuiObjects(menu, canvas);
			menu.statsViewGameObject = statsView;
			// Element 36 is in the hidden set, so the minimap starts invisible along with its
			// panel.
			menu.minimapGameObject = GO("Minimap", menu.guiObjects[36]);
			Add<RawImage>(menu.minimapGameObject);
			menu.pickTestObject = GO("PickTest");
			// Fixed order: 0 lift toggle, 1 statistics bar, 2 person list entry, 3 room list
			// entry.
			menu.guiPrefabs = new[] { LiftTogglePrefab(), BalkenPrefab(), ListEntryPrefab<personenButtonScript>("PersonenButton"), ListEntryPrefab<roomButtonScript>("RoomButton") };
			menu.guiTextures = Many(15, i => new Sprite { name = "gui" + i });
			menu.colors = new[] { Color.red, Color.green, new Color(0.8f, 0.8f, 1f), Color.yellow, Color.green, Color.red, new Color(1f, 0.8f, 0.2f), Color.red, Color.white, Color.white, Color.grey, Color.blue };
			menu.iconMaterial = Many(8, i => new Material { name = "icon" + i });
			menu.buildMenus = Many(11, i => GO("BuildMenu" + i, canvas, false));
			var picRoot = GO("ObjectPics", canvas);
			// Each type gets a holder "PicN" with an inactive "Select" child; the array keeps the
			// inner "ObjectPicN" image, not the holder.
			menu.objectPics = Many(79, i => { var holder = GO("Pic" + i, picRoot); GO("Select", holder, false); var p = GO("ObjectPic" + i, holder); Add<Image>(p); Add<Animation>(p); return p; });
			menu.stars = Many(5, i => { var s = GO("Star" + i, canvas); Add<Animation>(s); return s; });
			var soundRoot = GO("Sounds");
			menu.sounds = Many(32, i => { var s = GO("Sound" + i, soundRoot); Add<AudioSource>(s); Add<soundScript>(s).muteOnPause = false; return s; });
			menu.eventTextures = Many(6, i => new Sprite { name = "event" + i });
			menu.waitForTimerSprites = Many(34, i => new Sprite { name = "wait" + i });
			var debug = GO("Debug", canvas, false);
			menu.debugText_Objects = new[] { Text("DebugText", debug) };
			menu.guiIngameObjects = Many(2, i => GO("GuiCharacter" + i, canvas, false));
			menu.bufferAuftragHide = new bool[3];

			// settings, tutorial, weather, tooltip, music
			settings.saveNames = new string[8];
			settings.UI = canvas;
			var tooltipRoot = GO("UI_TOOLTIP");
			settings.UI_TOOLTIP = tooltipRoot;
			tooltipMain.tooltipMain = GO("Tooltip", tooltipRoot, false);
			tooltipMain.tooltipText = Text("TooltipText", tooltipMain.tooltipMain);
			tooltipMain.tooltipPanel = GO("TooltipPanel", tooltipMain.tooltipMain);
			tooltipMain.picKey = GO("PicKey", tooltipMain.tooltipMain);
			tooltipMain.txtKey = Text("TxtKey", tooltipMain.picKey);
			// Index 3 is panel 345 itself, which starts hidden, so the tutorial's text, page and
			// next button only show when that panel is switched on.
			tut.guiObjects = new[] { Text("TutorialText", menu.guiObjects[345]), Text("TutorialPage", menu.guiObjects[345]), GO("TutorialNext", menu.guiObjects[345]), menu.guiObjects[345] };
			tut.arrows = new GameObject[24];
			// Every tutorial step gets a next button except step 20.
			tut.nextButton = Many(24, i => i != 20);
			weather.prefabsRain = new[] { GO("Rain", null, false) };
			weather.drops = GO("Drops", null, false);
			music.songs = Many(3, i => new AudioClip { name = "song" + i, length = 180 });
			music.musicAudio = Add<AudioSource>(GO("Music", main));
		}

		// ---- the in-game UI elements, at the indexes the scripts use, with their panels and the children they find
		static readonly Dictionary<int, int[]> panels = new Dictionary<int, int[]>
		{
			{ 33, new[] { 63, 64, 67, 68, 69, 118, 142, 143, 149, 154, 155, 156, 157, 222, 224, 254, 255, 309, 310, 311 } }, { 69, new[] { 148 } }, { 118, new[] { 66 } },
			{ 72, new[] { 73, 74, 75, 76, 119, 140, 141, 150, 153, 159, 160, 161, 162, 223, 306, 307, 308 } }, { 74, new[] { 151 } }, { 119, new[] { 152 } },
			{ 264, new[] { 265, 266, 267, 268, 269, 270, 271, 272, 273, 274, 275, 276, 277, 278, 279, 312, 313, 314 } },
			{ 45, new[] { 46, 47, 48, 49, 50, 105, 292, 293, 294 } },
			{ 295, new[] { 296, 297, 298 } },
			{ 237, new[] { 238, 240, 241, 242, 243, 244, 245, 246, 247, 248, 249, 250, 251, 252, 287 } },
			{ 106, new[] { 107, 108, 109 } }, { 110, new[] { 111 } }, { 112, new[] { 113 } }, { 114, new[] { 115, 116, 117 } },
			{ 123, new[] { 132, 133, 134, 135, 136, 137, 138, 139 } }, { 124, new[] { 125, 126, 127 } }, { 128, new[] { 129, 130, 131 } },
			{ 212, new[] { 213, 214, 215, 216, 217, 218, 219, 220 } },
			{ 96, new[] { 98, 99, 100, 101, 103 } },
			{ 93, new[] { 88, 89, 90, 91, 92, 94, 95, 102, 349, 350 } },
			{ 62, new[] { 57, 58, 59, 60, 61 } },
			{ 225, new[] { 327, 227, 228, 229, 230, 231, 232, 233, 234, 235 } }, { 227, new[] { 226 } },
			{ 315, new[] { 325, 324, 316, 317, 318, 319, 320, 321, 322, 323, 328, 329, 330, 331, 332, 333, 334, 335 } }, { 324, new[] { 326 } },
			{ 170, new[] { 172, 173, 174, 175, 176, 177 } },
			{ 193, new[] { 194, 195, 354 } },
			{ 285, new[] { 286 } }, { 283, new[] { 284 } },
			{ 36, new[] { 37, 38 } },
			{ 181, new[] { 178, 184, 187, 351 } }, { 182, new[] { 179, 185, 188, 352 } }, { 183, new[] { 180, 186, 189, 353 } },
		};
		// shown at the start (HUD); every other panel, window and popup starts hidden
		static readonly HashSet<int> hidden = new HashSet<int> { 9, 10, 22, 33, 34, 36, 40, 41, 43, 44, 45, 62, 69, 72, 74, 77, 78, 79, 80, 81, 82, 93, 94, 95, 96, 98, 101,
			104, 106, 110, 112, 114, 118, 119, 120, 123, 124, 128, 136, 144, 153, 171, 181, 182, 183, 193, 212, 225, 237, 257, 264, 277, 278, 282, 283, 285,
			295, 299, 315, 345, 87, 165, 166, 167, 306, 307, 308, 309, 310, 311, 312, 313, 314, 350, 108, 109, 116, 117, 130, 131, 134, 135 };
		/// <summary>
		/// Only 1, 7 and 35 start switched on; 6, 7, 8 and 39 also form the speed group, so 7 is
		/// the speed selected at start.
		/// </summary>
		static readonly int[] toggles = { 0, 1, 2, 6, 7, 8, 39, 16, 17, 18, 30, 31, 32, 70, 146, 236, 256, 259, 300, 35, 50, 145, 187, 188, 189, 208 };
		static readonly int[] dropdowns = { 47, 48, 63, 75, 270 };
		static readonly int[] inputs = { 49, 68, 73, 238, 265 };
		static readonly int[] buttons = { 67, 254, 149, 150, 232, 233, 234, 235, 272, 273, 320, 321, 322, 323, 332, 333, 334, 335 };
		/// <summary>
		/// A path is walked part by part from the element, so "Image/Icon_ObjectPic" under 40
		/// yields a plain "Image" with a plain "Icon_ObjectPic" inside it.
		/// </summary>
		static readonly Dictionary<int, string[]> children = new Dictionary<int, string[]>
		{
			{ 40, new[] { "Text_Unlock", "Image/Icon_ObjectPic" } }, { 43, new[] { "Text_MieteMessage", "Text_MieteBonus" } }, { 44, new[] { "Text_UntKostenMessage" } },
			{ 45, new[] { "Window/Titel" } }, { 295, new[] { "Window/Titel" } }, { 81, new[] { "Text_KundenUmsatzMessage" } }, { 82, new[] { "Text_Event" } },
			{ 96, new[] { "Window" } }, { 299, new[] { "Text_Num" } },
		};

		/// <summary>
		/// Order matters: all 355 elements are created, nested into their panels, given components
		/// and named children, and only then is the hidden set switched off.
		/// </summary>
		static void BuildGuiObjects(menuScript menu, GameObject canvas)
		{
			// Indexes not named in any table stay plain, active children of the canvas.
			var g = menu.guiObjects = Many(355, i => GO("guiObjects[" + i + "]", canvas));
			// Because SetParent carries a child's whole subtree, the entry order does not matter:
			// 148 goes under 69 whether or not 69 has already moved under 33.
			foreach (var kv in panels) foreach (var c in kv.Value) g[c].transform.SetParent(g[kv.Key].transform, false);
			foreach (var i in toggles) Add<Toggle>(g[i]).isOn = i == 1 || i == 7 || i == 35;
			foreach (var i in new[] { 14, 56, 85, 169 }) Add<tooltipScript>(g[i]);
			// k picks the element and its slot: 169 at x 100, 14 at 300, 56 at 500 and 85 at 700,
			// all at y 1030.
			for (int k = 0; k < 4; k++) ((RectTransform)g[new[] { 169, 14, 56, 85 }[k]].transform).anchoredPosition = new Vector2(100 + 200 * k, 1030);	// the HUD's top bar, in screen pixels (the mouse hovers them)
			var menuButton = GO("BUTTON_Menu", canvas);	// the in-game menu's button (mainMenuScript.BUTTON_InGame_Optionen), top right: its tooltip names its key, Escape
			Add<Button>(menuButton);
			var menuTip = Add<tooltipScript>(menuButton);
			// Tooltip text comes from entry 5 of the "text" array, with shortcut 0.
			menuTip.textArray = "text"; menuTip.textID = 5; menuTip.shortcut = 0;
			((RectTransform)menuButton.transform).anchoredPosition = new Vector2(1820, 1030);
			// The group sits on the canvas and holds the four speed toggles from the toggles
			// table.
			var speeds = Add<ToggleGroup>(canvas);
			foreach (var i in new[] { 6, 7, 8, 39 }) speeds.RegisterToggle(g[i].GetComponent<Toggle>());
			foreach (var i in dropdowns) Add<Dropdown>(g[i]);
			foreach (var i in inputs) Add<InputField>(g[i]);
			foreach (var i in buttons) Add<Button>(g[i]);
			foreach (var kv in children)
				foreach (var path in kv.Value)
				{
					var parent = g[kv.Key];
					// An existing child is reused and a missing one is created, so 45's
					// "Window/Titel" creates "Window" plainly and "Titel" with a Text; parts
					// starting with "Text", or named "Titel", get a Text component.
					foreach (var part in path.Split('/')) parent = parent.transform.Find(part)?.gameObject ?? (part.StartsWith("Text") || part == "Titel" ? Text(part, parent) : GO(part, parent));
				}
			// This relies on the "Window" child that the children table created under 96; without
			// that entry Find would return null here.
			Add<Animation>(g[96].transform.Find("Window").gameObject);
			foreach (var i in new[] { 325, 327 }) { Add<Animation>(g[i]); Add<PlayOnEnable>(g[i]); }	// the list windows' opening animations
			// Elements 172 to 177, the children of panel 170, become BUTTON_GRUND1 to
			// BUTTON_GRUND6.
			for (int i = 0; i < 6; i++) g[172 + i].name = "BUTTON_GRUND" + (i + 1);
			Add<disableScript>(g[93]);
			foreach (var i in new[] { 71, 147, 291 }) { Add<Image>(g[i]).color = Color.black; Add<Animation>(g[i]).wrapMode = WrapMode.Loop; }	// the warning icons (no tenant, damage, building): black at rest, their flashing clip loops
			// Runs after all components and children exist; hiding a panel also hides everything
			// nested in it through the panels table.
			foreach (var i in hidden) g[i].SetActive(false);
			// the skill tree: one button per skill inside the skill window
			var window = g[96].transform.Find("Window").gameObject;
			// IDs 38 to 40 get no button, so 54 of the 57 skills are clickable; neededPoints
			// cycles 1 to 4, for example id 0 needs 1, id 5 needs 2 and id 7 needs 4.
			for (int id = 0; id < 57; id++)
			{
				if (id >= 38 && id <= 40) continue;
				var b = GO("Skill" + id, window);
				Add<Button>(b);
				foreach (var n in new[] { "Schloss", "Inactive", "Stern", "Stufe" }) Add<Image>(GO(n, b));
				var s = Add<skillButtonScript>(b);
				s.skillID = id;
				s.neededPoints = 1 + id % 4;
				Add<tooltipScript>(b);
			}
		}

		/// <summary>
		/// Each list entry is a button with a "Text" child and the row script T on the root.
		/// </summary>
		static GameObject ListEntryPrefab<T>(string name) where T : Component
		{
			var p = Prefab(name);
			Add<Button>(p);
			Text("Text", p);
			Add<T>(p);
			return p;
		}
		static GameObject LiftTogglePrefab()
		{
			var p = Prefab("LiftToggle");
			Add<Toggle>(p);
			Add<liftToggleScript>(p);
			Text("Label", p);
			return p;
		}
		static GameObject BalkenPrefab()
		{
			var p = Prefab("Balken");
			Add<Image>(p);
			Text("Text", p);
			Add<statisticBalkenScript>(p);
			return p;
		}

		// ---- the main menu (UI_MAINMENU): menus 0–16 and the option elements in the menus that show them
		static GameObject BuildMainMenu()
		{
			// The menu root starts inactive; Build switches it on only after Main.
			var ui = GO("UI_MAINMENU", null, false);
			Add<CanvasScaler>(ui);
			var mm = Add<mainMenuScript>(ui);
			mm.menus = Many(17, i => GO("menus[" + i + "]", ui));
			mm.submenus = new[] { GO("Submenu0", mm.menus[4]) };
			mm.spieleinstellungen = new bool[4];
			mm.backgroundPics = new[] { new Sprite { name = "background" } };
			int[] sliders = { 0, 1, 4, 25, 49 }, drops = { 15, 16, 18, 26, 27, 39, 40, 42 }, texts = { 13, 22, 23, 24 }, buttons = { 30, 31 };
			int[] newGame = { 18, 19, 27, 30, 31, 39, 40, 42, 50, 17 }, gameSettings = { 32, 33, 34, 35 };
			mm.elementsOptions = Many(54, i =>
			{
				// Slot 20 goes to menus[8], slot 21 to menus[7], new-game slots such as 18 to
				// menus[5], 32 to 35 to menus[15], and everything else, such as 0, to menus[4].
				var parent = i == 20 ? mm.menus[8] : i == 21 ? mm.menus[7] : newGame.Contains(i) ? mm.menus[5] : gameSettings.Contains(i) ? mm.menus[15] : mm.menus[4];
				var e = GO("elementsOptions[" + i + "]", parent);
				// Checks run in order, so 18 (in drops) gets a Dropdown, 17 an Image with an
				// Animation, 19 an InputField, and 20, 21, 29, 47 and 48 nothing; any other slot,
				// such as 2, gets a Toggle.
				if (sliders.Contains(i)) Add<Slider>(e);
				else if (drops.Contains(i)) Add<Dropdown>(e);
				else if (texts.Contains(i)) Add<Text>(e);
				else if (buttons.Contains(i)) Add<Button>(e);
				else if (i == 19) Add<InputField>(e);
				else if (i == 17) { Add<Image>(e); Add<Animation>(e); }
				else if (i != 20 && i != 21 && i != 29 && i != 47 && i != 48) Add<Toggle>(e);
				return e;
			});
			Add<Animation>(mm.elementsOptions[48]);
			var slider = mm.elementsOptions[25].GetComponent<Slider>();
			// The slider in slot 25 runs from 0.5 to 2; the four sliders on the next line cover 0
			// to 1.
			slider.minValue = 0.5f; slider.maxValue = 2f;
			foreach (var i in new[] { 0, 1, 4, 49 }) mm.elementsOptions[i].GetComponent<Slider>().maxValue = 1f;
			// the language dropdown lists the languages in settingsScript.SetLanguage's order
			mm.elementsOptions[26].GetComponent<Dropdown>().AddOptions(new List<string> { "English", "Deutsch", "Italiano", "Français", "Español", "Türkçe" });
			// one difficulty dropdown in both slots the scripts index (InitNewGame sets [16], DROPDOWN_Schwierigkeit reads [18]); a change calls its handler
			mm.elementsOptions[16] = mm.elementsOptions[18];
			// Assigning the value, for example with the dropdown command, therefore runs
			// DROPDOWN_Schwierigkeit.
			mm.elementsOptions[18].GetComponent<Dropdown>().onValueChanged = v => mm.DROPDOWN_Schwierigkeit();
			mm.elementsOptions[27].GetComponent<Dropdown>().AddOptions(new List<string> { "0" });
			mm.elementsOptions[39].GetComponent<Dropdown>().AddOptions(new List<string> { "1", "2", "4", "6" });
			mm.elementsOptions[42].GetComponent<Dropdown>().AddOptions(new List<string> { "Very fast", "Faster", "Fast", "Normal", "Slow" });	// settingsScript.SetTickRate's five speeds
			// Panel 20 gets slots 0 to 7 and panel 21 slots 1 to 7; each slot is a button with a
			// "Text" and an "Icon_ObjectPic" child, plus a sibling "Button_SlotNDelete".
			for (int i = 0; i < 8; i++)
			{
				foreach (var panel in new[] { mm.elementsOptions[20], mm.elementsOptions[21] })
				{
					if (panel == mm.elementsOptions[21] && i == 0) continue;
					var b = GO("Button_Slot" + i, panel);
					Add<Button>(b);
					Text("Text", b);
					GO("Icon_ObjectPic", b);
					Add<Button>(GO("Button_Slot" + i + "Delete", panel));
				}
			}
			// main menu buttons' labels (setTextScript on each button's text)
			for (int i = 0; i < 5; i++) Label(mm.menus[1], 3 + i);
			var credits = Text("CreditsText", mm.menus[3]);
			Add<creditsScroll>(credits);
			var ct = Add<setTextScript>(credits);
			ct.textArray = "credits";
			return ui;
		}

		// ---- prefabs
		static void LoadRooms(mapScript map)
		{
			// The file sits beside the executable; the first row names the columns, column 0 holds
			// the type ID and column 2 a comma list of flags, and columns from 3 on name
			// objectScript fields.
			var lines = File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "Rooms.tsv"));
			var head = lines[0].Split('\t');
			var wall = Prefab("Wall");
			var roof = Prefab("Roof");
			var scaffold = Prefab("Construct");
			var renovation = Prefab("Renovierung");
			var sandSurface = Prefab("SandSurface");
			foreach (var n in new[] { "sand_L", "sand_R", "sand_Weg" }) GO(n, sandSurface);
			var sandTile = Prefab("SandTile");
			foreach (var line in lines.Skip(1))
			{
				var v = line.Split('\t');
				int id = int.Parse(v[0]);
				var p = Prefab("Room" + id);
				p.tag = "Object";
				var o = Add<objectScript>(p);
				o.typ = id;
				for (int c = 3; c < head.Length; c++)
				{
					// Columns whose header is not a public field of objectScript are skipped, and
					// so are short rows and empty cells, which leave the field at its default.
					var f = typeof(objectScript).GetField(head[c]);
					if (f == null || v.Length <= c || v[c] == "") continue;
					// Bools go through bool.Parse, which accepts "true" or "True"; other values
					// use the invariant culture, so "1.5" reads the same on any system locale.
					f.SetValue(o, f.FieldType == typeof(bool) ? bool.Parse(v[c]) : Convert.ChangeType(v[c], f.FieldType, CultureInfo.InvariantCulture));
				}
				// The flags run after the columns, so "isRoom,isHotel" turns both on even if a
				// column set them false.
				foreach (var flag in v[2].Split(',', StringSplitOptions.RemoveEmptyEntries)) typeof(objectScript).GetField(flag).SetValue(o, true);
				// Every row must have a number in the maxObjects column.
				map.maxObjects[id] = int.Parse(v[Array.IndexOf(head, "maxObjects")]);
				if (o.isSand)
				{
					o.tiles = new GameObject[51];
					// Sand keeps 51 empty tile slots; extern tile 0 is the surface, with its three
					// edge children, and 1 to 50 share the plain sand tile.
					o.externTiles = Many(51, i => i == 0 ? sandSurface : sandTile);
				}
				else
				{
					// Tests run in order, so a hotel that is also a room gets 3 tiles, not 2;
					// lobbies, floors and sky lobbies get 11, stairs and lifts 2, and anything
					// else 1. Only Tile0 starts active.
					int tiles = o.isLobby || o.isFloor || o.isSkyLobby ? 11 : o.isTreppe || o.isLift ? 2 : o.isHotel ? 3 : o.isRoom ? 2 : 1;
					o.tiles = Many(tiles, i => GO("Tile" + i, p, i == 0));
					Add<MeshRenderer>(GO("Icon", p));
					Add<MeshRenderer>(GO("ColorQuad", p));
					// Bridges, stairs and lifts get no side walls or roofs; every other non-sand
					// type shares the same wall and roof templates on both sides.
					if (!o.isBruecke && !o.isTreppe && !o.isLift)
					{
						o.prefabLinks = o.prefabRechts = wall;
						o.prefabDachLinks = o.prefabDachRechts = roof;
						o.prefabDach = Many(10, i => roof);
					}
					o.construct = new[] { scaffold };
					o.renovierung = new[] { renovation };
					o.vorschauPrefab = Prefab("Vorschau" + id);
					Add<MeshRenderer>(o.vorschauPrefab);
				}
				if (o.isRoom)
				{
					var light = GO("Light", p);
					Add<MeshRenderer>(light);
					Add<roomLightScript>(light);
					var door = GO("DOOR", p);
					// For a room of mySize 3 the door sits at x = 1.0, the middle tile.
					door.transform.localPosition = new Vector3(o.mySize * 0.5f - 0.5f, 0, 0);	// where people pass in: they walk to the room's centre
					Add<MeshRenderer>(GO("GFX", door));
					Add<Animation>(door);
					Add<doorScript>(door);
					var escapes = GO("Feuerleiter", p);
					foreach (var right in new[] { false, true })
					{
						var escape = GO(right ? "FeuerleiterR" : "FeuerleiterL", escapes);
						// The left escape sits one tile outside the room at -1, and the right one
						// at mySize, the first tile past its end.
						escape.transform.localPosition = new Vector3(right ? o.mySize : -1, 0, 0);
						Add<MeshRenderer>(GO("Leiter", GO("GFX", escape)));
						Add<feuerleiterScript>(escape).right = right;
					}
					if (o.isSeeworld) Add<fishScript>(GO("Fish", p)).transform.localPosition = new Vector3(o.mySize * 0.5f, 1, 0.5f);
				}
				if (o.isLift)
				{
					var caps = Add<liftGFXScript>(p);
					caps.top = GO("Top", p); caps.down = GO("Down", p); caps.top_trans = GO("TopTrans", p); caps.down_trans = GO("DownTrans", p);
					var number = GO("Number", p);
					Add<MeshRenderer>(number);
					var n = Add<liftNumberScript>(number);
					n.matUnselect = new Material { name = "liftUnselect" }; n.matSelect = new Material { name = "liftSelect" }; n.matClose = new Material { name = "liftClose" }; n.matWarteetage = new Material { name = "liftWarteetage" };
				}
				string anim = v[Array.IndexOf(head, "slotAnim")];
				// The bound is inclusive, so maxSlots 2 gives S0, S1 and S2; only rooms and
				// lobbies get slots, and all slots share the row's slotAnim.
				for (int s = 0; s <= o.maxSlots && (o.isRoom || o.isLobby); s++) Add<slotScript>(GO("S" + s, p)).myAnimation = anim;
				// Type 1 swaps the shared walls for its own LobbyWall template.
				if (id == 1) o.prefabLinks = o.prefabRechts = Prefab("LobbyWall");	// people enter the tower through a lobby's outer wall, shown where the lobby ends
				// For type 1 the spawn point hangs under LobbyWall; for type 74 it hangs under the
				// room itself.
				if (id == 1 || id == 74) GO("Spawn", id == 1 ? o.prefabLinks : p).tag = "Spawn";
				if (o.isTreppe)
				{
					var w = Add<waypointArrayScript>(p);
					w.waypoints = Many(4, i => GO("WP_" + i, p));
					// WP_0 stays at the origin; for mySize 4, WP_2 lands at (2.7, 1.7, 0.6) and
					// WP_3 at (3, 2, 0).
					w.waypoints[1].transform.localPosition = new Vector3(0.3f, 0.3f, 0.6f);
					w.waypoints[2].transform.localPosition = new Vector3(o.mySize - 1.3f, 1.7f, 0.6f);
					w.waypoints[3].transform.localPosition = new Vector3(o.mySize - 1, 2, 0);
				}
				map.objectPrefabs[id] = p;
			}
		}

		static GameObject LiftPrefab(int i)
		{
			var p = Prefab("Lift" + i);
			p.tag = "Lift";
			var l = Add<liftScript>(p);
			l.liftTyp = i;
			// Both tables hold five values, so i must lie between 0 and 4, as Many(5, LiftPrefab)
			// guarantees; lift 2, for example, carries 16 people at speed 3.
			l.maxPersonen = new[] { 8, 8, 16, 6, 10 }[i];
			l.speed = new[] { 2f, 4f, 3f, 3f, 2f }[i];
			l.wait = 1;
			return p;
		}

		static GameObject CharPrefab(int i)
		{
			var p = Prefab("Char" + i);
			p.tag = "CharOutside";
			Add<BoxCollider>(p).size = new Vector3(0.5f, 1.6f, 0.5f);
			GO("GFX", p);
			var c = Add<charScript>(p);
			c.lod = Many(2, l => { var g = GO("LOD" + l, p); Add<Animator>(g); Add<SkinnedMeshRenderer>(g); return g; });
			// Even IDs are male; IDs 41 to 44 and 51 to 58 each switch on one role, and 52 to 55
			// are zombies.
			c.male = i % 2 == 0;
			c.instandhaltung = i == 41;
			c.hotelfrau = i == 42;
			c.security = i == 43;
			c.recycling = i == 44;
			c.seuchenschutz = i == 51;
			c.zombie = i >= 52 && i <= 55;
			// Zombies 52 and 55 use walk animation 24, 53 uses 26 and 54 uses 27; every other
			// character uses -1.
			c.specialWalkAnim = i == 52 || i == 55 ? 24 : i == 53 ? 26 : i == 54 ? 27 : -1;
			c.feuerwehr = i == 56;
			c.police = i == 57;
			c.bauarbeiter = i == 58;
			if (i == 41 || i == 58) { var sfx = GO("SFX", p); Add<AudioSource>(sfx); Add<soundScript>(sfx); }
			return p;
		}

		static GameObject MiscPrefab(int i)
		{
			var p = Prefab("Misc" + i);
			// IDs 2 and 6 to 10 fall through the switch and stay empty objects named MiscN.
			switch (i)
			{
				case 0:
					// the UFOs' visit: a particle system that does not loop and takes the UFO away when it ends
					GO("UFO", p);
					var visit = Add<ParticleSystem>(p).main;
					visit.loop = false;
					visit.duration = 60;
					// Destroy on stop removes the whole UFO object once the 60-second run ends.
					visit.stopAction = ParticleSystemStopAction.Destroy;
					break;
				case 1:
					p.tag = "FIRE";
					Add<ParticleSystem>(GO("CFX4 Fire", p));
					Add<fireScript>(p).partSprenkler = GO("Sprenkler", p);
					break;
				// The renderer size spans 40 tiles across and 223 up.
				case 3: Add<MeshRenderer>(p).size = new Vector3(40, 223, 0); Add<grundstueckScript>(p); break;	// a plot covers its 40 tiles over the map's height
				case 4: Add<MeshRenderer>(p); Add<typColorScript>(p).col_materials = Many(7, m => new Material { name = "typColor" + m }); break;
				case 5:
					var f = Add<flyingMoneyScript>(p);
					f.textShadow = GO("textShadow", p);
					Add<TextMesh>(f.textShadow);
					f.textNormal = GO("textNormal", p);
					Add<TextMesh>(f.textNormal);
					break;
			}
			return p;
		}
	}
}
