/*
 * Starts the program with only frames run and checks the main menu text, the demo flag and that
 * the map cell at x 50, row 5 holds sand.
 */
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void Job1_StartOpensTheMainMenuOverTheSandDemoMap()
		{
			using var game = new TestGame();
			var screen = game.Run("frames 60", "screen");
			Assert.Contains("New game", screen);
			Assert.Contains("Quit game", screen);
			var mS = TestGame.Find<mainScript>();
			Assert.True(mS.DEMOMODE);
			var map = TestGame.Find<mapScript>();
			Assert.Equal(0, map.mapTyp[50, 5]);
			Assert.NotNull(map.mapObjectScript[50, 5]);
			Assert.True(map.mapObjectScript[50, 5].isSand);
			game.Run("frames 540");
			// After 540 more frames the command loop still answers, and an unknown name gives an
			// error line instead of stopping the session.
			Assert.StartsWith("no such script, element, method or key", game.Run("dropdown noSuchName 1"));	// a mistyped name says so, the loop goes on
			game.NoExceptions();
		}
	}
}
