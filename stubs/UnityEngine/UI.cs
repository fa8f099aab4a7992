// Stand-in for the Unity engine: the UI components as plain values (clicks are the host calling the script's handler),
// and the namespaces that the scripts import.

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}
	public class Text : Graphic
	{
		public string text = "";
	}
	public class Image : Graphic
	{
		public Sprite sprite;
	}
	public class Selectable : Behaviour
	{
		public bool interactable = true;
	}
	public class Button : Selectable { }
	public class Slider : Selectable
	{
		/// <summary>
		/// Unlike Unity, there is no minValue: the lower bound is fixed at 0.
		/// </summary>
		public float maxValue = 1f;
		public RectTransform fillRect;
		float current;
		/// <summary>Kept within 0..maxValue.</summary>
		public float value { get { return current; } set { current = Mathf.Clamp(value, 0f, maxValue); } }
	}
	public class ScrollRect : Behaviour
	{
		public RectTransform content;
		public float verticalNormalizedPosition = 1f;
	}
	public class GridLayoutGroup : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : Behaviour { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { }
}

namespace UnityEngine.SocialPlatforms.GameCenter
{
	public class GameCenterPlatform { }
}
