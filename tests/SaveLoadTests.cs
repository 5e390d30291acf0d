/*
 * Checks the save slots end to end through the menu commands: saving a named game to a slot, the
 * overwrite prompt, deleting, and loading in a restarted session that uses the same folder. Files
 * land in TestGame's temporary save folder as savegame plus the slot number, and the end-of-day
 * autosave writes slot 0.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class SaveLoadTests
	{
		/// <summary>
		/// Walks all Text components under the main menu, inactive ones included, and takes the one
		/// whose parent is Button_Slot plus the slot number inside the named panel; First throws
		/// when none matches.
		/// </summary>
		static string SlotText(string panel, int slot) { return GameObject.Find("UI_MAINMENU").GetComponentsInChildren<UnityEngine.UI.Text>(true).First(t => t.transform.parent.name == "Button_Slot" + slot && t.transform.parent.parent.name == panel).text; }

		static void NewNamedGame(TestGame game, string name)
		{
			// The name goes into input field 19 and toggle 50 is switched on, the same toggle
			// StarterGame uses; three seconds run before returning.
			game.Run("frames 60", "call mainMenuScript.BUTTON_NewGame", "input elementsOptions[19] " + name, "toggle elementsOptions[50] on", "call mainMenuScript.BUTTON_NewGame_Start", "frames 2", "call menuScript.BUTTON_Close_WelcomeMessage", "seconds 3");
		}

		[Fact]
		public void Job24_SaveToASlot_OverwriteAsks_DeleteRemovesIt()
		{
			using var game = new TestGame();
			NewNamedGame(game, "Turm Drei");
			game.Run("call mainMenuScript.BUTTON_InGame_Save", "call mainMenuScript.BUTTON_SaveGame 3", "frames 2");
			var file = Path.Combine(game.SaveFolder, "savegame3.txt");
			Assert.True(File.Exists(file));
			game.Run("call mainMenuScript.BUTTON_InGame_Save", "frames 2");
			Assert.Equal("Turm Drei", SlotText("elementsOptions[21]", 3));
			var mm = TestGame.Find<mainMenuScript>();
			// Saving to an occupied slot opens menu 12 instead of writing at once; Yes closes it.
			game.Run("call mainMenuScript.BUTTON_SaveGame 3", "frames 2");
			Assert.True(mm.menus[12].activeSelf);
			game.Run("call mainMenuScript.BUTTON_Ueberschreiben_Yes", "frames 2");
			Assert.False(mm.menus[12].activeSelf);
			game.Run("call mainMenuScript.BUTTON_InGame_Save", "call mainMenuScript.BUTTON_Save_Delete 3", "call mainMenuScript.BUTTON_Save_Delete_Yes", "frames 2");
			Assert.False(File.Exists(file));
			// Deleting also clears the slot's stored name to an empty string.
			Assert.Equal("", TestGame.Find<settingsScript>().saveNames[3]);
			game.NoExceptions();
		}

		[Fact]
		public void Job25_LoadBringsTheTowerMoneyTimeAndPeopleBack_AndMidnightAutosaves()
		{
			using var game = new TestGame();
			NewNamedGame(game, "Turm Vier");
			var mS = TestGame.Find<mainScript>();
			mS.money = 123456;
			game.Run("frames 2", "call mainMenuScript.BUTTON_InGame_Save", "call mainMenuScript.BUTTON_SaveGame 4", "frames 2");
			// Only Object-tagged objects that are not sand count, so the demo sand does not
			// inflate the room count.
			int rooms = GameObject.FindGameObjectsWithTag("Object").Count(g => !g.GetComponent<objectScript>().isSand);
			// Compared in whole minutes, dropping the fraction of the clock.
			int uhrzeit = (int)mS.uhrzeit, day = mS.day;
			Assert.True(rooms > 0);

			game.Restart();
			game.Run("frames 60", "call mainMenuScript.BUTTON_LoadGame 4", "frames 30");
			// Fetched again because Restart built a new session.
			mS = TestGame.Find<mainScript>();
			Assert.False(mS.DEMOMODE);
			Assert.Equal("Turm Vier", mS.towerName);
			Assert.Equal(123456, mS.money);
			Assert.Equal(day, mS.day);
			Assert.Equal(uhrzeit, (int)mS.uhrzeit);
			Assert.Equal(rooms, GameObject.FindGameObjectsWithTag("Object").Count(g => !g.GetComponent<objectScript>().isSand));
			Assert.False(TestGame.Find<mainMenuScript>().menus[11].activeSelf);
			Assert.Contains("$123,456", game.Run("screen"));

			// Ending a day by hand triggers the autosave.
			game.Run("call mainScript.EinTagVergangen", "frames 2");
			Assert.True(File.Exists(Path.Combine(game.SaveFolder, "savegame0.txt")));
			game.NoExceptions();
		}
	}
}
