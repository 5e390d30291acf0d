/*
 * Runs the main menu and in-game interface through the harness's command strings: leaving a game
 * and quitting, the scrolling credits, tutorial paging with its step that waits for a tenant, and
 * tooltips, warning icons and auto-renovation. Each test builds its own TestGame, drives it with
 * "call", "key", "mouse", "toggle" and "frames" or "seconds" commands, reads the game scripts'
 * fields and the "screen" dump to check the outcome, and ends with game.NoExceptions().
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class MenuTests
	{
		[Fact]
		public void Job26_LeaveAGameToTheMainMenu_ThenQuit()
		{
			using var game = new TestGame();
			game.NewGame();
			var mm = TestGame.Find<mainMenuScript>();
			game.Run("key Escape");
			// Escape in a running game shows menus[6]; LeaveGame then swaps it for the question in
			// menus[2], and No goes back to menus[6].
			Assert.True(mm.menus[6].activeSelf);
			game.Run("call mainMenuScript.BUTTON_LeaveGame", "frames 2");
			Assert.True(mm.menus[2].activeSelf);
			game.Run("call mainMenuScript.BUTTON_LeaveGame_No", "frames 2");
			Assert.True(mm.menus[6].activeSelf);
			// Yes from the running game shows menus[14] and keeps the session open; after two
			// seconds the old menu script is destroyed, so Unity's == null holds, and a demo-mode
			// game with the main menu takes its place.
			game.Run("call mainMenuScript.BUTTON_LeaveGame", "call mainMenuScript.BUTTON_LeaveGame_Yes", "frames 2");
			Assert.True(mm.menus[14].activeSelf);
			Assert.False(game.Session.Quit);
			game.Run("seconds 2");
			Assert.True(mm == null);
			Assert.True(TestGame.Find<mainScript>().DEMOMODE);
			Assert.Contains("New game", game.Run("screen"));
			// The same LeaveGame and Yes pair on the main menu ends the session instead of loading
			// a new scene.
			game.Run("call mainMenuScript.BUTTON_LeaveGame", "call mainMenuScript.BUTTON_LeaveGame_Yes");
			Assert.True(game.Session.Quit);
			game.NoExceptions();
		}

		[Fact]
		public void Job27_CreditsShowAndScrollTheCreditsText_EscapeLeaves()
		{
			using var game = new TestGame();
			game.Run("frames 60", "call mainMenuScript.BUTTON_Credits", "frames 2");
			var mm = TestGame.Find<mainMenuScript>();
			Assert.True(mm.menus[3].activeSelf);
			Assert.Contains("Game design and programming", game.Run("screen"));
			var credits = (RectTransform)GameObject.Find("CreditsText").transform;
			float y = credits.anchoredPosition.y;
			game.Run("seconds 2");
			// Over two seconds the text rises by 55 to 65 units, about 27 to 33 a second.
			Assert.InRange(credits.anchoredPosition.y - y, 55, 65);
			game.Run("key Escape");
			Assert.False(mm.menus[3].activeSelf);
			Assert.True(mm.menus[1].activeSelf);
			game.Run("call mainMenuScript.BUTTON_Credits", "frames 1");
			// Reopening the credits puts the text back to within one unit of where it first
			// started.
			Assert.True(credits.anchoredPosition.y < y + 1);
			game.NoExceptions();
		}

		[Fact]
		public void Job28_TutorialNextBackClose_AndTheWaitingStepAdvancesWhenAFirstTenantMovesIn()
		{
			using var game = new TestGame();
			game.NewGame();
			var menu = TestGame.Find<menuScript>();
			var tut = TestGame.Find<tutorialScript>();
			var tS = TestGame.Find<textScript>();
			Assert.True(menu.guiObjects[345].activeSelf);
			Assert.Contains("TutorialPage: 1 / 24", game.Run("screen"));
			// Back on the first page leaves the step at 0, so Back, Next, Next, Back runs 0, 0, 1,
			// 2, 1 and ends on page 2, which shows tutorial[1].
			game.Run("call tutorialScript.BUTTON_Back", "call tutorialScript.BUTTON_Next", "call tutorialScript.BUTTON_Next", "call tutorialScript.BUTTON_Back");
			var screen = game.Run("screen");
			Assert.Contains("TutorialText: " + tS.tutorial[1], screen);
			Assert.Contains("TutorialPage: 2 / 24", screen);
			// step 21 of 24 waits for the player: no Next button; a first tenant moving into an office turns the page
			tut.step = 19;
			// Next from step 19 reaches step 20, the waiting page, on which the Next button
			// guiObjects[2] is hidden.
			game.Run("call tutorialScript.BUTTON_Next");
			Assert.False(tut.guiObjects[2].activeSelf);
			var map = TestGame.Find<mapScript>();
			// CreateSimpleBuilding runs as a coroutine; two frames pass before the office is
			// placed on its floor.
			map.StartCoroutine(map.CreateSimpleBuilding());
			game.Run("frames 2");
			map.disableCosts = map.disableContructionTime = true;
			map.CreateObject(3, 135, 11, false);
			map.disableCosts = map.disableContructionTime = false;
			game.Run("frames 2");
			var office = map.mapObjectScript[135, 11];
			// FindNewMieter is started again on each frame, up to 300 times, until the office has
			// a tenant; that move-in is what takes the tutorial from step 20 to 21.
			for (int n = 0; n < 300 && !office.myMieter; n++) { office.StartCoroutine(office.FindNewMieter()); game.Run("frames 1"); }
			Assert.True(office.myMieter);
			Assert.Equal(21, tut.step);
			Assert.Contains("TutorialText: " + tS.tutorial[21], game.Run("screen"));
			game.Run("call tutorialScript.BUTTON_Close_Tutorial");
			Assert.False(menu.guiObjects[345].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void Job29_TooltipsAndKeyHints_WarningIconsJumpToTheirRooms_AutoRenovation()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var mS = TestGame.Find<mainScript>();
			var tS = TestGame.Find<textScript>();
			var tooltip = TestGame.Find<tooltipMainScript>();
			var cam = Camera.main.transform;
			// Reads a warning icon's Image colour: a lit icon is compared with menu.colors[7], an
			// idle one with black.
			System.Func<int, Color> icon = i => menu.guiObjects[i].GetComponent<Image>().color;

			// hovering the money shows its tooltip after half a second; the in-game menu's button names its key; leaving hides it
			game.Run("mouse 300 1030", "frames 20");
			Assert.False(tooltip.tooltipMain.activeSelf);
			game.Run("frames 20");
			Assert.True(tooltip.tooltipMain.activeSelf);
			Assert.Contains(tS.text[1], tooltip.tooltipText.GetComponent<Text>().text);
			// Hovered for 40 frames, the button at 1820, 1030 puts its key name, keys[0], on the
			// screen.
			Assert.Contains("TxtKey: " + tS.keys[0], game.Run("mouse 1820 1030", "frames 40", "screen"));
			game.Run("mouse 960 540", "frames 5");
			Assert.False(tooltip.tooltipMain.activeSelf);

			// an office on the starter building's floor without a tenant: the no-tenant icon flashes, its button jumps there
			var office = game.Room(3, 135, 11);
			game.Run("frames 30");
			Assert.Equal(menu.colors[7], icon(71));
			Assert.Equal(Color.black, icon(291));
			// The argument picks the warning: 0 jumps to the room without a tenant, 2 to the room
			// under construction, 1 to the damaged room.
			game.Run("call menuScript.BUTTON_KeinMieter 0");
			// The camera centres on the room: 135 + mySize * 0.5 - 0.5, so a width of 4 would give
			// 136.5.
			Assert.Equal(135 + office.mySize * 0.5f - 0.5f, cam.position.x);
			// a room under construction: the building icon; the office's tenant moves in and the no-tenant icon stops
			var hotel = game.Room(8, 140, 11, false);
			for (int n = 0; n < 300 && !office.myMieter; n++) { office.StartCoroutine(office.FindNewMieter()); game.Run("frames 1"); }
			game.Run("frames 30");
			Assert.Equal(menu.colors[7], icon(291));
			Assert.Equal(Color.black, icon(71));
			game.Run("call menuScript.BUTTON_KeinMieter 2");
			Assert.Equal(140 + hotel.mySize * 0.5f - 0.5f, cam.position.x);

			// a worn-out office: the damage icon; with auto-renovation on, it is renovated and paid for
			office.zustand = 0;
			// After 40 frames the worn office is under renovation and the damage icon 147 is lit.
			game.Run("frames 40");
			Assert.True(office.isOnRenovierung);
			Assert.Equal(menu.colors[7], icon(147));
			// The camera is moved away first, so the jump to the office shows in its x.
			cam.position = new Vector3(100, 22, -40);
			game.Run("call menuScript.BUTTON_KeinMieter 1");
			Assert.Equal(135 + office.mySize * 0.5f - 0.5f, cam.position.x);
			long money = mS.money;
			// Auto-renovation is switched on and confirmed with Yes; within 40 frames the office
			// is back at 100, the renovation cost is taken from the money and icon 147 turns
			// black.
			game.Run("call mainMenuScript.BUTTON_Options", "toggle elementsOptions[37] on", "call mainMenuScript.TOGGLE_AutoRenovierung", "call mainMenuScript.BUTTON_Options_Yes", "frames 40");
			Assert.False(office.isOnRenovierung);
			Assert.Equal(100f, office.zustand);
			Assert.Equal(money - office.CalcRenovierungskosten(), mS.money);
			Assert.Equal(Color.black, icon(147));
			game.NoExceptions();
		}
	}
}
