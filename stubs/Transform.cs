// Stand-in for Unity's Transform, RectTransform and RectTransformUtility: a plain hierarchy of
// positions, rotations and scales; children follow their parent.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Transform : Component
	{
		Transform padre;
		internal readonly List<Transform> hijos = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent { get { return padre; } set { SetParent(value); } }
		public Transform root { get { return padre == null ? this : padre.root; } }
		public int childCount { get { return hijos.Count; } }
		public Transform GetChild(int i) { return hijos[i]; }

		/// <summary>
		/// Keeps world position and rotation but not scale: the local scale is left as it was, so a
		/// child moved under a scaled parent changes size, where Unity also keeps the world scale.
		/// </summary>
		public void SetParent(Transform nuevo)
		{
			Vector3 pos = position;
			Quaternion rot = rotation;
			if (padre != null) padre.hijos.Remove(this);
			padre = nuevo;
			if (nuevo != null) nuevo.hijos.Add(this);
			position = pos;
			rotation = rot;
		}

		public Vector3 lossyScale
		{
			get { return padre == null ? localScale : Vector3.Scale(padre.lossyScale, localScale); }
		}

		public Vector3 position
		{
			get { return padre == null ? localPosition : padre.position + padre.rotation * Vector3.Scale(padre.lossyScale, localPosition); }
			set
			{
				if (padre == null) { localPosition = value; return; }
				Vector3 l = Quaternion.Inverse(padre.rotation) * (value - padre.position);
				Vector3 s = padre.lossyScale;
				localPosition = new Vector3(s.x == 0 ? 0 : l.x / s.x, s.y == 0 ? 0 : l.y / s.y, s.z == 0 ? 0 : l.z / s.z);
			}
		}

		public Quaternion rotation
		{
			get { return padre == null ? localRotation : padre.rotation * localRotation; }
			set { localRotation = padre == null ? value : Quaternion.Inverse(padre.rotation) * value; }
		}

		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		/// <summary>
		/// Setting right or up only turns about z, from the vector's x and y, and ignores its z;
		/// Unity instead turns the whole axis onto the vector in 3D.
		/// </summary>
		public Vector3 right { get { return rotation * Vector3.right; } set { rotation = Girar(0f, value); } }
		public Vector3 up { get { return rotation * Vector3.up; } set { rotation = Girar(90f, value); } }

		// The turn about z that takes the axis at angle eje (degrees) to v; none for a zero v.
		static Quaternion Girar(float eje, Vector3 v)
		{
			if (v.x == 0 && v.y == 0) return Quaternion.identity;
			return Quaternion.Euler(0, 0, (float)System.Math.Atan2(v.y, v.x) * Mathf.Rad2Deg - eje);
		}

		public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }
		public void Rotate(Vector3 angulos) { Rotate(angulos.x, angulos.y, angulos.z); }
	}

	public class RectTransform : Transform
	{
		public Vector2 sizeDelta;
		public Vector2 pivot = new Vector2(0.5f, 0.5f);
		public Vector2 anchoredPosition { get { return localPosition; } set { localPosition = new Vector3(value.x, value.y, localPosition.z); } }
	}

	public static class RectTransformUtility
	{
		// Screen point to the rect's local space: the screen is laid 1:1 over the canvas, origin at its centre.
		public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
		{
			Vector3 p = new Vector3(screenPoint.x - Screen.width / 2f, screenPoint.y - Screen.height / 2f, 0f);
			localPoint = (Vector2)(p - rect.position);
			return true;
		}
	}
}
