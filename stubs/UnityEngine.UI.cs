// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): only the members that the
// game's scripts call. Nothing is drawn; the host sends pointer and drag events by calling the handlers.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public Material material;
	}

	public class Image : Graphic
	{
		public Sprite sprite;
		public bool preserveAspect;
	}

	public class Text : Graphic
	{
		public string text = string.Empty;
	}

	/// <summary>A drag moves the content by the event's delta.</summary>
	public class ScrollRect : MonoBehaviour
	{
		public RectTransform content;
		public Vector2 normalizedPosition;
		public Vector2 velocity;

		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { content.anchoredPosition = content.anchoredPosition + eventData.delta; }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}

namespace UnityEngine.EventSystems
{
	public class EventSystem : MonoBehaviour { }

	public class PointerEventData
	{
		public Vector2 delta;
		public PointerEventData(EventSystem eventSystem) { }
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
}
