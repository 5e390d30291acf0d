// The command loop of the start: frames, seconds, call, toggle, dropdown, input, mouse, tile, click, key, screen, quit.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

namespace Player
{
	public class Session
	{
		readonly TextWriter output;
		/// <summary>
		/// Reads Engine.quit, so the quit command ends Program's read loop after the current line.
		/// </summary>
		public bool Quit { get { return Engine.quit; } }

		public Session(TextWriter output, int? seed, string saveFolder)
		{
			this.output = output;
			// Engine is reset before the seed, the save folder and the scene are set, so earlier
			// state cannot leak into the new session.
			Engine.Reset();
			if (seed.HasValue) UnityEngine.Random.InitState(seed.Value);
			if (saveFolder != null) Application.persistentDataPath = saveFolder;
			Engine.SceneBuilder = Scene.Build;
			Engine.loadedScene = "s001";
			Scene.Build("s001");
		}

		/// <summary>
		/// Stops early once anything sets quit, even partway through a "seconds" run.
		/// </summary>
		public void Frames(int n) { for (int i = 0; i < n && !Engine.quit; i++) Engine.Frame(); }

		public void Run(string line)
		{
			line = line.Trim();
			if (line.Length == 0 || line.StartsWith("#")) return;
			// Splitting "input Name hello world" gives the command "input", rest "Name hello
			// world" and a = Name, hello, world.
			var parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
			string rest = parts.Length > 1 ? parts[1] : "";
			var a = rest.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			try { Command(parts[0], a, rest); }
			catch (Exception e) when (e is InvalidOperationException || e is ArgumentException) { output.WriteLine("no such script, element, method or key: " + line); }	// a mistyped name
		}

		void Command(string command, string[] a, string rest)
		{
			switch (command)
			{
				case "frames": Frames(int.Parse(a[0])); break;
				// Rounds up, so with 0.05-second frames, 0.12 seconds becomes ceil(2.4) = 3
				// frames.
				case "seconds": Frames((int)Math.Ceiling(float.Parse(a[0], CultureInfo.InvariantCulture) / Engine.frameSeconds)); break;
				case "call": Call(a[0], a.Length > 1 ? string.Join(" ", a.Skip(1)) : null); break;
				case "toggle": Element(a[0]).GetComponent<Toggle>().isOn = a[1] == "on"; break;
				case "dropdown": Element(a[0]).GetComponent<Dropdown>().value = int.Parse(a[1]); break;
				// The text is rest after the element name, trimmed, so inner spaces survive:
				// "input Name a  b" sets "a  b".
				case "input": Element(a[0]).GetComponent<InputField>().text = rest.Substring(a[0].Length).Trim(); break;
				case "mouse": Input.mousePosition = new Vector3(float.Parse(a[0], CultureInfo.InvariantCulture), float.Parse(a[1], CultureInfo.InvariantCulture), 0); break;
				case "tile": Input.mousePosition = Scene.TileToScreen(int.Parse(a[0]), int.Parse(a[1])); break;
				// The button is held for one frame, then released for one more.
				case "click": Input.buttonsHeld.Add(0); Frames(1); Input.buttonsHeld.Remove(0); Frames(1); break;
				case "key":
					var k = (KeyCode)Enum.Parse(typeof(KeyCode), a[0], true);
					Input.keysHeld.Add(k); Frames(1); Input.keysHeld.Remove(k); Frames(1); break;
				case "screen": output.WriteLine(Screen()); break;
				case "quit": Engine.quit = true; break;
				default: output.WriteLine("unknown command: " + command); break;
			}
		}

		/// <summary>The text of every active UI Text, in hierarchy order.</summary>
		public string Screen()
		{
			var sb = new System.Text.StringBuilder();
			foreach (var root in Engine.Roots())
				foreach (var t in root.GetComponentsInChildren<Text>())
					if (t.enabled && !string.IsNullOrEmpty(t.text)) sb.AppendLine(t.gameObject.name + ": " + t.text.Replace("\n", " | "));
			return sb.ToString().TrimEnd();
		}

		/// <summary>A UI element by name, active or not (the player sets its state before its event fires).</summary>
		static GameObject Element(string name)
		{
			// An active match wins; otherwise the first match of any state is used, and none at
			// all throws.
			return Engine.All().FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Engine.All().First(g => g.name == name);
		}

		/// <summary>What a wired UI event does: calls that public handler on the live instance.</summary>
		public object Call(string handler, string arg)
		{
			// Splits at the last dot, so "mainMenuScript.DROPDOWN_Schwierigkeit" gives the script
			// "mainMenuScript"; a name with no dot throws inside Substring and is reported as a
			// mistyped name.
			var dot = handler.LastIndexOf('.');
			string script = handler.Substring(0, dot), method = handler.Substring(dot + 1);
			var mb = Engine.All().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == script && c.gameObject.activeInHierarchy)
				?? Engine.All().SelectMany(g => g.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == script);
			// a UI event may also be wired to the element's GameObject itself (e.g. a close button's SetActive(false))
			object target = (object)mb ?? Element(script);
			// The method must match by name and by count: none when no argument is given, one
			// otherwise; that one argument is converted to the parameter's type.
			var m = target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public).First(x => x.Name == method && x.GetParameters().Length == (arg == null ? 0 : 1));
			var args = arg == null ? new object[0] : new[] { Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture) };
			object r;
			try { r = null; Input.Released(0, () => r = m.Invoke(target, args)); }
			catch (TargetInvocationException ex) { Engine.exceptions.Add(ex.InnerException); Console.Error.WriteLine(ex.InnerException); return null; }
			if (r is System.Collections.IEnumerator e) mb.StartCoroutine(e);
			else if (m.ReturnType != typeof(void)) output.WriteLine(r);
			return r;
		}
	}
}
