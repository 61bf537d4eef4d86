// Stand-in for the Unity engine's UI (UnityEngine.UI): the parts the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Slider : Behaviour
	{
		public bool interactable = true;
	}
}
