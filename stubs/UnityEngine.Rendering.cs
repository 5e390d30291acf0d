// Stand-in for Unity's rendering, audio, animation and physics components: plain state (enabled, colours,
// volumes, the clip playing), no drawing. Texture2D keeps real pixels. Camera is a pinhole looking along +z.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		public Texture mainTexture;
		public Vector2 mainTextureOffset;
		public Color color { get { return GetColor("_Color"); } set { SetColor("_Color", value); } }
		public void SetColor(string n, Color c) { colors[n] = c; }
		public Color GetColor(string n) { return colors.TryGetValue(n, out var c) ? c : Color.white; }
	}

	public class Texture : Object
	{
		public int width, height;
	}
	public enum TextureFormat { ARGB32, RGBA32, RGB24, Alpha8 }

	/// <summary>A texture that keeps its pixels (the minimap and the overlays draw into it).</summary>
	public class Texture2D : Texture
	{
		Color[] pixels;
		public Texture2D(int w, int h) { width = w; height = h; pixels = new Color[w * h]; }
		/// <summary>
		/// The format and mipmap flag are ignored here; Unity uses them for the texture's storage.
		/// </summary>
		public Texture2D(int w, int h, TextureFormat f, bool mip) : this(w, h) { }
		public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) { return x >= 0 && y >= 0 && x < width && y < height ? pixels[y * width + x] : Color.clear; }
		public void SetPixels32(Color32[] c) { for (int i = 0; i < Math.Min(c.Length, pixels.Length); i++) pixels[i] = c[i]; }
		public Color32[] GetPixels32() { return pixels.Select(p => (Color32)p).ToArray(); }
		/// <summary>
		/// Does nothing in this stub, since pixels are stored directly; in Unity, Apply uploads the
		/// changed pixels to the GPU.
		/// </summary>
		public void Apply() { }
	}

	public class RenderTexture : Texture
	{
		public RenderTexture(int w, int h, int d) { width = w; height = h; }
		/// <summary>
		/// Empty here; in Unity it frees the texture's GPU memory.
		/// </summary>
		public void Release() { }
	}

	public class Sprite : Object { }

	public class Renderer : Component
	{
		public bool enabled = true;
		Material[] mats = { new Material() };
		/// <summary>
		/// Gives the same Material each time; Unity's renderer.material makes a copy for this
		/// renderer on first access.
		/// </summary>
		public Material material { get { return mats[0]; } set { mats[0] = value; } }
		/// <summary>Stand-in for the mesh's extent in x and y, centred on the object (zero: a point); the scene sets it for large meshes.</summary>
		public Vector3 size;
		/// <summary>Visible when enabled on an active object inside the main camera's view.</summary>
		public bool isVisible
		{
			get
			{
				if (!enabled || !gameObject.activeInHierarchy || Camera.main == null) return false;
				var c = transform.position;
				var a = Camera.main.WorldToScreenPoint(new Vector3(c.x - size.x * 0.5f, c.y - size.y * 0.5f, c.z));
				var b = Camera.main.WorldToScreenPoint(new Vector3(c.x + size.x * 0.5f, c.y + size.y * 0.5f, c.z));
				// The screen bounds are widened by a quarter of the screen on each side, a margin
				// Unity's isVisible does not have.
				return a.z > 0 && b.x >= -Screen.width * 0.25f && a.x <= Screen.width * 1.25f && b.y >= -Screen.height * 0.25f && a.y <= Screen.height * 1.25f;
			}
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }
	public class TextMesh : Component { public string text = ""; public Color color = Color.white; }

	/// <summary>An axis-aligned box (rotation ignored) that the mouse ray can hit.</summary>
	public class BoxCollider : Component
	{
		public bool enabled = true;
		public Vector3 size = Vector3.one;
		internal float Intersect(Ray r)
		{
			var c = transform.position;
			var h = Vector3.Scale(size, transform.lossyScale) * 0.5f;
			float tmin = float.MinValue, tmax = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float o = r.origin[i], d = r.direction[i], lo = c[i] - Math.Abs(h[i]), hi = c[i] + Math.Abs(h[i]);
				if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) return -1; continue; }
				float t1 = (lo - o) / d, t2 = (hi - o) / d;
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			return tmax >= Math.Max(tmin, 0) ? Math.Max(tmin, 0) : -1;
		}
	}

	public enum CameraClearFlags { Skybox, SolidColor, Depth, Nothing }
	/// <summary>A pinhole camera looking along +z from its position.</summary>
	public class Camera : Behaviour
	{
		public float fieldOfView = 60f, orthographicSize = 5f;
		public bool orthographic;
		public CameraClearFlags clearFlags;
		public RenderTexture targetTexture;
		public static Camera main
		{
			get
			{
				return Engine.cameras.FirstOrDefault(c => c.gameObject.tag == "MainCamera" && c.enabled && c.gameObject.activeInHierarchy)
					?? Engine.cameras.FirstOrDefault(c => c.enabled && c.gameObject.activeInHierarchy);
			}
		}
		public static Camera[] allCameras { get { return Engine.cameras.Where(c => c.enabled && c.gameObject.activeInHierarchy).ToArray(); } }
		float Focal { get { return Screen.height * 0.5f / (float)Math.Tan(fieldOfView * 0.5f * Math.PI / 180); } }
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var d = p - transform.position;
			if (orthographic) { float s = Screen.height * 0.5f / orthographicSize; return new Vector3(Screen.width * 0.5f + d.x * s, Screen.height * 0.5f + d.y * s, d.z); }
			if (Math.Abs(d.z) < 1e-6f) d.z = 1e-6f;
			return new Vector3(Screen.width * 0.5f + d.x * Focal / d.z, Screen.height * 0.5f + d.y * Focal / d.z, d.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			if (orthographic) { float k = orthographicSize / (Screen.height * 0.5f); return transform.position + new Vector3((s.x - Screen.width * 0.5f) * k, (s.y - Screen.height * 0.5f) * k, s.z); }
			return transform.position + new Vector3((s.x - Screen.width * 0.5f) * s.z / Focal, (s.y - Screen.height * 0.5f) * s.z / Focal, s.z);
		}
		public Ray ScreenPointToRay(Vector3 s)
		{
			if (orthographic) return new Ray(ScreenToWorldPoint(new Vector3(s.x, s.y, 0)), Vector3.forward);
			return new Ray(transform.position, new Vector3((s.x - Screen.width * 0.5f) / Focal, (s.y - Screen.height * 0.5f) / Focal, 1));
		}
	}

	public class AudioClip : Object { public float length = 1f; }
	public class AudioListener : Behaviour { public static float volume = 1f; }
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f;
		public bool loop, mute;
		float endsAt = -1;
		public bool isPlaying { get { return endsAt >= 0 && (loop || Time.unscaledTime < endsAt); } }
		public void Play() { endsAt = Time.unscaledTime + (clip != null ? clip.length : 0f); }
		public void Stop() { endsAt = -1; }
	}

	public enum WrapMode { Default, Once, Loop, PingPong, ClampForever }
	public class AnimationClip : Object { public float length = 0.25f; }
	public class AnimationState { public float time, speed = 1f; }
	public enum AnimationCullingType { AlwaysAnimate, BasedOnRenderers }
	/// <summary>Legacy animation: plays its clip for the clip's length (on unscaled time), no posing.</summary>
	public class Animation : Behaviour
	{
		public AnimationClip clip = new AnimationClip { name = "default" };
		public WrapMode wrapMode;
		public AnimationCullingType cullingType;
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		float endsAt = -1;
		public AnimationState this[string n] { get { if (!states.TryGetValue(n, out var s)) states[n] = s = new AnimationState(); return s; } }
		public bool isPlaying { get { return endsAt >= 0 && (wrapMode == WrapMode.Loop || Time.unscaledTime < endsAt); } }
		public bool Play() { endsAt = Time.unscaledTime + (clip != null ? clip.length : 0f); return true; }
		/// <summary>
		/// The name is ignored and the default clip plays; Unity plays the named clip and returns
		/// false if it is missing.
		/// </summary>
		public bool Play(string n) { return Play(); }
		public void Stop() { endsAt = -1; }
	}

	public enum AnimatorCullingMode { AlwaysAnimate, CullUpdateTransforms, CullCompletely }
	public struct AnimatorStateInfo { public float normalizedTime; }
	/// <summary>Mecanim animator: remembers the state played and counts its normalized time at its speed.</summary>
	public class Animator : Behaviour
	{
		public float speed = 1f;
		public AnimatorCullingMode cullingMode;
		string state;
		float startedAt;
		public void Play(string s) { state = s; startedAt = Time.time; }
		/// <summary>
		/// Empty here; in Unity these switch the animator into and out of playback mode.
		/// </summary>
		public void StartPlayback() { }
		public void StopPlayback() { }
		/// <summary>
		/// normalizedTime is elapsed seconds times speed, not divided by the state's length as in
		/// Unity, and the layer is ignored.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layer) { return new AnimatorStateInfo { normalizedTime = (Time.time - startedAt) * speed }; }
	}

	public class ParticleSystem : Component
	{
		public struct MinMaxCurve
		{
			public float constant;
			public MinMaxCurve(float c) { constant = c; }
			public static implicit operator MinMaxCurve(float c) { return new MinMaxCurve(c); }
		}
		public struct MainModule
		{
			internal ParticleSystem ps;
			public int maxParticles { get { return ps.maxCount; } set { ps.maxCount = value; } }
			public float simulationSpeed { get { return ps.simSpeed; } set { ps.simSpeed = value; } }
			public float duration { get { return ps.duration; } set { ps.duration = value; } }
			public bool loop { get { return ps.loop; } set { ps.loop = value; } }
			public ParticleSystemStopAction stopAction { get { return ps.stopAction; } set { ps.stopAction = value; } }
		}
		public struct EmissionModule
		{
			internal ParticleSystem ps;
			public MinMaxCurve rateOverTime { get { return ps.rate; } set { ps.rate = value; } }
			public MinMaxCurve rate { get { return ps.rate; } set { ps.rate = value; } }
		}
		internal int maxCount = 1000;
		internal float simSpeed = 1f;
		internal bool playing = true;
		internal MinMaxCurve rate = 10, lifetime = 5;
		internal float duration = 5f, age;
		internal bool loop = true;
		internal ParticleSystemStopAction stopAction;
		public MainModule main { get { return new MainModule { ps = this }; } }
		public EmissionModule emission { get { return new EmissionModule { ps = this }; } }
		/// <summary>Plays on while its object is active; a system that does not loop stops after its duration and its
		/// particles' lifetime, and then does its stop action (disables or destroys its object).</summary>
		internal void Simulate(float dt)
		{
			if (!playing || loop || !gameObject.activeInHierarchy) return;
			age += dt * simSpeed;
			if (age < duration + lifetime.constant) return;
			playing = false;
			if (stopAction == ParticleSystemStopAction.Disable) gameObject.SetActive(false);
			else if (stopAction == ParticleSystemStopAction.Destroy) Object.Destroy(gameObject);
		}
	}
	public enum ParticleSystemStopAction { None, Disable, Destroy, Callback }
}
