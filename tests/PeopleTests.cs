/*
 * Drives a whole game session through TestGame's text commands to check tenants, visitors,
 * workers, land plots and skills, each test in a fresh game built either on the starter building
 * or as a plain new game. Tests place rooms with TestGame.Room, move the clock with "seconds" or
 * "frames" or by setting the time fields directly, then poll game state until a condition holds or
 * a time budget runs out. Tenant odds are measured by running objectScript.FindNewMieter to
 * completion many times, so the asserts compare counts, not single draws. Each test ends by
 * asserting that the engine logged no exceptions.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	public class PeopleTests
	{

		/// <summary>Runs the game a quarter second at a time until the condition holds; false when the time runs out.</summary>
		static bool RunUntil(TestGame game, Func<bool> done, float seconds)
		{
			// Each pass advances a quarter second of game time, so a budget of 40 seconds allows
			// at most 160 steps; the condition is checked before each step, so one that already
			// holds costs no game time.
			for (float t = 0; t < seconds; t += 0.25f)
			{
				if (done()) return true;
				game.Run("seconds 0.25");
			}
			// One more check after the last step, so a condition met during the final quarter
			// second still counts.
			return done();
		}

		/// <summary>One hourly search for a tenant (objectScript.FindNewMieter), run through at once; true when a tenant moved in.</summary>
		static bool SearchTenant(objectScript room)
		{
			// The enumerator is drained without yielding frames, so any waits inside it pass at
			// once and the whole search finishes within this call.
			var search = room.FindNewMieter();
			while (search.MoveNext()) { }
			// -1 marks a room without a tenant, so success is read from the room itself after the
			// search.
			return room.mieterID != -1;
		}

		// ---- job 9: tenants
		[Fact]
		public void Job9_AnEmptyOfficeFindsATenantWithinHours_WhoTakesTheStairsToItsDesk()
		{
			using var game = new TestGame();
			game.StarterGame();
			var map = TestGame.Find<mapScript>();
			var office = game.Room(3, 131, 11);
			// The stairs of the starter building sit at x 146 on floor 10 of the transport map;
			// their daily count shows whether the tenant walked through them.
			var stairs = map.mapObjectTransport[146, 10].GetComponent<objectScript>();
			Assert.Equal(-1, office.mieterID);
			// Integer math: a standard rent of 1000 gives 750.
			office.miete = office.standardMiete * 3 / 4;	// the cheap rent level
			game.Run("call menuScript.SetSpeedToggle 3");
			Assert.True(RunUntil(game, () => office.mieterID != -1, 40));	// within 10 hours
			// The tenant object is read only after the room reports one; its ID and roomID must
			// link back to the office both ways.
			var tenant = office.myMieterScript_;
			Assert.Equal(office.mieterID, tenant.ID);
			Assert.Equal(office.ID, tenant.roomID);
			Assert.True(tenant.IsMieter());
			// office hours: the tenant comes in by the lobby, climbs the stairs and sits at the desk (slot 0)
			Assert.True(RunUntil(game, () => tenant.inRoomID == office.ID, 40));
			Assert.Equal(0, tenant.slotID);
			// Sitting at the desk means standing exactly on the room's child S0, the same slot
			// that slotID 0 names.
			Assert.Equal(office.transform.Find("S0").position, tenant.transform.position);
			Assert.True(stairs.personenHeute > 0);
			game.NoExceptions();
		}

		[Fact]
		public void Tenants_NoTenantForARoomOutOfReachOrWithoutPower()
		{
			// Three cases must fail in all of 30 searches each, while the reachable room must
			// succeed at least once in 30 as a control.
			using var game = new TestGame();
			game.StarterGame();
			var map = TestGame.Find<mapScript>();
			var reachable = game.Room(3, 131, 11);
			// Ten type 2 pieces fill floor 12 from x 130 to 139 so the type 3 room can be placed
			// at x 131 on that floor.
			for (int x = 130; x < 140; x++) game.Room(2, x, 12);
			var noStairs = game.Room(3, 131, 12);	// floor 12 has no stairs up to it
			// The object at x 151 on floor 9 must supply power at first; the last case takes it
			// out of service.
			var plant = map.mapObjectScript[151, 9];
			Assert.True(plant.isStrom);
			Assert.False(noStairs.IsErreichbar());
			Assert.Equal(0, Enumerable.Range(0, 30).Count(i => SearchTenant(noStairs)));
			Assert.Contains(Enumerable.Range(0, 30), i => SearchTenant(reachable));
			// Removing the tenant leaves the reachable room empty for the search after the power
			// cut.
			reachable.RemoveMieter();
			var besideRuin = game.Room(3, 136, 11);
			game.Room(37, 140, 11);	// a burnt ruin right beside it
			Assert.Equal(0, Enumerable.Range(0, 30).Count(i => SearchTenant(besideRuin)));
			plant.zustand = 0;	// the power plant wears out and goes under renovation: no power
			// Half a second lets the game react to the zero condition and start the renovation
			// before the room's power flag is read.
			game.Run("seconds 0.5");
			Assert.True(plant.isOnRenovierung);
			Assert.True(reachable.keinStrom);
			Assert.Equal(0, Enumerable.Range(0, 30).Count(i => SearchTenant(reachable)));
			game.NoExceptions();
		}

		[Fact]
		public void Tenants_ACheapRoomFindsTenantsFarMoreOftenThanATooExpensiveOne()
		{
			using var game = new TestGame();
			game.StarterGame();
			// Each rent level gets 300 searches, with the tenant removed after every success so
			// the next search starts from an empty room.
			var office = game.Room(3, 131, 11);
			int Tenants(float rentLevel)
			{
				// The cast truncates: a standard rent of 1000 gives 750 at 0.75 and 1250 at 1.25.
				office.miete = (int)(office.standardMiete * rentLevel);	// the room panel's rent levels: 75 %, 100 %, 125 %
				int n = 0;
				for (int i = 0; i < 300; i++)
					if (SearchTenant(office)) { n++; office.RemoveMieter(); }
				return n;
			}
			int cheap = Tenants(0.75f), expensive = Tenants(1.25f);
			Assert.True(expensive > 0);
			// Integer math: with 40 successes at the high rent, the cheap rent needs more than 60;
			// requiring a nonzero count first keeps the ratio from passing on 0.
			Assert.True(cheap > expensive * 3 / 2, cheap + " vs " + expensive);
			game.NoExceptions();
		}

		[Fact]
		public void Tenants_ComplaintsDriveATenantOutAtSixWithTheLastComplaintAsReason_NoNewTenantThatDay()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var map = TestGame.Find<mapScript>();
			var office = game.Room(3, 131, 11);
			// The tenant is put in directly instead of through the search, so the test starts with
			// an occupied office.
			office.CreateMieter(-1);
			// a noisy, dirty, unsafe, shabby spot and a rent above the standard
			for (int x = 131; x < 135; x++) map.mapLaerm[x, 11] = map.mapSchmutz[x, 11] = map.mapSicherheit[x, 11] = map.mapQuality[x, 11] = 1;
			office.miete = (int)(office.standardMiete * 1.25f);
			// The flags are asserted right after the start without waiting, so this relies on the
			// coroutine setting them before its first yield.
			office.StartCoroutine(office.CalcUnzufriedenheit(true));
			Assert.True(office.beschwerde_laerm && office.beschwerde_schmutz && office.beschwerde_sicherheit && office.beschwerde_wohnqualitaet && office.beschwerde_mietpreis);
			Assert.Equal(2, office.GetUnzufriedenheitStatus());
			mS.day = 2;
			// Each pass re-arms the six o'clock trigger, puts the clock at 360 minutes and runs
			// two frames; up to 15 mornings are tried, stopping as soon as the tenant is gone,
			// since the move-out need not come on the first morning.
			for (int morning = 0; morning < 15 && office.mieterID != -1; morning++)
			{
				mS.uhrzeitTrigger[6] = false;
				mS.uhrzeit = 6 * 60;
				game.Run("frames 2");
			}
			Assert.Equal(-1, office.mieterID);
			// Exactly one notice is counted, so the repeated mornings did not evict twice.
			Assert.Equal(1, mS.kuendigungen);
			Assert.Equal(433, office.auszugsgrundTextzeile);	// "the rent is too high" outweighs the others
			Assert.True(office.keinenNeuenMieterErlauben);
			// While the ban holds, not one of 20 searches may bring a tenant.
			Assert.DoesNotContain(Enumerable.Range(0, 20), i => SearchTenant(office));
			// Just under 1440 minutes, so the next two frames cross midnight.
			mS.uhrzeit = 24 * 60 - 0.01f;	// midnight lifts the ban
			game.Run("frames 2");
			Assert.False(office.keinenNeuenMieterErlauben);
			game.NoExceptions();
		}

		// ---- job 10: people
		[Theory]
		[InlineData(true)]
		[InlineData(false)]
		public void Job10_VisitorsClimbTheStairsToAnUpperFloorSnackBar_PayAndLeave(bool cameraOnTower)
		{
			// Run once with the camera on the tower and once far off it: the visit must happen
			// either way, while only visible people show up and are counted on the stairs.
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var map = TestGame.Find<mapScript>();
			var snack = game.Room(16, 136, 11);
			var stairs = map.mapObjectTransport[146, 10].GetComponent<objectScript>();
			if (!cameraOnTower) Camera.main.transform.position = new Vector3(-500, 24, -40);	// the tower off screen: people move by the invisible path
			long money = mS.money;
			game.Run("call menuScript.SetSpeedToggle 3");
			charScript guest = null;
			// Everyone ever seen heading for the stairs is collected, because the guest has left
			// them by the time it sits in the snack bar.
			var onStairs = new System.Collections.Generic.HashSet<charScript>();
			Assert.True(RunUntil(game, () =>
			{
				onStairs.UnionWith(TestGame.People().Where(c => c.nextObject_ == stairs.gameObject));
				// The assignment inside the lambda keeps the found guest for the asserts after
				// RunUntil returns.
				return (guest = TestGame.People().FirstOrDefault(c => c.inRoomID == snack.ID)) != null;
			}, 40));
			Assert.True(guest.IsBesucher());
			Assert.Same(snack.transform.Find("S" + guest.slotID).gameObject, guest.slotGameObject);	// the slot the guest sits in
			Assert.Equal(cameraOnTower, guest.IsVisible());
			Assert.Equal(22f, guest.transform.position.y);	// floor 11 (y * yOffset)
			Assert.Contains(guest, onStairs);
			Assert.Equal(cameraOnTower, stairs.personenHeute > 0);	// only people seen on the stairs are counted
			Assert.True(snack.umsatz >= snack.zahlung);
			// The balance rose by exactly the snack bar's turnover, with the balance read before
			// the speed was raised.
			Assert.Equal(money + snack.umsatz, mS.money);	// each guest paid the snack bar's price
			Assert.True(mS.besucher > 0);
			// the guest eats, walks down again and leaves the tower
			Assert.True(RunUntil(game, () => guest.outside && guest.gameObject.tag == "CharOutside", 40));
			Assert.Equal(-1, guest.inRoomID);
			if (cameraOnTower)
			{	// at 1×, people seen walking turn toward each waypoint and move by small steps
				game.Run("call menuScript.SetSpeedToggle 1");
				var steps = new System.Collections.Generic.List<float>();
				// Over 600 frames at 1× speed, each visible person with waypoints left has its
				// per-frame move measured; zero moves and jumps of 50 units or more are dropped,
				// so only walking steps are kept.
				for (int f = 0; f < 600; f++)
				{
					// Positions are taken before the frame and keyed by person, so people who
					// appear during the frame are ignored.
					var before = TestGame.People().ToDictionary(c => c, c => c.transform.position);
					game.Run("frames 1");
					steps.AddRange(before.Where(p => p.Key.IsVisible() && p.Key.wayPoints.length > 0).Select(p => (p.Key.transform.position - p.Value).magnitude).Where(d => d > 0 && d < 50));
				}
				Assert.NotEmpty(steps);
				Assert.True(steps.Max() < 0.5f, "a step of " + steps.Max());
			}
			game.NoExceptions();
		}

		[Fact]
		public void Workers_BuildTheNewRoom_MaintenanceRenovatesAWornOffice_TheMaidCleansADirtyHotelRoom()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var office = game.Room(3, 131, 11);
			var hotel = game.Room(8, 140, 11);
			var housekeeping = game.Room(71, 148, 11);
			// The false flag leaves construction time on, so the room starts with a running
			// constructTimer that a builder has to work down.
			var snack = game.Room(16, 136, 11, false);
			Assert.True(snack.constructTimer > 0);
			// Condition 0 makes the game start a renovation within half a second, as with the
			// power plant in the tenant test.
			office.zustand = 0;
			hotel.hotelSchmutzig = true;
			game.Run("seconds 0.5");
			Assert.True(office.isOnRenovierung);
			game.Run("call menuScript.SetSpeedToggle 3");
			Assert.True(RunUntil(game, () => TestGame.People().Any(c => c.bauarbeiter && !c.outside), 10));
			// All three jobs must end: construction done (timer below zero), renovation over and
			// the hotel room clean.
			Assert.True(RunUntil(game, () => snack.constructTimer < 0 && !office.isOnRenovierung && !hotel.hotelSchmutzig, 40));
			Assert.True(office.zustand > 90);
			// The maid is the tenant of the housekeeping room, so the cleaning comes from that
			// room's own person.
			Assert.True(housekeeping.myMieterScript_.hotelfrau);
			Assert.False(mS.hotelZurReinigungFrei);	// no dirty room left to send a maid to
			game.NoExceptions();
		}

		// ---- job 17: plots
		[Fact]
		public void Job17_APlotBesideTheTowersLandShowsItsButton_YesBuysItForAMillion()
		{
			using var game = new TestGame();
			// Toggle 35 and settings option 3 are chosen before the start; the asserts below rely
			// on a start with plots 3 and 4 owned and exactly a million to spend.
			game.Run("frames 60", "call mainMenuScript.BUTTON_NewGame", "call mainMenuScript.BUTTON_Spieleinstellungen", "toggle elementsOptions[35] on",
				"call mainMenuScript.TOGGLE_Spieleinstellungen 3", "call mainMenuScript.BUTTON_Spieleinstellungen_Yes", "call mainMenuScript.BUTTON_NewGame_Start",
				"frames 2", "call menuScript.BUTTON_Close_WelcomeMessage", "frames 2");
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			// Buttons 1 to 6 map to array indices 0 to 5, so index 1 is plot 2 and index 4 is plot
			// 5.
			bool[] Buttons() { return Enumerable.Range(1, 6).Select(i => GameObject.Find("BUTTON_GRUND" + i) != null).ToArray(); }
			// Eight entries indexed by plot number; at the start only plots 3 and 4 are owned.
			Assert.Equal(new[] { false, false, false, true, true, false, false, false }, mS.grundstuecke_gekauft);
			// a plot on screen shows its button when it borders the land: plots 2 and 5 do, 1 and 6 do not yet
			Camera.main.transform.position = new Vector3(100, 24, -40);
			game.Run("frames 1");
			Assert.Equal(new[] { false, true, false, false, false, false }, Buttons());
			Camera.main.transform.position = new Vector3(220, 24, -40);
			game.Run("frames 1");
			Assert.Equal(new[] { false, false, false, false, true, false }, Buttons());
			game.Run("call menuScript.BUTTON_Open_Grundstueck_Kaufen 5", "frames 1");
			Assert.True(menu.guiObjects[171].activeSelf);
			game.Run("call menuScript.BUTTON_Ja_Grundstueck_Kaufen", "frames 2");
			Assert.False(menu.guiObjects[171].activeSelf);
			Assert.True(mS.grundstuecke_gekauft[5]);
			Assert.True(mS.grundstuecke[5] == null);
			// The price takes the whole starting balance, leaving 0, and the day's balance sheet
			// books the million at index 4.
			Assert.Equal(0, mS.money);
			Assert.Equal(1000000, mS.stats_tagesbilanz_a_heute[4]);
			Assert.Equal(new[] { false, false, false, false, false, true }, Buttons());	// plot 6 now borders the land
			// loaded in a new run, the owned plots' buttons stay hidden
			game.Run("call mainMenuScript.BUTTON_InGame_Save", "call mainMenuScript.BUTTON_SaveGame 1", "frames 2");
			// The same save folder is reused, so slot 1 written above is loaded in the fresh
			// session.
			game.Restart();
			game.Run("frames 60", "call mainMenuScript.BUTTON_LoadGame 1", "frames 30");
			Camera.main.transform.position = new Vector3(220, 24, -40);
			game.Run("frames 1");
			Assert.Equal(new[] { false, false, false, false, false, true }, Buttons());
			game.NoExceptions();
		}

		[Fact]
		public void Plots_WithoutAMillionTheBuyIsRefusedWithNotEnoughMoney()
		{
			using var game = new TestGame();
			// A plain new game: the refusal must leave the plot unbought, its object in place and
			// the balance unchanged.
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			long money = mS.money;
			var screen = game.Run("call menuScript.BUTTON_KaufeGrundstueck 2", "frames 3", "screen");
			Assert.Contains("guiObjects[22]: Not enough money!", screen);
			Assert.False(mS.grundstuecke_gekauft[2]);
			Assert.True(mS.grundstuecke[2] != null);
			Assert.Equal(money, mS.money);
			game.NoExceptions();
		}

		// ---- job 18: skills
		[Fact]
		public void Job18_TheSkillTreeOpens_ASkillIsLearnedWithPoints_TooFewPointsSaySo()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			// Skill buttons are found by their component and keyed by skillID; a duplicate ID
			// would make ToDictionary throw.
			var skills = Engine.All().Select(g => g.GetComponent<skillButtonScript>()).Where(s => s != null).ToDictionary(s => s.skillID);
			var motivation1 = skills[41];
			int cost = motivation1.neededPoints;	// the skill's own cost, whatever the tree sets
			// One point more than the cost leaves exactly 1 after buying, which is checked both in
			// the field and on the panel.
			mS.skillpoints = cost + 1;
			var screen = game.Run("call menuScript.BUTTON_Open_Skills", "frames 2", "screen");
			Assert.True(menu.guiObjects[96].activeSelf);
			Assert.True(menu.guiObjects[98].activeSelf);
			Assert.Contains("guiObjects[99]: " + (cost + 1), screen);
			Assert.Contains("guiObjects[100]: Level 1", screen);
			Assert.Equal("Motivation I: +1% XP every day. Skill points needed: " + cost, motivation1.GetComponent<tooltipScript>().c);
			Assert.False(motivation1.transform.Find("Stern").gameObject.activeSelf);
			motivation1.BUTTON_Click();
			screen = game.Run("frames 1", "screen");
			Assert.True(mS.skills[41]);
			Assert.Equal(1, mS.skillpoints);	// less its cost
			Assert.True(motivation1.transform.Find("Stern").gameObject.activeSelf);
			Assert.Contains("guiObjects[99]: 1", screen);
			// The chained assignment sets the points and keeps the same value for the compare
			// after the failed click.
			int pointsLeft = mS.skillpoints = skills[43].neededPoints - 1;	// a point short of another skill
			skills[43].BUTTON_Click();
			game.Run("frames 1");
			Assert.False(mS.skills[43]);
			Assert.Equal(pointsLeft, mS.skillpoints);
			Assert.True(menu.guiObjects[101].activeSelf);	// "not enough skill points"
			game.Run("call menuScript.BUTTON_Close_Message_NichtGenugSkillpunkte", "call menuScript.BUTTON_Close_Skills", "frames 1");
			Assert.False(menu.guiObjects[101].activeSelf);
			Assert.False(menu.guiObjects[96].activeSelf);
			mS.skillpoints = cost;
			motivation1.BUTTON_Click();	// a learned skill is not bought twice
			Assert.Equal(cost, mS.skillpoints);
			game.NoExceptions();
		}

		[Fact]
		public void Skills_MotivationAddsItsPercentOfTheDaysXpAsBonus()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			mS.skills[41] = mS.skills[42] = true;
			mS.besucher = 300;
			// With 300 visitors the visitor XP is 300; the bonus of 6 is added on top, giving 306.
			mS.CalcXP();
			Assert.Equal(300, mS.xp_besucher);
			Assert.Equal(6, mS.xp_bonus);	// 2 %
			Assert.Equal(306, mS.xp);
			game.NoExceptions();
		}
	}
}
