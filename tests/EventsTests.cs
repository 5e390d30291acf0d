using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class EventsTests
	{
		/// <summary>A new game with the starter building, day 2 (events may strike), the welcome message closed.</summary>
		static (mainScript, mapScript, menuScript) Tower(TestGame game)
		{
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			mS.day = 2;
			return (mS, TestGame.Find<mapScript>(), TestGame.Find<menuScript>());
		}

		static string EventText(menuScript menu) { return menu.guiObjects[82].transform.Find("Text_Event").GetComponent<Text>().text; }

		// ---- job 22: events
		[Fact]
		public void Job22_FireBreaksOut_FirefightersComeAndPutItOut()
		{
			using var game = new TestGame();
			var (mS, map, menu) = Tower(game);
			game.Room(16, 131, 11);
			game.Run("call menuScript.SetSpeedToggle 3");
			mS.Event(true, 1);
			game.Run("frames 2");
			Assert.Equal(mS.gameSpeed1, mS.speed);	// a fire puts the game back to 1×
			var fire = GameObject.Find("Fire");
			Assert.NotNull(fire);
			var burning = fire.transform.parent.GetComponent<objectScript>();	// a room or a floor
			Assert.True(menu.guiObjects[82].activeSelf);
			Assert.Equal(mS.tS_.text[211], EventText(menu));
			Assert.Equal(2, TestGame.People().Count(c => c.feuerwehr));	// two firefighters per star (and one more pair)
			game.Run("seconds 2");
			Assert.True(mS.event_fire);
			Assert.True(menu.guiObjects[258].activeSelf);	// the event icon
			float start = mS.uhrzeit;
			game.Run("toggle guiObjects[8] on", "call menuScript.SetSpeed");
			// At speed 5 the 20-second cap allows about 100 minutes of uhrzeit, more than the 60
			// asserted below, so a slow fire fails the assert rather than the loop.
			for (int i = 0; i < 20 && mS.event_fire; i++) game.Run("seconds 1");
			Assert.False(mS.event_fire);
			Assert.True(mS.uhrzeit - start < 60);	// out before any fire burns down by itself (60 to 90 game seconds)
			Assert.Null(GameObject.Find("Fire"));
			// A destroyed room would convert to false.
			Assert.True(burning);	// put out: the room stands
			Assert.DoesNotContain(map.arrayObjectScripts, o => o && o.isAbgebrannt);
			Assert.False(menu.guiObjects[258].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void Job22_AFireNobodyFightsSpreadsAndBurnsTheRoomToARuin()
		{
			using var game = new TestGame();
			var (mS, map, _) = Tower(game);
			var snackBar = game.Room(16, 131, 11);
			game.Room(17, 134, 11);
			mS.EVENT_CreateFire(snackBar, false);	// as a spreading fire starts: no message, no firefighters
			game.Run("toggle guiObjects[39] on", "call menuScript.SetSpeed");
			bool spread = false;
			// The loop ends once the snack bar's cell turns into something else; 60 rounds of 10
			// frames at speed 15 cap it.
			for (int i = 0; i < 60 && map.mapTyp[131, 11] == 16; i++)
			{
				game.Run("frames 10");
				// More than one FIRE-tagged object means the fire reached the neighbouring room at
				// 134.
				spread |= GameObject.FindGameObjectsWithTag("FIRE").Length > 1;
			}
			Assert.True(spread);
			Assert.Equal(37, map.mapTyp[131, 11]);	// the burnt ruin 3x1 in its place
			Assert.Equal(37, map.mapTyp[133, 11]);
			Assert.Empty(TestGame.People().Where(c => c.feuerwehr));
			game.NoExceptions();
		}

		[Fact]
		public void Job22_SprinklersFightAFireOnlyWithinAFireStationsReach()
		{
			using var game = new TestGame();
			var (mS, _, _) = Tower(game);
			game.Room(57, 131, 11);	// reaches 15 tiles to each side: up to x 149
			var near = game.Room(16, 136, 11);
			var far = game.Room(16, 150, 11);
			game.Run("frames 2");
			mS.EVENT_CreateFire(near, false);
			mS.EVENT_CreateFire(far, false);
			game.Run("frames 2");
			// Each room's Fire child must exist here; a missing one makes the chained Find throw.
			Assert.NotNull(near.transform.Find("Fire").Find("Sprenkler"));
			Assert.Null(far.transform.Find("Fire").Find("Sprenkler"));
			game.NoExceptions();
		}

		[Fact]
		public void Job22_EarthquakeShakesDownARoomAndEnds()
		{
			using var game = new TestGame();
			var (mS, map, menu) = Tower(game);
			game.Room(16, 131, 11);
			int rooms = map.arrayObjectScripts.Count(o => o && o.isRoom);
			mS.Event(true, 2);
			game.Run("frames 10");
			Assert.True(mS.event_erdbeben);
			Assert.Equal(mS.tS_.text[285], EventText(menu));
			Assert.Equal(rooms - 1, map.arrayObjectScripts.Count(o => o && o.isRoom));	// no stars yet: one room falls
			Assert.False(menu.guiObjects[77].activeSelf);
			// The end message comes only after the quake has run its course.
			game.Run("seconds 6.5");
			Assert.True(menu.guiObjects[77].activeSelf);	// "the earthquake is over"
			Assert.False(mS.event_erdbeben);
			Assert.Equal(rooms - 1, map.arrayObjectScripts.Count(o => o && o.isRoom));
			game.NoExceptions();
		}

		[Fact]
		public void Job22_UfosKeepVisitorsAwayUntilTheyLeave()
		{
			using var game = new TestGame();
			var (mS, _, menu) = Tower(game);
			mS.Event(true, 0);
			game.Run("seconds 1.5");
			var ufo = GameObject.Find("UFO");
			Assert.NotNull(ufo);
			Assert.True(mS.event_ufo);
			Assert.Equal(mS.tS_.text[172], EventText(menu));
			var visitor = mS.CreateChar(-1, -1).GetComponent<charScript>();
			game.Run("frames 2");
			// While the UFO stays, a new visitor finds no spawn point.
			Assert.False(visitor.SetCharToSpawnPoint());
			var visit = ufo.transform.parent.GetComponent<ParticleSystem>().main;
			visit.duration = 1;	// the rest of its visit
			// Seven seconds cover the shortened one-second duration and the UFO's leaving.
			game.Run("seconds 7");
			Assert.Null(GameObject.Find("UFO"));
			Assert.False(mS.event_ufo);
			Assert.False(menu.guiObjects[258].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void Job22_BombAlert_PoliceSearchTheTowerUntilOneFindsTheBomb()
		{
			using var game = new TestGame();
			var (mS, _, menu) = Tower(game);
			game.Room(16, 131, 11);
			mS.uhrzeit = 12 * 60;	// the snack bar is open: somewhere to search
			// The noon hour is marked as passed, as if the clock had run there.
			mS.uhrzeitTrigger[12] = true;
			mS.Event(true, 5);
			game.Run("frames 2");
			Assert.Equal(mS.tS_.text[355], EventText(menu));
			Assert.Equal(4, TestGame.People().Count(c => c.police));
			for (int i = 0; i < 30 && !mS.event_bombe; i++) game.Run("seconds 1");
			Assert.True(mS.event_bombe);
			game.Run("toggle guiObjects[8] on", "call menuScript.SetSpeed");
			for (int i = 0; i < 60 && !menu.guiObjects[78].activeSelf; i++)
			{
				foreach (var c in TestGame.People().Where(c => c.police && !c.outside)) c.stundenInTower = 11;	// long in the tower: the next search finds it
				game.Run("seconds 1");
			}
			Assert.True(menu.guiObjects[78].activeSelf);	// "bomb found"
			for (int i = 0; i < 60 && mS.event_bombe; i++) game.Run("seconds 1");
			Assert.False(mS.event_bombe);
			Assert.Empty(TestGame.People().Where(c => c.police));
			game.NoExceptions();
		}

		[Fact]
		public void Job22_ZombiesComeInAtAnEntranceAndStayAtALobbyThatIsNone()
		{
			using var game = new TestGame();
			var (mS, map, menu) = Tower(game);
			Assert.Equal(2, map.charSpawns.length);	// the entrances: the starter lobby's two ends
			mS.Event(true, 4);
			// The 30-second cap waits for a zombie to get inside; three more seconds let it pick
			// its lobby target.
			for (int i = 0; i < 30 && !TestGame.People().Any(c => c.zombie && !c.outside); i++) game.Run("seconds 1");
			game.Run("seconds 3");
			Assert.Contains(TestGame.People(), c => c.zombie && !c.outside && c.targetObjectScript_.isLobby && !c.IsSpawn(c.targetObject_));
			Assert.True(mS.event_zombie);
			Assert.True(menu.guiObjects[258].activeSelf);
			game.NoExceptions();
		}

		// ---- job 23: weather
		[Fact]
		public void Job23_RainComesAndGoes_TheIconShowsSunRainOrNight()
		{
			using var game = new TestGame();
			game.NewGame();
			var weather = TestGame.Find<weatherScript>();
			var menu = TestGame.Find<menuScript>();
			game.Run("seconds 2.5");
			Assert.True(weather.IsRain());	// the first rain comes a second into the game
			Assert.NotNull(GameObject.Find("Rain"));
			Assert.NotNull(GameObject.Find("Drops"));
			Assert.True(menu.guiObjects[166].activeSelf);
			Assert.False(menu.guiObjects[165].activeSelf);
			game.Run("toggle guiObjects[39] on", "call menuScript.SetSpeed");
			// At speed 15, fifteen seconds give 225 minutes, more than the longest 180 a rain
			// lasts.
			for (int i = 0; i < 15 && weather.IsRain(); i++) game.Run("seconds 1");
			Assert.False(weather.IsRain());	// 90 to 180 game seconds later it stops
			Assert.Null(GameObject.Find("Rain"));
			Assert.Null(GameObject.Find("Drops"));
			Assert.InRange(weather.sunshineTimer, 1f, 360f);	// and comes back after 180 to 360
			game.Run("seconds 1.5");
			Assert.True(menu.guiObjects[165].activeSelf);
			Assert.False(menu.guiObjects[166].activeSelf);
			var mS = TestGame.Find<mainScript>();
			game.Run("toggle guiObjects[7] on", "call menuScript.SetSpeed");
			// 1410 minutes is 23:30, night for the icon.
			mS.uhrzeit = 23 * 60 + 30;
			game.Run("seconds 1.5");
			Assert.True(menu.guiObjects[167].activeSelf);	// night
			Assert.False(menu.guiObjects[165].activeSelf);
			game.NoExceptions();
		}

		// ---- job 30: scene life
		[Fact]
		public void Job30_RoomLightsAreOnAtNightAndOffByDay_TheDoorOpensForPeopleWalkingIn()
		{
			using var game = new TestGame();
			var (mS, map, _) = Tower(game);
			var snackBar = game.Room(16, 131, 11);
			var light = snackBar.transform.Find("Light").GetComponent<Renderer>();
			var lamp = GameObject.Find("StreetLamp").GetComponent<Renderer>();
			mS.uhrzeit = 12 * 60;
			mS.uhrzeitTrigger[12] = true;
			game.Run("seconds 2.5");
			Assert.False(light.enabled || lamp.enabled);
			var door = snackBar.transform.Find("DOOR").GetComponent<Animation>();
			game.Run("call menuScript.SetSpeedToggle 2");
			// Up to 3000 single frames at speed 2 wait for a visitor to reach the door.
			for (int i = 0; i < 3000 && !door.isPlaying; i++) game.Run("frames 1");
			Assert.True(door.isPlaying);	// a visitor walks in
			mS.uhrzeit = 23 * 60 + 30;
			game.Run("seconds 2.5");
			Assert.True(light.enabled && lamp.enabled);	// the street lamp lights again after its daytime switch-off
			// the type-colour toggle colours the rooms and clears them
			var colours = map.arrTypColorScript.ToBuiltin(typeof(typColorScript)).Cast<typColorScript>().Where(t => t).Select(t => t.GetComponent<Renderer>()).ToArray();
			Assert.NotEmpty(colours);
			game.Run("toggle guiObjects[208] on", "call menuScript.ShowTypColor");
			Assert.All(colours, r => Assert.True(r.enabled));
			game.Run("toggle guiObjects[208] off", "call menuScript.ShowTypColor");
			Assert.All(colours, r => Assert.False(r.enabled));
			// a jump to a room shows the floor labels beside the camera for about four seconds
			var labels = Object.FindObjectOfType<etagenInfoScript>().transform;
			// An x of -99999 is where the floor labels sit while hidden.
			Assert.Equal(-99999f, labels.position.x);
			TestGame.Find<cameraScript>().JumpToRoom(snackBar);
			game.Run("seconds 2");
			// Two seconds after the jump the labels stand within 50 units to the right of the
			// camera.
			Assert.InRange(labels.position.x - Camera.main.transform.position.x, 0, 50);	// at the right edge
			game.Run("seconds 2.5");
			Assert.Equal(-99999f, labels.position.x);
			game.NoExceptions();
		}
	}
}
