// Stand-ins for Unity's UI (UnityEngine.UI) and its pointer events (UnityEngine.EventSystems):
// holders of what the screen would show; the host calls the pointer handlers.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color = Color.white;
		public RectTransform rectTransform { get { return transform as RectTransform; } }
	}

	public class Image : Graphic
	{
		public Sprite sprite;
	}

	public class Text : Graphic
	{
		public string text = "";
		public int fontSize = 14;
	}

	public class Slider : Behaviour
	{
		public float minValue, maxValue = 1f;
		float valor;
		public float value { get { return valor; } set { valor = Mathf.Clamp(value, minValue, maxValue); } }
	}

	public class Button : Behaviour { }

	public class Shadow : Behaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
	}
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData
	{
		public Vector2 position;
		public Camera pressEventCamera;
	}

	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IDragHandler { void OnDrag(PointerEventData eventData); }
}
