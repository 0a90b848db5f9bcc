// Stand-ins for Unity's UI (UnityEngine.UI), its pointer events (UnityEngine.EventSystems) and the
// buttons' click lists (UnityEngine.Events): holders of what the screen would show; the host calls
// the pointer handlers and runs a tapped button's list.
using System.Collections.Generic;
using UnityEngine.Events;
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

	public class Button : Behaviour
	{
		public UnityEvent onClick { get; } = new UnityEvent();
	}

	public class Shadow : Behaviour
	{
		public Color effectColor = new Color(0, 0, 0, 0.5f);
	}
}

namespace UnityEngine.Events
{
	public delegate void UnityAction();

	// The editor's OnClick list: the calls a tap runs, in order.
	public class UnityEvent
	{
		readonly List<UnityAction> llamadas = new List<UnityAction>();

		public void AddListener(UnityAction call) { llamadas.Add(call); }
		public void Invoke() { foreach (UnityAction llamada in llamadas) llamada(); }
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
