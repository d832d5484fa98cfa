// Stand-in for Unity's UI components Image and Text: state only, nothing is drawn.
namespace UnityEngine.UI {
	public class Image : Behaviour {
		float fill = 1;
		public Sprite sprite;
		public Color color = Color.white;
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01 (value); } }
	}

	public class Text : Behaviour {
		public string text = "";
		public Color color = Color.white;
	}
}
