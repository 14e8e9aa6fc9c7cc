// Stand-in for the Unity engine's UI and event system (not the engine itself): the components
// hold the values they are given; nothing is drawn.
namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1f, 1f, 1f, 1f);
		public bool raycastTarget = true;
	}

	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour { }
}

namespace UnityEngine.EventSystems
{
	public struct RaycastResult
	{
		public GameObject gameObject;
	}

	public class PointerEventData
	{
		public RaycastResult pointerPressRaycast;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }

	public interface IPointerClickHandler { void OnPointerClick(PointerEventData eventData); }

	public interface IDragHandler { void OnDrag(PointerEventData eventData); }

	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
}
