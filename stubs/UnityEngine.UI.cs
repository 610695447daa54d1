// Stand-in for Unity's UI: the text, image and button members that src/ calls; a button's
// handler is wired by the scene, as a scene file would.
using System;

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
	}

	public class Button : Behaviour {
		public bool interactable = true;
		public Action onClick;
	}
}
