// Stand-in for the camera image effects of Unity's Standard Assets (UnityStandardAssets.ImageEffects) and
// TOZ's pixelation effect: components the game turns on and off and tunes; nothing is drawn here.
namespace UnityStandardAssets.ImageEffects
{
	/// <summary>
	/// Empty here; the Standard Assets effects render onto the camera image.
	/// </summary>
	public class Antialiasing : UnityEngine.MonoBehaviour { }
	public class BloomOptimized : UnityEngine.MonoBehaviour { }

	public class Blur : UnityEngine.MonoBehaviour
	{
		public int iterations = 3;
		public float blurSpread = 0.6f;
	}

	public class BlurOptimized : UnityEngine.MonoBehaviour { }
	public class ContrastEnhance : UnityEngine.MonoBehaviour { }
	public class Crease : UnityEngine.MonoBehaviour { }

	public class MotionBlur : UnityEngine.MonoBehaviour
	{
		public float blurAmount = 0.8f;
	}

	public class ScreenSpaceAmbientObscurance : UnityEngine.MonoBehaviour { }
	public class ScreenSpaceAmbientOcclusion : UnityEngine.MonoBehaviour { }
	public class SunShafts : UnityEngine.MonoBehaviour { }
}

namespace TOZ.ImageEffects
{
	public class PP_Pixelated : UnityEngine.MonoBehaviour { }
}
