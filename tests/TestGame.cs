// Test helper: builds scene "s001" through the start, as the program does, with a fresh save folder and a fixed seed.
using System;
using System.IO;
using System.Linq;
using Player;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Game.Tests
{
	public sealed class TestGame : IDisposable
	{
		/// <summary>
		/// A new folder for each game keeps one test's saves out of another's. Dispose deletes it.
		/// </summary>
		public readonly string SaveFolder = Path.Combine(Path.GetTempPath(), "tower-test-" + Guid.NewGuid().ToString("N"));
		readonly StringWriter output = new StringWriter();
		public Session Session;

		/// <summary>
		/// The folder is created before the session starts.
		/// </summary>
		public TestGame() { Directory.CreateDirectory(SaveFolder); Session = new Session(output, 1, SaveFolder); }

		/// <summary>Runs command lines and returns what they printed.</summary>
		public string Run(params string[] lines)
		{
			// Clearing first means only this call's output is returned.
			output.GetStringBuilder().Clear();
			foreach (var l in lines) Session.Run(l);
			return output.ToString();
		}

		/// <summary>A new game with the welcome message closed, as the player starts one.</summary>
		public void NewGame()
		{
			Run("frames 60", "call mainMenuScript.BUTTON_NewGame", "call mainMenuScript.BUTTON_NewGame_Start", "frames 2", "call menuScript.BUTTON_Close_WelcomeMessage", "frames 2");
		}

		/// <summary>A new game with the starter building (lobby and floor 11 at x 130..152, stairs at 146, utilities and maintenance below), the welcome message closed.</summary>
		public void StarterGame() { Run("frames 60", "call mainMenuScript.BUTTON_NewGame", "toggle elementsOptions[50] on", "call mainMenuScript.BUTTON_NewGame_Start", "frames 2", "call menuScript.BUTTON_Close_WelcomeMessage", "frames 2"); }

		/// <summary>Places a room as the map does (no cost; finished unless it is to be built) and returns it.</summary>
		public objectScript Room(int typ, int x, int y, bool finished = true)
		{
			var map = Find<mapScript>();
			// Both flags are reset after placing, so later rooms in the same test cost money and
			// take build time again.
			map.disableCosts = true;
			map.disableContructionTime = finished;
			map.CreateObject(typ, x, y, false);
			map.disableCosts = map.disableContructionTime = false;
			// Two frames pass before the placed object is read from the map.
			Run("frames 2");
			return map.mapObjectScript[x, y];
		}

		/// <summary>The people in the scene (active).</summary>
		public static charScript[] People() { return Engine.All().Where(g => g.activeInHierarchy).Select(g => g.GetComponent<charScript>()).Where(c => c != null).ToArray(); }

		public static T Find<T>() where T : Component { return UnityEngine.Object.FindObjectOfType<T>(); }

		/// <summary>Restarts the program on the same save folder.</summary>
		public void Restart() { Session = new Session(output, 1, SaveFolder); }

		/// <summary>
		/// Turning the exceptions into strings lets a failing assert list them.
		/// </summary>
		public void NoExceptions() { Assert.Empty(Engine.exceptions.Select(e => e.ToString())); }

		/// <summary>
		/// An IOException while deleting is ignored so it cannot fail a test that has already
		/// passed.
		/// </summary>
		public void Dispose() { try { Directory.Delete(SaveFolder, true); } catch (IOException) { } }
	}
}
