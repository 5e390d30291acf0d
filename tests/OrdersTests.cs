/*
 * Plays one order from start to payout: the first order's kind, XP and money reward are read, the
 * game command that advances that kind is repeated until the order leaves slot 0, then the payout,
 * the popup and the day's books are checked. After EinTagVergangen each slot holds a fresh order
 * id again.
 */
using System.Linq;
using Xunit;

namespace Game.Tests
{
	public class OrdersTests
	{
		/// <summary>
		/// Indexed by order kind 0 to 9: each entry is the auftragsScript command that counts
		/// towards that kind, some with an argument.
		/// </summary>
		static readonly string[] feed = { "AuftragBesucher", "AuftragMiete 100", "AuftragUmsatz 100", "AuftragRestaurant", "AuftragAttraktion", "AuftragHotel", "AuftragParkplatz", "AuftragWohnungsverkauf", "AuftragMietvertrag", "AuftragBuild 3" };

		[Fact]
		public void Job21_AnOrderReachedPaysXpAndMoney_ShowsThePopup_AndNewOrdersComeNextDay()
		{
			using var game = new TestGame();
			game.NewGame();
			var orders = TestGame.Find<auftragsScript>();
			var mS = TestGame.Find<mainScript>();
			var menu = TestGame.Find<menuScript>();
			Assert.All(orders.auftragID, id => Assert.InRange(id, 0, 9));
			Assert.Contains("/", game.Run("screen"));
			int kind = orders.auftragID[0], xp = orders.auftragXP[0];
			long money = mS.money, reward = orders.GetAuftragMoney(0);
			string text = orders.Auftrag(0, false, false, false);
			// Repeats the command up to 10000 times, stopping as soon as slot 0 no longer holds
			// that kind.
			for (int i = 0; i < 10000 && orders.auftragID[0] == kind; i++) game.Run("call auftragsScript." + feed[kind]);
			game.Run("frames 2");
			// A finished order leaves -1 in its slot until the next day.
			Assert.Equal(-1, orders.auftragID[0]);
			Assert.Equal(money + reward, mS.money);
			Assert.Equal(xp, mS.xp);
			Assert.True(menu.guiObjects[193].activeSelf);
			Assert.Contains(text, game.Run("screen"));
			game.Run("call mainScript.EinTagVergangen", "frames 2");
			// The reward is the only booking of the day, so income minus expenses equals it
			// exactly.
			Assert.Equal(reward, mS.stats_tagesbilanz_e_gestern.Sum() - mS.stats_tagesbilanz_a_gestern.Sum());	// yesterday's balance: the reward, as the cash
			Assert.Equal(0, mS.stats_tagesbilanz_a_gestern[1]);
			Assert.All(orders.auftragID, id => Assert.InRange(id, 0, 9));
			game.NoExceptions();
		}
	}
}
