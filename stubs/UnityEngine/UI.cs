// Stand-in of the Unity engine: the UI components and the pointer events that the EventSystem
// hands to them. Nothing is drawn; a ScrollRect has no scrolling of its own.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Text : Behaviour
	{
		public string text = "";
		public int fontSize = 14;
		public Color color = Color.black;
	}

	public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
	{
		public virtual void OnBeginDrag(PointerEventData eventData) { }
		public virtual void OnDrag(PointerEventData eventData) { }
		public virtual void OnEndDrag(PointerEventData eventData) { }
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public enum InputButton { Left, Right, Middle }

		public InputButton button;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
	public interface IBeginDragHandler { void OnBeginDrag(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
	public interface IEndDragHandler { void OnEndDrag(PointerEventData eventData); }
	public interface IDropHandler { void OnDrop(PointerEventData eventData); }
}
