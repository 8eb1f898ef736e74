// Stand-in for Unity's UnityEngine.UI, only what the game's scripts use.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	/// <summary>
	/// Empty here, while Unity's CanvasRenderer has color, alpha and mesh members.
	/// </summary>
	public class Image : Behaviour
	{
		public Color color = new Color(1f, 1f, 1f, 1f);
	}

	public class CanvasRenderer : Component
	{
	}
}
