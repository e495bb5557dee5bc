// Stand-in for Unity's UI (UnityEngine.UI) as far as the game's scripts use it: plain data that the
// host shows as text. Not Unity's code.
using UnityEngine;

namespace UnityEngine
{
	public class Canvas : Behaviour { }
}

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;

		public RectTransform rectTransform => (RectTransform)transform;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public float fillAmount = 1;

		// Sizes the image to its sprite: nothing to size without a renderer.
		public void SetNativeSize() { }
	}

	public class Shadow : Behaviour
	{
		public Vector2 effectDistance = new Vector2(1, -1);
	}

	public class Outline : Shadow { }
}
