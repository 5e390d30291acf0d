/*
 * Covers the room panels, the person panel, the room and people lists, the statistics charts, the
 * map overlays and the minimap, each test from a fresh TestGame, mostly the starter building.
 * Rooms and people are picked with "tile", "mouse" and "click" commands or through list buttons,
 * and the result is read from guiObjects by index, the panels' selected fields and the "screen"
 * dump, whose lines read "name: text". The helpers share the game's static state: Worker waits for
 * the one maintenance worker at work, MouseOver projects a person onto the screen, and ClickUi
 * queues a mouse release for the next frame.
 */
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests
{
	/// <summary>Jobs 12–16: room panels, person panel, room and people lists, statistics, map overlays and minimap.</summary>
	public class PanelsTests
	{
		static string Text(GameObject g) { return g.GetComponent<Text>().text; }

		/// <summary>A click on a list entry's button, as the event system sends it (over the UI, as the mouse button comes up).</summary>
		static void ClickUi(TestGame game, Action onClick) { Input.Released(0, onClick); game.Run("frames 1"); }

		/// <summary>Puts the mouse over a person (the ray hits their collider), as the player points at them.</summary>
		static void MouseOver(TestGame game, charScript c)
		{
			// The person's world position becomes the screen point the mouse command needs.
			var p = Camera.main.WorldToScreenPoint(c.transform.position);
			// The invariant culture keeps a dot as the decimal mark, so the command parses the
			// same under any locale.
			game.Run(string.Format(CultureInfo.InvariantCulture, "mouse {0} {1}", p.x, p.y), "frames 1");
		}

		/// <summary>The items (list entries, chart bars) inside the UI element guiObjects[element].</summary>
		static T[] Items<T>(menuScript menu, int element) where T : Component { return menu.guiObjects[element].GetComponentsInChildren<T>(); }

		/// <summary>
		/// At work means tagged Char, assigned to a room whose isInstandhaltung is set, and with
		/// inRoomScript_ set.
		/// </summary>
		static bool AtWork(charScript c) { return c.tag == "Char" && c.myRoomScript_ && c.myRoomScript_.isInstandhaltung && c.inRoomScript_; }

		/// <summary>The maintenance worker of the starter building, at work in the maintenance office.</summary>
		static charScript Worker(TestGame game)
		{
			// Waits up to 60 simulated seconds; Single then throws if no one, or more than one, is
			// at work.
			for (int i = 0; i < 60 && !TestGame.People().Any(AtWork); i++) game.Run("seconds 1");
			return TestGame.People().Single(AtWork);
		}

		// ---- job 12: room panels
		[Fact]
		public void Job12_RentedRoomPanel_PickedWithTheMouse_SetsRentAndName_RenovatesAndEvictsItsTenant()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			var office = game.Room(3, 131, 11);
			// CreateMieter(-1) gives the office a tenant straight away.
			office.CreateMieter(-1);
			// Tile 132 lies inside the office placed at 131, so the click selects it and opens the
			// rented-room panel guiObjects[33].
			var screen = game.Run("tile 132 11", "click", "frames 1", "screen");
			Assert.True(menu.guiObjects[33].activeSelf);
			Assert.Same(office, menu.selected_Update_Panel_RoomMiete);
			Assert.Contains("guiObjects[224]: ••• " + mS.RoomName(3, true), screen);
			Assert.Contains("guiObjects[255]: " + office.myMieterScript_.myName, screen);
			Assert.Contains("guiObjects[142]: 100%", screen);
			var rent = menu.guiObjects[63].GetComponent<Dropdown>();
			Assert.Equal(1, rent.value);	// the standard rent is preselected
			// Option 2 offers 1.25 times the standard rent, truncated: a standard rent of 1000
			// would show $1250 after the star label.
			Assert.Equal("★☆☆ $" + mS.GetMoney((int)(office.standardMiete * 1.25f)), rent.options[2].text);

			game.Run("dropdown guiObjects[63] 2", "call menuScript.DROPDOWN_SetMiete", "input guiObjects[68] Corner Office", "call menuScript.INPUTFIELD_RoomMieteName");
			// The same truncation as the option's label: the rent set is (int)(standardMiete *
			// 1.25f).
			Assert.Equal((int)(office.standardMiete * 1.25f), office.miete);
			Assert.Equal("Corner Office", office.myName);

			office.zustand = 0;	// worn out: it goes under renovation
			// Half a second lets the game pick up the condition of 0 and start the renovation.
			game.Run("seconds 0.5");
			Assert.True(office.isOnRenovierung);
			Assert.True(menu.guiObjects[149].GetComponent<Button>().interactable);
			int cost = office.CalcRenovierungskosten();
			Assert.Contains("$" + mS.GetMoney(cost), Text(menu.guiObjects[148]));
			long money = mS.money;
			game.Run("call menuScript.BUTTON_Renovieren_Miete", "frames 1");
			// Renovating takes exactly the cost shown in guiObjects[148] and brings the condition
			// back to 100.
			Assert.Equal(money - cost, mS.money);
			Assert.Equal(100f, office.zustand);
			Assert.False(office.isOnRenovierung);

			var tenant = office.myMieterScript_;
			game.Run("call menuScript.BUTTON_Mieter_Kuendigen");
			Assert.True(menu.guiObjects[257].activeSelf);	// asks first
			// Ja clears mieterID to -1 and destroys the tenant, so Unity's == null holds, and
			// closes both the panel and the question.
			game.Run("call menuScript.BUTTON_MieterKuendigen_Ja", "frames 2");
			Assert.Equal(-1, office.mieterID);
			Assert.True(tenant == null);
			Assert.False(menu.guiObjects[33].activeSelf);
			Assert.False(menu.guiObjects[257].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void RoomPanels_OwnRunRoomSetsItsPrice_StairsShowTheirPanel_LobbyAndFloorOpenNothing()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			var snack = game.Room(16, 136, 11);
			// A room of type 16 opens the panel guiObjects[72] instead of the rented-room panel.
			var screen = game.Run("tile 137 11", "click", "frames 1", "screen");
			Assert.True(menu.guiObjects[72].activeSelf);
			Assert.False(menu.guiObjects[33].activeSelf);
			Assert.Contains("guiObjects[223]: ••• " + mS.RoomName(16, true), screen);
			Assert.Contains("guiObjects[76]: $" + mS.GetMoney(snack.CalcUnterhaltungskosten()), screen);
			game.Run("dropdown guiObjects[75] 0", "call menuScript.DROPDOWN_SetPreis", "input guiObjects[73] Snacks", "call menuScript.INPUTFIELD_RoomMieteEigener");
			// Price option 0 is 0.75 times the standard price, truncated: 40 would give 30.
			Assert.Equal((int)(snack.standardPreis * 0.75f), snack.zahlung);
			Assert.Equal("Snacks", snack.myName);

			// the stairs: their own panel with their costs and users
			screen = game.Run("tile 146 10", "click", "frames 1", "screen");
			Assert.False(menu.guiObjects[72].activeSelf);	// picking another closes the panel open before
			Assert.True(menu.guiObjects[295].activeSelf);
			Assert.Contains("Titel: ••• " + mS.RoomName(5, true), screen);
			// The stairs have had no users yet, today or yesterday.
			Assert.Contains("guiObjects[297]: Users today: 0 - Yesterday: 0", screen);
			game.Run("call menuScript.BUTTON_Close_Treppe");

			// the lobby and a floor are no rooms: nothing opens
			game.Run("tile 133 10", "click", "tile 140 11", "click", "frames 1");
			Assert.False(menu.guiObjects[33].activeSelf || menu.guiObjects[72].activeSelf || menu.guiObjects[264].activeSelf || menu.guiObjects[295].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void CondoPanel_SalePriceWhileEmpty_BuyBackCostsAQuarterMoreAndKeepsItEmpty_RefusedWithoutTheMoney()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			var condo = game.Room(62, 131, 11);
			var screen = game.Run("tile 132 11", "click", "frames 1", "screen");
			Assert.True(menu.guiObjects[264].activeSelf);
			Assert.Contains("guiObjects[271]: ••• " + mS.RoomName(62, true), screen);
			Assert.True(menu.guiObjects[270].GetComponent<Dropdown>().interactable);	// the price is set while nobody owns it
			Assert.False(menu.guiObjects[272].GetComponent<Button>().interactable);
			game.Run("dropdown guiObjects[270] 0", "call menuScript.DROPDOWN_SetVerkaufspreis");
			// Sale option 0 is 0.75 times the standard sale price, truncated.
			Assert.Equal((int)(condo.standardVerkaufspreis * 0.75f), condo.verkauf);

			condo.CreateMieter(-1);	// sold
			game.Run("frames 2");
			Assert.False(menu.guiObjects[270].GetComponent<Dropdown>().interactable);
			Assert.True(menu.guiObjects[272].GetComponent<Button>().interactable);
			// The buy-back price is 1.25 times the sale price, truncated: a sale at 20000 would
			// cost 25000 to buy back.
			int price = (int)(condo.verkauf * 1.25f);
			Assert.Equal(price, condo.GetReuckkaufPreis());
			Assert.Contains("$" + mS.GetMoney(price), Text(menu.guiObjects[279]));

			// One short of the price: the buy is refused before any question is asked.
			mS.money = price - 1;
			game.Run("call menuScript.BUTTON_Eigentumswohnung_Kaufen", "frames 2");
			Assert.False(menu.guiObjects[283].activeSelf);
			Assert.True(menu.guiObjects[22].activeSelf);	// "not enough money"
			Assert.Equal(mS.tS_.text[116], Text(menu.guiObjects[22]));

			mS.money = price + 1000;
			game.Run("call menuScript.BUTTON_Eigentumswohnung_Kaufen");
			Assert.True(menu.guiObjects[283].activeSelf);	// asks, naming the price
			Assert.Contains("$" + mS.GetMoney(price), Text(menu.guiObjects[284]));
			game.Run("call menuScript.BUTTON_EigentumswohnungKaufen_Ja", "frames 2");
			// Starting with price + 1000, exactly 1000 is left after the buy.
			Assert.Equal(1000, mS.money);
			// The buy-back is booked as today's expense in slot 4.
			Assert.Equal(price, mS.stats_tagesbilanz_a_heute[4]);
			Assert.Equal(-1, condo.mieterID);
			Assert.True(condo.keinenNeuenMieterErlauben);	// nobody buys it again
			Assert.False(menu.guiObjects[264].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void RentedRoomPanel_EvictingAsksFirst_No_KeepsTheTenant_ATenantOutsideTheTowerCannotBeShown()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var office = game.Room(3, 131, 11);
			office.CreateMieter(-1);
			// Nein keeps the tenant and leaves the panel open.
			game.Run("tile 132 11", "click", "call menuScript.BUTTON_Mieter_Kuendigen", "call menuScript.BUTTON_MieterKuendigen_Nein", "frames 1");
			Assert.NotEqual(-1, office.mieterID);
			Assert.True(menu.guiObjects[33].activeSelf);
			Assert.Equal("CharOutside", office.myMieterScript_.tag);	// not come in yet
			// The tenant is still outside the tower, so selecting them shows guiObjects[79] and no
			// person panel.
			game.Run("call menuScript.BUTTON_RoomMiete_SelectMieter", "frames 2");
			Assert.True(menu.guiObjects[79].activeSelf);	// "this person is not in the tower"
			Assert.False(menu.guiObjects[237].activeSelf);
			game.NoExceptions();
		}

		// ---- job 13: person panel
		[Fact]
		public void Job13_PersonPickedWithTheMouse_IsRenamed_AndTheJumpOpensTheirRoom()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var worker = Worker(game);
			var room = worker.myRoomScript_;
			// Hovering alone already sets pickCharacter; the click then opens the person panel.
			MouseOver(game, worker);
			Assert.Same(worker, menu.pickCharacter);
			var screen = game.Run("click", "frames 1", "screen");
			Assert.True(menu.guiObjects[237].activeSelf);
			Assert.Same(worker, menu.selectedPerson_);
			Assert.Equal(worker.myName, menu.guiObjects[238].GetComponent<InputField>().text);
			Assert.Contains("guiObjects[248]: Maintenance", screen);	// their room
			Assert.Contains("guiObjects[252]: Maintenance", screen);	// where they are

			// The input field's text is written to the person's name by the handler call.
			game.Run("input guiObjects[238] Anna Bauer", "call menuScript.INPUTFIELD_PersonName");
			Assert.Equal("Anna Bauer", worker.myName);

			game.Run("call menuScript.BUTTON_Person_SelectMyRoom", "frames 1");
			// The jump centres the camera on the room: GetX() + mySize * 0.5 - 0.5.
			Assert.Equal(room.GetX() + room.mySize * 0.5f - 0.5f, Camera.main.transform.position.x);
			Assert.True(menu.guiObjects[72].activeSelf);
			Assert.Same(room, menu.selected_Update_Panel_RoomEigener);
			Assert.False(menu.guiObjects[237].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void PersonPanel_TheJumpToTheTargetOpensTheRoomTheyWalkTo_APersonLeavingTheTowerClosesThePanel()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			var office = game.Room(3, 131, 11);
			office.CreateMieter(-1);
			var tenant = office.myMieterScript_;
			// The clock is set to the office's entry time; the tenant then gets up to 30 seconds
			// to come in.
			mS.uhrzeit = office.betretenMin * 60;	// office hours: the tenant comes in
			for (int i = 0; i < 30 && tenant.tag != "Char"; i++) game.Run("seconds 1");
			Assert.Equal("Char", tenant.tag);
			Assert.Same(office, tenant.targetObjectScript_);
			// Select_Person opens the panel directly; one frame lets it fill before the target
			// jump.
			menu.Select_Person(tenant);
			game.Run("frames 1");
			// The jump opens the room the person walks to, here the rented office.
			game.Run("call menuScript.BUTTON_Person_SelectMyTarget", "frames 1");
			Assert.True(menu.guiObjects[33].activeSelf);
			Assert.Same(office, menu.selected_Update_Panel_RoomMiete);

			menu.Select_Person(tenant);
			tenant.tag = "CharOutside";	// gone home
			game.Run("frames 2");
			// A selected person who goes outside closes the panel, shows guiObjects[79] and clears
			// selectedPerson_.
			Assert.False(menu.guiObjects[237].activeSelf);
			Assert.True(menu.guiObjects[79].activeSelf);
			Assert.Null(menu.selectedPerson_);
			game.NoExceptions();
		}

		[Fact]
		public void PersonPicking_HoldingControlPicksTheRoomBehindThePerson()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var worker = Worker(game);
			MouseOver(game, worker);
			// keysHeld holds left Control down for the click; removing it in finally keeps it from
			// staying held if a step throws.
			UnityEngine.Input.keysHeld.Add(KeyCode.LeftControl);
			try { game.Run("frames 1", "click", "frames 1"); }
			finally { UnityEngine.Input.keysHeld.Remove(KeyCode.LeftControl); }
			// With Control held, no person is picked and the click goes to the room behind them.
			Assert.Null(menu.pickCharacter);
			Assert.False(menu.guiObjects[237].activeSelf);
			Assert.True(menu.guiObjects[72].activeSelf);
			Assert.Same(worker.myRoomScript_, menu.selected_Update_Panel_RoomEigener);
			game.NoExceptions();
		}

		// ---- job 14: room list and people list
		[Fact]
		public void Job14_RoomListAndPeopleList_TabsFilter_AnEntryJumpsToItsRoomOrPerson()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var worker = Worker(game);
			var office = game.Room(3, 131, 11);
			office.myName = "Corner Office";
			// Half a second lets the list fill before its entries are counted.
			var screen = game.Run("call menuScript.BUTTON_Open_Rooms", "seconds 0.5", "screen");
			var entries = Items<roomButtonScript>(menu, 326);
			Assert.Equal(5, entries.Length);	// the office, the maintenance office and the three utilities
			Assert.Same(office, entries[0].objectScript_);	// a rentable room without tenant comes first
			Assert.Contains("Text: Corner Office", screen);
			Assert.Contains("Text: Maintenance", screen);
			Assert.True(menu.guiObjects[320].GetComponent<Button>().interactable);	// the tabs, once the list is made

			// Tab 1 shows only the office, the one rentable room.
			game.Run("call menuScript.TAB_Rooms 1", "frames 1");
			Assert.True(menu.guiObjects[317].activeSelf);
			Assert.Equal(new[] { office }, Items<roomButtonScript>(menu, 326).Select(e => e.objectScript_));
			game.Run("call menuScript.TAB_Rooms 7", "frames 1");
			Assert.Equal(4, Items<roomButtonScript>(menu, 326).Length);	// services
			var maintenance = entries.Single(e => e.objectScript_.isInstandhaltung);
			// The maintenance entry comes from the list made before the tabs were used; its click
			// selects that room.
			ClickUi(game, maintenance.BUTTON_Click);
			Assert.True(menu.guiObjects[72].activeSelf);
			Assert.Same(maintenance.objectScript_, menu.selected_Update_Panel_RoomEigener);
			// GetX() + 1.5 is the centre GetX() + mySize * 0.5 - 0.5 gives for a width of 4.
			Assert.Equal(maintenance.objectScript_.GetX() + 1.5f, Camera.main.transform.position.x);

			game.Run("call menuScript.BUTTON_Close_Rooms", "call menuScript.BUTTON_Open_Personen", "seconds 0.5");
			// The unfiltered people list has one entry for each element of arrayCharsScripts.
			Assert.Equal(TestGame.Find<mapScript>().arrayCharsScripts.Length, Items<personenButtonScript>(menu, 226).Length);
			// The staff tab leaves only the maintenance worker.
			game.Run("call menuScript.TAB_Person_Mitarbeiter", "frames 1");
			Assert.True(menu.guiObjects[231].activeSelf);
			var staff = Items<personenButtonScript>(menu, 226);
			Assert.Equal(new[] { worker }, staff.Select(e => e.charScript_));
			Assert.Contains("Text: " + worker.myName, game.Run("screen"));
			ClickUi(game, staff[0].BUTTON_Click);
			Assert.True(menu.guiObjects[237].activeSelf);
			Assert.Same(worker, menu.selectedPerson_);
			// A person's entry centres the camera on their own x.
			Assert.Equal(worker.transform.position.x, Camera.main.transform.position.x);
			game.NoExceptions();
		}

		[Fact]
		public void Lists_ReopeningMakesTheListAnew_ADemolishedRoomLeavesIt_APersonOutsideTheTowerCannotBeShown()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var snack = game.Room(16, 136, 11);
			// Opened, closed and opened again, the list still has 5 entries, not 10: each opening
			// makes it anew.
			game.Run("call menuScript.BUTTON_Open_Rooms", "seconds 0.5", "call menuScript.BUTTON_Close_Rooms", "call menuScript.BUTTON_Open_Rooms", "seconds 0.5");
			Assert.Equal(5, Items<roomButtonScript>(menu, 326).Length);
			snack.Demolish();
			// Within a second the open list drops the demolished snack bar.
			game.Run("seconds 1");
			Assert.Equal(4, Items<roomButtonScript>(menu, 326).Length);
			game.Run("call menuScript.BUTTON_Close_Rooms", "frames 1");
			// Closing the list removes every entry from guiObjects[326].
			Assert.Equal(0, menu.guiObjects[326].transform.childCount);

			var worker = Worker(game);
			game.Run("call menuScript.BUTTON_Open_Personen", "seconds 0.5");
			worker.tag = "CharOutside";	// gone home since the list was made
			// The entry still stands in the list, but its click finds the person outside.
			ClickUi(game, Items<personenButtonScript>(menu, 226).Single(e => e.charScript_ == worker).BUTTON_Click);
			Assert.True(menu.guiObjects[79].activeSelf);
			Assert.False(menu.guiObjects[237].activeSelf);
			game.NoExceptions();
		}

		// ---- job 15: statistics
		[Fact]
		public void Job15_DailyBalanceTodayAndYesterday_BarCharts_AndTheRoomSplit()
		{
			using var game = new TestGame();
			game.StarterGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			game.Room(3, 131, 11);
			game.Room(16, 136, 11);
			// Today's arrays are cleared, so only the three bookings below are counted.
			Array.Clear(mS.stats_tagesbilanz_e_heute);
			Array.Clear(mS.stats_tagesbilanz_a_heute);
			// Income goes in as a positive amount and an expense as a negative one, each with a
			// booking slot.
			mS.AddMoney(1500, 0);	// rent, as objectScript books it
			mS.AddMoney(200, 1);	// a hotel guest
			mS.AddMoney(-2400, 5);	// maintenance costs
			void NextChart(string close, string open, string wait) { game.Run("call menuScript.BUTTON_Close_Statistics_" + close, "call menuScript.BUTTON_Open_Statistics_" + open, wait); }
			// The daily balance shows income 1500 and 200 on the first and third lines, the 2400
			// expense on the second line, and totals of 1700 and 2400.
			game.Run("call menuScript.BUTTON_Open_Statistics", "call menuScript.BUTTON_Open_Statistics_TagesBilanz", "frames 1");
			Assert.True(menu.guiObjects[123].activeSelf);
			Assert.False(menu.guiObjects[104].activeSelf);
			Assert.Equal("$1,500\n$0\n$200\n$0\n$0\n", Text(menu.guiObjects[132]));
			Assert.Equal("$0\n$2,400\n$0\n$0\n", Text(menu.guiObjects[133]));
			Assert.Equal("$1,700", Text(menu.guiObjects[137]));
			Assert.Equal("$2,400", Text(menu.guiObjects[138]));
			// 1700 - 2400 = -700, shown in menu.colors[4].
			Assert.Equal("$-700", Text(menu.guiObjects[139]));
			Assert.Equal(menu.colors[4], menu.guiObjects[139].GetComponent<Text>().color);

			// The clock stands just short of 24 * 60, so the next frames roll the day and today's
			// books move to yesterday.
			mS.uhrzeit = 24 * 60 - 0.01f;	// the day rolls: today becomes yesterday
			game.Run("frames 3", "call menuScript.BUTTON_Tab_Statistics_Tagesbilanz_Gestern");
			Assert.True(menu.guiObjects[135].activeSelf);
			Assert.Equal("$1,700", Text(menu.guiObjects[137]));
			Assert.Equal(1500, mS.stats_tagesbilanz_e_gestern[0]);

			// Slots 29 and 28 hold the two latest days of rent.
			mS.stats_miete[29] = 3000;
			mS.stats_miete[28] = 1500;
			NextChart("TagesBilanz", "Miete", "seconds 1");
			var bars = Items<statisticBalkenScript>(menu, 113);
			Assert.Equal(30, bars.Length);	// one a day
			// Bar height scales to the highest value in the chart: 3000 fills 380, so 1500 gives
			// 190.
			Assert.Equal(380f, bars[29].GetComponent<RectTransform>().sizeDelta.y);	// the highest is full height
			Assert.Equal(190f, bars[28].GetComponent<RectTransform>().sizeDelta.y);
			Assert.Equal(menu.colors[5], bars[29].myImage.color);
			Assert.Equal("$3,000", Text(bars[29].myText));

			mS.stats_besucher_stunde[23] = 12;
			NextChart("Miete", "Besucher", "seconds 1");
			// The visitor chart has one bar per hour; its days tab switches to 30 bars.
			Assert.Equal(24, Items<statisticBalkenScript>(menu, 107).Length);	// one an hour
			game.Run("call menuScript.BUTTON_Tab_Statistics_Besucher_Tage", "seconds 1");
			Assert.True(menu.guiObjects[109].activeSelf);
			Assert.Equal(30, Items<statisticBalkenScript>(menu, 107).Length);

			NextChart("Besucher", "Aufteilung", "frames 1");
			Assert.True(menu.guiObjects[212].activeSelf);
			// office, snack bar (restaurant), maintenance and three utilities (services): 1 + 1 + 4 of 6
			Assert.Equal("17%\n0%\n17%\n0%\n0%\n0%\n67%\n", Text(menu.guiObjects[220]));
			// Fill amounts are compared to two decimal places.
			Assert.Equal(0.17f, menu.guiObjects[215].GetComponent<Image>().fillAmount, 2);
			Assert.Equal(0.83f, menu.guiObjects[219].GetComponent<Image>().fillAmount, 2);
			game.NoExceptions();
		}

		[Fact]
		public void Statistics_BalanceBarsShowIncomeExpensesAndTheDifference()
		{
			using var game = new TestGame();
			game.NewGame();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			// Slot 29 holds the latest day.
			mS.stats_bilanz_einnahmen[29] = 4000;
			mS.stats_bilanz_ausgaben[29] = 1000;
			game.Run("call menuScript.BUTTON_Open_Statistics_Bilanz", "seconds 2");
			var income = Items<statisticBalkenScript>(menu, 125);
			var expenses = Items<statisticBalkenScript>(menu, 126);
			var diff = Items<statisticBalkenScript>(menu, 127);
			Assert.Equal(30, income.Length);
			Assert.Equal(30, diff.Length);
			Assert.Equal(380f, income[29].GetComponent<RectTransform>().sizeDelta.y);
			// The bars share one scale: 4000 fills 380, so 1000 gives 95.
			Assert.Equal(95f, expenses[29].GetComponent<RectTransform>().sizeDelta.y);
			// The difference bar's label carries 4000 - 1000.
			Assert.Equal("$ 3,000", Text(diff[29].myText));
			Assert.True(diff[29].myText.activeSelf);
			Assert.False(diff[0].myText.activeSelf);	// no difference, no label
			game.NoExceptions();
		}

		// ---- job 16: map overlays and minimap
		[Fact]
		public void Job16_RentOverlayColoursRoomsByRentLevel_TheMinimapDrawsTheTower()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var map = TestGame.Find<mapScript>();
			var cheap = game.Room(3, 131, 11);
			var dear = game.Room(3, 136, 11);
			// Rents of 0.75 and 1.25 times standard, truncated, give the two offices different
			// colours on the overlay.
			cheap.miete = (int)(cheap.standardMiete * 0.75f);
			dear.miete = (int)(dear.standardMiete * 1.25f);
			// ShowStatsViewNow draws the overlay at once; button guiObjects[196] shows red while
			// it is on.
			game.Run("toggle guiObjects[70] on", "call menuScript.ShowStatsViewNow", "frames 1");
			Assert.True(menu.statsViewGameObject.activeSelf);
			Assert.Equal(Color.red, menu.guiObjects[196].GetComponent<Image>().color);
			var overlay = (Texture2D)menu.statsViewGameObject.GetComponent<Renderer>().material.mainTexture;
			// The overlay has one pixel per tile, so the office at 131 colours x 131 to 134 alike.
			Assert.Equal(map.infoColors[5], overlay.GetPixel(131, 11));
			Assert.Equal(map.infoColors[5], overlay.GetPixel(134, 11));
			Assert.Equal(map.infoColors[4], overlay.GetPixel(136, 11));
			Assert.Equal(Color.clear, overlay.GetPixel(142, 9));	// no rent: not coloured

			game.Run("toggle guiObjects[70] off", "frames 1");
			Assert.False(menu.statsViewGameObject.activeSelf);
			Assert.Equal(Color.black, menu.guiObjects[196].GetComponent<Image>().color);

			// A second passes before the minimap texture is read.
			game.Run("seconds 1");
			Assert.True(menu.guiObjects[36].activeSelf);	// the minimap is on
			var minimap = (Texture2D)menu.minimapGameObject.GetComponent<RawImage>().texture;
			// The minimap also has one pixel per tile and colours each tile by its kind.
			Assert.Equal(map.minimapColors[4], minimap.GetPixel(130, 10));	// lobby
			Assert.Equal(map.minimapColors[2], minimap.GetPixel(146, 10));	// stairs
			Assert.Equal(map.minimapColors[5], minimap.GetPixel(132, 11));	// a room
			Assert.Equal(map.minimapColors[0], minimap.GetPixel(100, 5));	// sand
			// a click into the minimap moves the camera there
			EventSystem.pointerOverUI = true;
			UnityEngine.Input.buttonsHeld.Add(0);
			try { game.Run("mouse 10 10", "frames 1"); }
			finally { UnityEngine.Input.buttonsHeld.Remove(0); EventSystem.pointerOverUI = false; }
			Assert.Equal(160f, Camera.main.transform.position.x);	// minimap pixels from the minimap's corner
			Assert.Equal(130f, Camera.main.transform.position.y);
			game.Run("frames 1");
			// The camera frame's y is the camera's y offset by -220.
			Assert.Equal(-220f + 130f, menu.guiObjects[37].GetComponent<RectTransform>().anchoredPosition.y);	// the camera frame follows
			// Switching guiObjects[35] off hides the minimap.
			game.Run("toggle guiObjects[35] off", "frames 1");
			Assert.False(menu.guiObjects[36].activeSelf);
			game.NoExceptions();
		}

		[Fact]
		public void Overlays_TheFirstToggledMapIsDrawn_RedrawnEverySecond_ConditionAndMaintenanceCoverage()
		{
			using var game = new TestGame();
			game.StarterGame();
			var menu = TestGame.Find<menuScript>();
			var map = TestGame.Find<mapScript>();
			var worn = game.Room(3, 131, 11);
			var far = game.Room(3, 250, 11);	// out of the maintenance office's reach
			worn.zustand = 50;
			// Two overlays are switched on; the condition overlay guiObjects[146] is the one
			// drawn.
			game.Run("toggle guiObjects[146] on", "toggle guiObjects[236] on", "call menuScript.ShowStatsViewNow", "frames 1");
			var overlay = (Texture2D)menu.statsViewGameObject.GetComponent<Renderer>().material.mainTexture;
			// A condition of 50 gives infoColors[2]; an unworn room gets no colour.
			Assert.Equal(map.infoColors[2], overlay.GetPixel(131, 11));	// condition (before maintenance): half worn
			Assert.Equal(Color.clear, overlay.GetPixel(250, 11));	// as new
			worn.zustand = 20;
			// 30 frames are less than a second, so the drop to 20 does not show yet.
			game.Run("frames 30");
			Assert.Equal(map.infoColors[2], overlay.GetPixel(131, 11));	// not yet redrawn
			// The redraw each second shows the condition of 20 as infoColors[4].
			game.Run("seconds 1");
			Assert.Equal(map.infoColors[4], overlay.GetPixel(131, 11));

			// With the condition overlay off, the maintenance-coverage overlay guiObjects[236] is
			// drawn.
			game.Run("toggle guiObjects[146] off", "call menuScript.ShowStatsViewNow", "frames 1");
			// mapInstandhaltung marks the tiles within the maintenance office's reach; coloured
			// infoColors[7] inside it and infoColors[6] outside.
			Assert.True(map.mapInstandhaltung[131, 11]);
			Assert.False(map.mapInstandhaltung[250, 11]);
			Assert.Equal(map.infoColors[7], overlay.GetPixel(131, 11));	// maintained
			Assert.Equal(map.infoColors[6], overlay.GetPixel(250, 11));
			game.NoExceptions();
		}
	}
}
