// Stand-in for Unity UI (UnityEngine.UI), the event system (UnityEngine.EventSystems) and scene loading
// (UnityEngine.SceneManagement): plain element state; the start sets it and reads it back.
using System.Collections.Generic;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }
	public class Text : Graphic { public string text = ""; }
	public class Image : Graphic { public Sprite sprite; public float fillAmount = 1f; }
	public class RawImage : Graphic { public Texture texture; }
	public class Selectable : Behaviour { public bool interactable = true; }
	public class Button : Selectable { }
	/// <summary>A toggle; in a group, turning one on turns the others off.</summary>
	public class Toggle : Selectable
	{
		bool on;
		public ToggleGroup group;
		public bool isOn
		{
			get { return on; }
			set { on = value; if (value && group != null) foreach (var t in group.toggles) if (t != this) t.on = false; }
		}
	}
	public class ToggleGroup : Behaviour { internal readonly List<Toggle> toggles = new List<Toggle>(); public void RegisterToggle(Toggle t) { toggles.Add(t); t.group = this; } }
	public class Slider : Selectable { public float minValue, maxValue = 1f; float v; public float value { get { return v; } set { v = Mathf.Clamp(value, minValue, maxValue); } } }
	public class InputField : Selectable { public string text = ""; }
	public class Dropdown : Selectable
	{
		public class OptionData
		{
			public string text;
			public OptionData(string text) { this.text = text; }
		}
		public List<OptionData> options = new List<OptionData>();
		int v;
		/// <summary>The chosen option, clamped to the options there are; a change calls onValueChanged, as Unity's setter does.</summary>
		public int value { get { return options.Count == 0 ? 0 : Mathf.Clamp(v, 0, options.Count - 1); } set { int old = v; v = options.Count == 0 ? 0 : Mathf.Clamp(value, 0, options.Count - 1); if (v != old && onValueChanged != null) onValueChanged(v); } }
		public System.Action<int> onValueChanged;
		public void AddOptions(List<string> o) { foreach (var s in o) options.Add(new OptionData(s)); }
	}
	public class CanvasScaler : Behaviour { public float scaleFactor = 1f; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { public Vector2 position; }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public class EventSystem : Behaviour
	{
		/// <summary>Whether the pointer is over a UI element: the start sets it.</summary>
		public static bool pointerOverUI;
		/// <summary>
		/// Returns the static flag that the start sets, not a raycast result as Unity's event
		/// system gives.
		/// </summary>
		public bool IsPointerOverGameObject() { return pointerOverUI; }
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(string name) { Engine.LoadScene(name); }
	}
}
