// Plain stand-in for the Unity engine API: the uGUI text label, which holds its text.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}
}
