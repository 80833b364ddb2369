// Stand-in for Unity's uGUI (UnityEngine.UI): only what the scripts use. Nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Color color = Color.white;
	}
}
