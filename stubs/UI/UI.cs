// Stand-ins for Unity's UI components (UnityEngine.UI): they hold what the game sets (text,
// sprite, colour, fill, sizes) and draw nothing.
namespace UnityEngine.UI
{
	public class Graphic : MonoBehaviour
	{
		public Color color = Color.white;
	}

	public class Text : Graphic
	{
		public string text = "";
	}

	public class Image : Graphic
	{
		public enum Type { Simple, Filled }

		public Sprite sprite;
		public Type type;
		public float fillAmount = 1f;
	}

	public struct ColorBlock
	{
		public Color normalColor, highlightedColor;
	}

	public class Selectable : MonoBehaviour
	{
		public ColorBlock colors = new ColorBlock { normalColor = Color.white, highlightedColor = Color.white };
	}

	public class Button : Selectable { }

	public class Scrollbar : Selectable
	{
		public float size;
	}

	public class CanvasScaler : MonoBehaviour
	{
		public float matchWidthOrHeight;
	}

	public class GridLayoutGroup : MonoBehaviour { }
}
