// Stand-in for the Unity engine's UI (Text, Image, RawImage, Button), its event system and its
// UnityEvent: plain state, only the members the game's scripts call.
using UnityEngine.Events;

namespace UnityEngine
{
	public class RectTransform
	{
		public Vector2 sizeDelta;
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	public class UnityEvent
	{
		UnityAction calls;

		public void AddListener(UnityAction call) { calls += call; }
		public void Invoke() { if (calls != null) calls(); }
	}
}

namespace UnityEngine.EventSystems
{
	/// <summary>No scene makes one, so current stays null.</summary>
	public class EventSystem : Behaviour
	{
		public static EventSystem current;
		public GameObject currentSelectedGameObject;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text;
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
		public readonly RectTransform rectTransform = new RectTransform();
	}

	public class RawImage : Behaviour
	{
		public Rect uvRect;
	}

	public class Button : Behaviour
	{
		public readonly UnityEvent onClick = new UnityEvent();
	}
}
