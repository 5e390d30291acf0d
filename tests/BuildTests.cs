/*
 * These tests drive a fresh TestGame through scripted commands (menu calls, a cursor tile, a
 * click, frame and second steps) and then read the map grids, money and room objects directly to
 * check placing, paying for, constructing and demolishing rooms. Each test owns its game through a
 * using declaration, starts from StarterGame and ends with game.NoExceptions().
 */
using Xunit;

namespace Game.Tests
{
	public class BuildTests
	{

		[Fact]
		public void Job7_PickAnOfficeAndPlaceIt_TheCostIsBooked_WorkersFinishIt()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var map = TestGame.Find<mapScript>();
			long money = mS.money;
			// The build menu is opened before BUTTON_Build picks type 3. The tile command moves
			// the cursor to x 132, y 11, the click places the room, and two frames pass before
			// anything is read.
			game.Run("call menuScript.EnableBuildMenu 0", "call menuScript.BUTTON_Build 3", "tile 132 11", "click", "frames 2");
			var office = map.mapObjectScript[132, 11];
			Assert.Equal(3, map.mapTyp[132, 11]);
			Assert.Equal(3, office.typ);
			// The expected charge comes from the placed object's own preis, so the test holds for
			// any price.
			Assert.Equal(money - office.preis, mS.money);
			Assert.True(office.constructTimer >= 0);
			var lobby = game.Room(1, 153, 10, false);	// the lobby grows by a tile: its new end, an entrance, is built too
			game.Run("call menuScript.SetSpeedToggle 3");
			// This waits at most 60 seconds at speed toggle 3 and stops as soon as both timers are
			// negative. A stuck build then fails the asserts below instead of looping forever.
			for (int i = 0; i < 60 && (office.constructTimer >= 0 || lobby.constructTimer >= 0); i++) game.Run("seconds 1");
			Assert.True(office.constructTimer < 0);
			Assert.True(lobby.constructTimer < 0);
			game.NoExceptions();
		}

		[Fact]
		public void Build_TooLittleMoneyIsRefusedWithItsReason_AndBuildsNothing()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var map = TestGame.Find<mapScript>();
			var tS = TestGame.Find<textScript>();
			mS.money = 100;
			// With only 100 money the same placement is refused. The cell keeps the value 2, which
			// is also what demolition leaves behind in Job8, and no money is taken.
			game.Run("call menuScript.EnableBuildMenu 0", "call menuScript.BUTTON_Build 3", "tile 132 11", "click", "frames 2");
			Assert.Equal(2, map.mapTyp[132, 11]);
			Assert.Equal(100, mS.money);
			// The reason is matched as the text entry tS.text[116] inside the screen dump, not as
			// a literal.
			Assert.Contains(tS.text[116], game.Run("screen"));
			game.NoExceptions();
		}

		[Fact]
		public void Job8_DemolishModeRemovesARoomAndFreesItsCells()
		{
			using var game = new TestGame();
			game.StarterGame();
			var map = TestGame.Find<mapScript>();
			game.Run("call menuScript.EnableBuildMenu 0", "call menuScript.BUTTON_Build 3", "tile 132 11", "click", "call menuScript.SetSpeedToggle 3");
			var office = map.mapObjectScript[132, 11];
			for (int i = 0; i < 60 && office.constructTimer >= 0; i++) game.Run("seconds 1");
			var menu = TestGame.Find<menuScript>();
			int prestige = menu.prestigeGesamt;
			// The two cursor positions off the map are only hovered, never clicked. The later
			// click on x 133, inside the office that starts at 132, is what demolishes it.
			game.Run("call menuScript.BUTTON_Demolish", "tile 300 11", "frames 2", "tile 140 120", "frames 2");	// the cursor past the map's right and top edges: nothing to demolish
			game.Run("tile 133 11", "click", "frames 5");
			// Assert.False relies on the Unity object converting to false once it is destroyed.
			// Its prestige and mySize are still read below.
			Assert.False(office);
			Assert.Equal(prestige - office.prestige, menu.prestigeGesamt);	// the room's prestige goes with it
			for (int x = 132; x < 132 + office.mySize; x++) Assert.Equal(2, map.mapTyp[x, 11]);
			game.NoExceptions();
		}
	}
}
