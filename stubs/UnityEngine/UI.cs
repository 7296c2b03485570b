// Stand-in for the Unity engine's UI (UnityEngine.UI) as plain data. Not the engine: it draws nothing.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour { public Color color = Color.white; }

	public class Text : Graphic { public string text = ""; }

	public class Image : Graphic
	{
		float fill = 1;
		public Sprite sprite;
		/// <summary>Clamped to 0..1, as Unity clamps it.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
}

namespace UnityEngine.SceneManagement { }
