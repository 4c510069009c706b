// Stand-in for Unity's UI (UnityEngine.UI) and event system (UnityEngine.EventSystems): state only (not Unity's code).
namespace UnityEngine.UI
{
	/// <summary>
	/// UI state only: nothing here draws, lays out or raises pointer events.
	/// </summary>
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public Font font;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }

	public class PointerEventData
	{
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IPointerDownHandler
	{
		void OnPointerDown(PointerEventData eventData);
	}

	public interface IPointerUpHandler
	{
		void OnPointerUp(PointerEventData eventData);
	}
}
