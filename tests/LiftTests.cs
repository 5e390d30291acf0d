/*
 * Builds a small tower in a running game and checks that a lift shaft built over rows 10 to 14
 * carries workers to a new office on row 14 without stopping at row 12, which is marked closed.
 * Floors and shaft are placed with costs and build time off; both are switched back on before the
 * office goes in. Frames then run in batches of ten, first until the car counts a rider, then for
 * 120 more batches, sampling each time for a stop at the closed row and for an arrival.
 */
using System.Linq;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
	public class LiftTests
	{
		[Fact]
		public void Job11_TheCarCarriesWorkersToTheFourthFloor_AndSkipsAClosedFloor()
		{
			using var game = new TestGame();
			game.StarterGame();
			var map = TestGame.Find<mapScript>();
			var mS = TestGame.Find<mainScript>();
			mS.money = 10000000;
			map.disableCosts = map.disableContructionTime = true;
			// Rows 12 and 13 get floor tiles at x 138 to 149, row 14 only at x 138 to 143.
			for (int y = 12; y <= 14; y++) for (int x = 138; x < (y < 14 ? 150 : 144); x++) map.CreateObject(2, x, y, false);
			for (int y = 10; y <= 14; y++) { map.CreateObject(6, 140, y, false); game.Run("frames 1"); }	// dragged up floor by floor: one car
			map.disableCosts = map.disableContructionTime = false;
			game.Run("frames 5");
			map.mapLiftClose[140, 12] = true;
			map.CreateObject(3, 144, 14, false);	// an office on floor 4: its workers must ride
			var lift = GameObject.FindGameObjectsWithTag("Lift").Single().GetComponent<liftScript>();
			Assert.Equal(10, lift.minY);
			Assert.Equal(14, lift.maxY);
			bool stoppedAtClosed = false, reached = false;
			game.Run("call menuScript.SetSpeedToggle 2");
			// At most 240 batches of ten frames, 2400 frames in all, ending early once
			// personenHeute is non-zero.
			for (int i = 0; i < 240 && lift.personenHeute == 0; i++)
			{
				game.Run("frames 10");
				// A stop counts when the car's waitTimer runs while its y is within 0.01 of 24.
				stoppedAtClosed |= lift.waitTimer > 0 && Mathf.Abs(lift.transform.position.y - 24) < 0.01f;
			}
			for (int i = 0; i < 120; i++)
			{
				game.Run("frames 10");
				stoppedAtClosed |= lift.waitTimer > 0 && Mathf.Abs(lift.transform.position.y - 24) < 0.01f;
				// An arrival counts once a Char-tagged object with no parent stands above y 27.9.
				reached |= GameObject.FindGameObjectsWithTag("Char").Any(c => c.transform.position.y > 27.9f && c.transform.parent == null);
			}
			Assert.True(lift.personenHeute > 0);
			Assert.False(stoppedAtClosed);
			Assert.True(reached);
			game.NoExceptions();
		}
	}
}
