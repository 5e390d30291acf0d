/*
 * Checks that option changes confirmed with Yes are written to settings.txt in the harness's save
 * folder and hold after a restart, that No drops an unconfirmed change, and that switching the
 * language reloads the text tables. Each control is set with a "toggle" or "dropdown" command and
 * its handler is then called on its own, before Yes or No closes the options.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class OptionsTests
	{
		[Fact]
		public void Job2_OptionsConfirmedHoldAfterARestart_AndNoReloadsThem()
		{
			using var game = new TestGame();
			game.Run("frames 60", "call mainMenuScript.BUTTON_Options", "frames 30", "toggle elementsOptions[5] off", "call mainMenuScript.TOGGLE_Blur", "toggle elementsOptions[12] off", "call mainMenuScript.TOGGLE_Occlusion", "toggle elementsOptions[14] off", "call mainMenuScript.TOGGLE_Fullscreen", "dropdown elementsOptions[42] 4", "call mainMenuScript.DROPDOWN_CpuSpeed", "call mainMenuScript.BUTTON_Options_Yes", "frames 5");
			Assert.True(File.Exists(Path.Combine(game.SaveFolder, "settings.txt")));
			var settings = TestGame.Find<settingsScript>();
			Assert.False(settings.blur);
			Assert.False(settings.occlusion);
			Assert.False(Screen.fullScreen);	// the resolution is applied windowed
			// With 401 visible people, SetTickRate chooses its heaviest throttle, a
			// tickTimerCharsVisible of 0.06.
			TestGame.Find<mapScript>().arrCharsScriptsVisible = new charScript[401];
			settings.SetTickRate();
			Assert.Equal(0.06f, TestGame.Find<mainScript>().tickTimerCharsVisible);	// over 400 people seen: the heaviest throttle
			// Blur is switched on but then dismissed with No, so settings.blur stays false.
			game.Run("call mainMenuScript.BUTTON_Options", "frames 30", "toggle elementsOptions[5] on", "call mainMenuScript.TOGGLE_Blur", "call mainMenuScript.BUTTON_Options_No", "frames 5");
			Assert.False(settings.blur);
			game.Restart();
			game.Run("frames 60");
			settings = TestGame.Find<settingsScript>();
			Assert.False(settings.blur);
			Assert.False(settings.occlusion);
			Assert.Equal(4, settings.cpuSpeed);
			// Bloom was never touched, so it is still true after the restart.
			Assert.True(settings.bloom);
			game.NoExceptions();
		}

		[Fact]
		public void Job3_SwitchingTheLanguageReloadsEveryText()
		{
			using var game = new TestGame();
			// Language index 1 gives the German texts and index 0 the English ones; tS.text is
			// refilled in both directions.
			game.Run("frames 60", "call mainMenuScript.BUTTON_Options", "frames 30", "dropdown elementsOptions[26] 1", "call mainMenuScript.BUTTON_Options_Yes", "frames 5");
			Assert.Contains("Neues Spiel", game.Run("screen"));
			var tS = TestGame.Find<textScript>();
			Assert.Equal("Mio.", tS.text[21]);
			game.Run("call mainMenuScript.BUTTON_Options", "frames 30", "dropdown elementsOptions[26] 0", "call mainMenuScript.BUTTON_Options_Yes", "frames 5");
			Assert.Contains("New game", game.Run("screen"));
			Assert.Equal("Not enough money!", tS.text[116]);
			Assert.NotEmpty(tS.rooms[3]);
			game.NoExceptions();
		}
	}
}
