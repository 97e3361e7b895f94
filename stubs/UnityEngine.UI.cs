// Stand-in for Unity UI: a Text label holds its string; nothing is drawn.

namespace UnityEngine.UI {

	public class Text : MonoBehaviour {
		public string text { get; set; }
	}
}
