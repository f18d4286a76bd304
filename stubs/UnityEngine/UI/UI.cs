// Stand-in for Unity's UI components (Text, Image, Button, Scrollbar): plain fields holding what the scripts set.
namespace UnityEngine.UI {
	public class Graphic : Behaviour {
		public Color color = Color.white;
		public RectTransform rectTransform => GetComponent<RectTransform>();
	}

	public class Text : Graphic {
		public string text = "";
	}

	public class Image : Graphic {
		public Sprite sprite;
	}

	public class Scrollbar : Behaviour {
		public float size = 1;
	}

	public class Button : Behaviour {
		public class ButtonClickedEvent { }
		public ButtonClickedEvent onClick = new ButtonClickedEvent();
	}
}

namespace UnityEngine {
	public class RectTransform : Transform { }
}
