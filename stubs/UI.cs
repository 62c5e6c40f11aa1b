// Stand-in for Unity's UI: Text, Image and Button hold their values; nothing is drawn.
namespace UnityEngine.UI {

	public class Text : Behaviour {
		public string text = "";
	}

	public class Image : Behaviour {
		public Sprite sprite;
		public float fillAmount = 1;
	}

	public class Button : Behaviour {
		public bool interactable = true;
	}
}
