/*
 * These tests check the game's economy by scripting menu input and then reading game fields and
 * the "screen" dump. The fields checked include money, clock, day, XP, level, stars, unlocks and
 * the per-hour bookings. Many tests jump the clock by writing mS.uhrzeit (minutes of the day, so 6
 * * 60 is 06:00) to a fixed hour and then run a few frames so that hour's booking fires. They then
 * compare the stats arrays, the message panels and their texts. The Text helper reads the Text
 * component of a panel or of one of its named children.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class EconomyTests
	{
		/// <summary>
		/// With no child name, this reads the Text on g itself; otherwise it reads the Text on the
		/// child that transform.Find returns.
		/// </summary>
		static string Text(GameObject g, string child = null) { return (child == null ? g : g.transform.Find(child).gameObject).GetComponent<Text>().text; }

		// ---- job 4: new game
		[Fact]
		public void Job4_NewGameStartLeavesTheMenuWithNameAmbienceDifficultyPlotsAndStarterBuilding()
		{
			using var game = new TestGame();
			// Sixty frames let the main menu start up before the new-game options are opened.
			game.Run("frames 60", "call mainMenuScript.BUTTON_NewGame");
			var mm = TestGame.Find<mainMenuScript>();
			Assert.NotEmpty(mm.elementsOptions[19].GetComponent<InputField>().text);	// a random name is offered
			var difficulty = mm.elementsOptions[18].GetComponent<Dropdown>();
			Assert.Equal("Normal", difficulty.options[difficulty.value].text);	// the new-game menu shows Normal and plays it
			Assert.Equal(1, mm.schwierigkeit);
			// The ambience and difficulty dropdowns are each followed by an explicit call to their
			// handler. elementsOptions[39] is changed with no call and is only read when the game
			// starts.
			game.Run("input elementsOptions[19] Sky Palace", "dropdown elementsOptions[40] 2", "call mainMenuScript.DROPDOWN_Ambience",
				"dropdown elementsOptions[18] 2", "call mainMenuScript.DROPDOWN_Schwierigkeit", "dropdown elementsOptions[39] 2",
				"toggle elementsOptions[50] on", "call mainMenuScript.BUTTON_NewGame_Start", "frames 5");
			var mS = TestGame.Find<mainScript>();
			var map = TestGame.Find<mapScript>();
			Assert.False(mm.IsMainMenuActiv());
			Assert.False(mS.DEMOMODE);
			Assert.Equal(1, mS.day);
			// A uhrzeit of 360 minutes is 06:00, which the screen check below expects at
			// guiObjects[3].
			Assert.InRange(mS.uhrzeit, 360f, 361f);
			Assert.Equal(100000, mS.money);	// the starter building is free
			Assert.Equal("Sky Palace", mS.towerName);
			Assert.Equal(mS.ambienceFogColors[2], mS.fog_ColorSet);
			Assert.Equal(150, mS.starUnlockAmount[0]);	// difficulty 2: 50 * 3
			Assert.True(mS.unlock[54] && mS.unlock[61] && mS.unlock[76]);
			Assert.False(mS.unlock[8]);
			Assert.Equal(new[] { false, false, true, true, true, true, false, false }, mS.grundstuecke_gekauft);	// 4 free plots
			// the starter building: lobby and floor x 130..152, stairs, maintenance, the three utilities
			Assert.Equal(1, map.mapTyp[130, 10]);
			Assert.Equal(1, map.mapTyp[152, 10]);
			Assert.Equal(2, map.mapTyp[140, 11]);
			// The stairs are found in mapTypTransport, a grid separate from mapTyp.
			Assert.Equal(5, map.mapTypTransport[146, 10]);
			Assert.Equal(54, map.mapTyp[142, 9]);
			Assert.Equal(78, map.mapTyp[147, 9]);
			Assert.Equal(77, map.mapTyp[149, 9]);
			Assert.Equal(76, map.mapTyp[151, 9]);
			var screen = game.Run("call menuScript.BUTTON_Close_WelcomeMessage", "frames 2", "screen");
			Assert.Contains("guiObjects[3]: 06:00", screen);
			Assert.Contains("guiObjects[42]: Sky Palace", screen);
			Assert.Contains("guiObjects[85]: Level 1", screen);
			game.NoExceptions();
		}

		[Fact]
		public void NewGame_GameSettingsUnlockAllGiveFiveStarsAndAMillion_SixFreePlots()
		{
			using var game = new TestGame();
			// Settings toggles 32, 34 and 35 are each reported to TOGGLE_Spieleinstellungen with
			// indexes 0, 2 and 3, then confirmed with the Yes button. With elementsOptions[39] at
			// 3 instead of job 4's 2, indexes 1 and 6 of grundstuecke_gekauft join the four free
			// plots.
			game.Run("frames 60", "call mainMenuScript.BUTTON_NewGame", "call mainMenuScript.BUTTON_Spieleinstellungen",
				"toggle elementsOptions[32] on", "call mainMenuScript.TOGGLE_Spieleinstellungen 0",
				"toggle elementsOptions[34] on", "call mainMenuScript.TOGGLE_Spieleinstellungen 2",
				"toggle elementsOptions[35] on", "call mainMenuScript.TOGGLE_Spieleinstellungen 3",
				"call mainMenuScript.BUTTON_Spieleinstellungen_Yes", "dropdown elementsOptions[39] 3", "call mainMenuScript.BUTTON_NewGame_Start", "frames 3");
			var mS = TestGame.Find<mainScript>();
			// Passing Assert.True as a method group checks every entry of unlock.
			Assert.All(mS.unlock, Assert.True);
			Assert.Equal(5, mS.stars);
			Assert.Equal(1000000, mS.money);
			Assert.Equal(new[] { false, true, true, true, true, true, true, false }, mS.grundstuecke_gekauft);
			game.NoExceptions();
		}

		// ---- job 5: clock and speed
		[Fact]
		public void Job5_SpeedTogglesPauseAndRunTheClock_TheDayRollsWithItsMessage()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			float t = mS.uhrzeit;
			game.Run("seconds 3");
			Assert.Equal(1, mS.speed);
			// At speed 1, three seconds move the clock by about 3 minutes: one game minute per
			// second.
			Assert.InRange(mS.uhrzeit - t, 2.9f, 3.1f);
			// Toggle 6 with SetSpeed pauses the game. One frame lets the pause take hold before t
			// is read, so the clock must then stay exactly equal.
			game.Run("toggle guiObjects[6] on", "call menuScript.SetSpeed", "frames 1");
			t = mS.uhrzeit;
			game.Run("seconds 2");
			Assert.Equal(0, mS.speed);
			Assert.Equal(t, mS.uhrzeit);
			game.Run("toggle guiObjects[8] on", "call menuScript.SetSpeed", "seconds 6");
			Assert.Equal(5, mS.speed);
			// At speed 5, six seconds make 5 * 6 = 30 minutes.
			Assert.InRange(mS.uhrzeit - t, 29.5f, 30.5f);
			t = mS.uhrzeit;
			game.Run("toggle guiObjects[39] on", "call menuScript.SetSpeed", "seconds 4");
			Assert.Equal(15, mS.speed);
			// At speed 15, four seconds make 15 * 4 = 60 minutes, a full hour.
			Assert.InRange(mS.uhrzeit - t, 59f, 61f);
			Assert.True(mS.uhrzeitTrigger[7]);	// the hour rolled
			// This is 1439, one minute before midnight. One second at speed 15 reaches about 1454,
			// which wraps to about 14. That gives day 2, weekday 1 and a clock inside 0..60.
			mS.uhrzeit = 24 * 60 - 1;
			var screen = game.Run("seconds 1", "screen");
			Assert.Equal(2, mS.day);
			Assert.Equal(1, mS.wochentag);
			Assert.InRange(mS.uhrzeit, 0f, 60f);
			Assert.False(mS.uhrzeitTrigger[7]);	// the hours start again
			Assert.Contains("guiObjects[168]: Tue", screen);
			Assert.Contains("guiObjects[286]: Tuesday", screen);	// the new-day message
			game.NoExceptions();
		}

		[Fact]
		public void Clock_TheFourDayWeekWrapsFromSundayToMonday()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			mS.wochentag = 3;
			// Weekday 3 is set together with a clock a hundredth of a minute before midnight, so
			// three frames cross midnight and the weekday wraps to 0.
			mS.uhrzeit = 24 * 60 - 0.01f;
			var screen = game.Run("frames 3", "screen");
			Assert.Equal(0, mS.wochentag);
			Assert.Contains("guiObjects[168]: Mon", screen);
			Assert.Contains("guiObjects[286]: Monday", screen);
			game.NoExceptions();
		}

		// ---- job 6: the fixed hours
		[Fact]
		public void Job6_FixedHoursBookRevenueXpRentMaintenanceAndHotelCheckout()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			var office = game.Room(3, 131, 11);
			var snack = game.Room(16, 136, 11);
			var hotel = game.Room(8, 140, 11);
			// Office and hotel each get an occupant, so the rent, XP and hotel checkout bookings
			// have someone to count.
			office.CreateMieter(-1);
			hotel.CreateMieter(-1);
			// day 1 books nothing; the day rolls
			mS.uhrzeit = 24 * 60 - 0.01f;
			game.Run("frames 3");
			Assert.Equal(2, mS.day);

			// The snack bar's 450 in sales is set just before the 3:00 booking. That booking
			// copies it to stats_attraktion_tage[29] and to umsatzGestern and shows it formatted
			// by GetMoney.
			snack.umsatz = 450;
			mS.uhrzeit = 3 * 60;
			game.Run("frames 3");
			Assert.True(menu.guiObjects[81].activeSelf);
			Assert.Equal(450, mS.stats_attraktion_tage[29]);
			Assert.Equal("$" + mS.GetMoney(450), Text(menu.guiObjects[81], "Text_KundenUmsatzMessage"));
			Assert.Equal(450, snack.umsatzGestern);

			mS.uhrzeit = 4 * 60;
			game.Run("frames 3");
			Assert.True(menu.guiObjects[93].activeSelf);	// the XP message
			Assert.Equal(15, mS.xp_mieter);	// one tenant paying rent

			// The rent is read before the 6:00 booking, so the expected amount is this office's
			// own miete.
			int rent = office.miete;
			mS.uhrzeit = 6 * 60;
			game.Run("frames 3");
			Assert.True(menu.guiObjects[43].activeSelf);
			Assert.Equal(rent, mS.stats_miete[29]);
			Assert.Equal("$" + mS.GetMoney(rent), Text(menu.guiObjects[43], "Text_MieteMessage"));

			mS.uhrzeit = 7 * 60;
			game.Run("frames 3");
			Assert.True(menu.guiObjects[44].activeSelf);
			int costs = mS.stats_unterhaltungskosten[29];
			Assert.True(costs > 0);	// the maintenance office, the utilities and the rooms
			Assert.Equal("$" + mS.GetMoney(costs), Text(menu.guiObjects[44], "Text_UntKostenMessage"));

			mS.tagesUmsatzHotel = 300;	// what the guest paid
			mS.uhrzeit = 9 * 60;
			game.Run("frames 3");
			Assert.True(menu.guiObjects[299].activeSelf);
			// The checkout panel shows the 300 set above, and the 9:00 booking clears
			// tagesUmsatzHotel back to 0.
			Assert.Equal("$300", Text(menu.guiObjects[299], "Text_Num"));
			Assert.Equal(0, mS.tagesUmsatzHotel);
			Assert.Equal(-1, hotel.mieterID);	// the guest checked out
			Assert.True(hotel.hotelSchmutzig);
			game.NoExceptions();
		}

		[Fact]
		public void Rent_IsNotBookedOnDayOne_ATenantWithoutPowerPaysAndMovesOutAsANotice()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			var office = game.Room(3, 131, 11);	// no lobby, no power: the tenant will leave
			office.CreateMieter(-1);
			long money = mS.money;
			// The 06:00 trigger is cleared so that setting uhrzeit to exactly 360 fires the rent
			// hour. It is cleared again below to run the same hour on day 2 without moving the
			// clock.
			mS.uhrzeitTrigger[6] = false;
			mS.uhrzeit = 6 * 60;
			game.Run("frames 3");
			Assert.Equal(money, mS.money);	// day 1: no rent
			Assert.NotEqual(-1, office.mieterID);
			// The day is written directly instead of rolling the clock past midnight.
			mS.day = 2;
			mS.uhrzeitTrigger[6] = false;
			game.Run("frames 3");
			Assert.Equal(office.miete, mS.stats_miete[29]);	// paid on the day it leaves
			Assert.Equal(-1, office.mieterID);
			Assert.Equal(1, mS.kuendigungen);
			game.NoExceptions();
		}

		// ---- job 19: XP, levels, stars
		[Fact]
		public void Job19_DailyXpLevelsUpWithMoney_AndTheFirstStarShowsItsPopup()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			// Ten visitors add 10 XP at 04:00, so (NeedXP - 5) + 10 passes the threshold and
			// leaves 5 XP at level 2.
			mS.xp = mS.NeedXP() - 5;
			mS.besucher = 10;	// visitors give 1 XP each
			long money = mS.money;
			mS.uhrzeit = 4 * 60;
			game.Run("frames 3");
			Assert.Equal(2, mS.level);
			Assert.Equal(5, mS.xp);
			Assert.Equal(1, mS.skillpoints);
			Assert.Equal(money + 30000, mS.money);	// 20000 + 5000 * level 2
			Assert.True(menu.guiObjects[93].activeSelf);
			Assert.True(menu.guiObjects[95].activeSelf);
			Assert.False(menu.guiObjects[94].activeSelf);
			// Four seconds let the level-up and XP messages show before the screen dump is read.
			var screen = game.Run("seconds 4", "screen");
			Assert.Contains("guiObjects[349]: + $30,000", screen);
			Assert.Contains("guiObjects[89]: + 10 XP", screen);
			Assert.Contains("guiObjects[92]: 10 XP", screen);
			Assert.Contains("guiObjects[85]: Level 2", screen);

			mS.starUnlockAmount[0] = 0;	// the tower reaches the first star's people and prestige
			mS.starUnlockAmountPrestige[0] = 0;
			game.Run("frames 2");
			Assert.Equal(1, mS.stars);
			Assert.True(menu.guiObjects[62].activeSelf);
			Assert.True(menu.guiObjects[57].activeSelf);
			Assert.False(menu.guiObjects[58].activeSelf);
			Assert.Equal(menu.colors[6], menu.guiObjects[51].GetComponent<Image>().color);
			Assert.Equal(Color.black, menu.guiObjects[52].GetComponent<Image>().color);
			game.NoExceptions();
		}

		[Fact]
		public void CalcXP_NoticesNeverMakeXpNegative_EnoughXpForTwoLevelsPaysBothLevelUps()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			mS.besucher = 10;
			mS.kuendigungen = 3;	// -75 XP
			mS.CalcXP();
			game.Run("frames 2");
			// Ten visitors give +10 and three notices give -75, which comes to -65. XP is held at
			// 0, while xp_kuendigungen records the full 75.
			Assert.Equal(0, mS.xp);
			Assert.Equal(75, mS.xp_kuendigungen);
			Assert.False(mS.xp_newLevel);
			Assert.True(menu.guiObjects[94].activeSelf);
			Assert.False(menu.guiObjects[350].activeSelf);

			long money = mS.money;
			mS.xp = 6750 + 9000;	// level 1 and level 2 need 6750 and 9000 on Normal
			mS.CalcXP();
			Assert.Equal(3, mS.level);
			Assert.Equal(0, mS.xp);
			Assert.Equal(2, mS.skillpoints);
			// Each level-up pays 20000 + 5000 * new level: 30000 for level 2 and 35000 for level
			// 3.
			Assert.Equal(30000 + 35000, mS.levelUpMoney);
			Assert.Equal(money + 65000, mS.money);
			game.NoExceptions();
		}

		// ---- job 20: unlocks
		[Fact]
		public void Job20_LevelsUnlockOneTypeEach_ARoomCountUnlocks_EachWithItsPopup()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			// Every unlock message below is read from this one popup.
			var popup = menu.guiObjects[40];
			// Each wait of 1.1 seconds gives the unlock check time to run.
			game.Run("seconds 1.1");
			Assert.False(popup.activeSelf);	// the start unlocks come without a popup
			var map = TestGame.Find<mapScript>();
			// The chained assignment sets the money and also keeps the same value to compare after
			// the refused build.
			long money = mS.money = 1000000;
			game.Run("call menuScript.EnableBuildMenu 0", "call menuScript.BUTTON_Build 60", "tile 131 11", "click", "frames 2");
			Assert.Equal(2, map.mapTyp[131, 11]);	// a locked type is not picked: nothing built, nothing paid
			Assert.Equal(money, mS.money);
			// The level is written directly instead of earned through XP.
			mS.level = 2;
			game.Run("seconds 1.1");
			Assert.True(mS.unlock[60]);
			// The build menu is still open from the first attempt, so only the type is picked
			// again.
			game.Run("call menuScript.BUTTON_Build 60", "tile 131 11", "click", "frames 2");
			Assert.Equal(60, map.mapTyp[131, 11]);	// once unlocked, it builds
			Assert.False(mS.unlock[50]);
			Assert.True(popup.activeSelf);
			Assert.Equal("New room unlocked: Museum", Text(popup, "Text_Unlock"));
			popup.SetActive(false);	// its close button
			// Level 4 unlocks two types at once, but only one popup is shown at a time. The second
			// text appears one frame after the first popup is closed.
			mS.level = 4;
			game.Run("seconds 1.1");
			Assert.True(mS.unlock[50] && mS.unlock[13]);
			Assert.False(mS.unlock[52]);
			Assert.Equal("New room unlocked: Fire Wall", Text(popup, "Text_Unlock"));
			popup.SetActive(false);
			game.Run("frames 1");
			Assert.Equal("New room unlocked: Laundromat", Text(popup, "Text_Unlock"));
			popup.SetActive(false);

			Assert.False(mS.unlock[71]);
			game.Room(8, 131, 11);	// the first hotel room unlocks hotel cleaning
			game.Run("seconds 1.1");
			Assert.True(mS.unlock[71]);
			Assert.True(popup.activeSelf);
			Assert.Equal("New room unlocked: Hotel Cleaning", Text(popup, "Text_Unlock"));
			game.NoExceptions();
		}
	}
}
