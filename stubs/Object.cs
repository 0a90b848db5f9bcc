// Stand-in for Unity's object model (UnityEngine.Object, GameObject, Component, Behaviour,
// MonoBehaviour): plain objects that the host's frame loop (Host.cs) drives.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string nombre = "";

		public virtual string name { get { return nombre; } set { nombre = value; } }

		static bool Vivo(Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static implicit operator bool(Object o) { return Vivo(o); }
		public static bool operator ==(Object a, Object b)
		{
			if (!Vivo(a) || !Vivo(b)) return Vivo(a) == Vivo(b);
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return o is Object ob ? this == ob : o == null && !Vivo(this); }
		public override int GetHashCode() { return System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this); }
		public override string ToString() { return name; }

		public static void Destroy(Object o)
		{
			if (Vivo(o)) Host.Destruir(o);
		}

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			// Marks the root of the object's hierarchy, even for a child; Unity accepts only root
			// objects here and warns for a child instead.
			if (go != null) go.transform.root.gameObject.conservado = true;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject origen = original as GameObject ?? (original as Component).gameObject;
			GameObject copia = Clonador.Clonar(origen, position, rotation);
			if (original is GameObject) return copia as T;
			return copia.GetComponent(original.GetType()) as T;
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			return Instantiate<Object>(original, position, rotation);
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public Component GetComponent(Type t) { return go.GetComponent(t); }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T[] GetComponents<T>() { return go.GetComponents<T>(); }
		public Component GetComponentInChildren(Type t) { return go.GetComponentInChildren(t); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain field: changing it sends no OnEnable or OnDisable, unlike Unity's property.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool despierto, iniciado;

		public Coroutine StartCoroutine(IEnumerator rutina)
		{
			return Host.IniciarCorrutina(this, rutina);
		}

		public void StopCoroutine(Coroutine c)
		{
			if (c != null) c.terminada = true;
		}

		public void StopAllCoroutines()
		{
			Host.PararCorrutinas(this);
		}
	}

	// Marks a component that needs another on its object; the host's builders add both.
	[AttributeUsage(AttributeTargets.Class)]
	public sealed class RequireComponent : Attribute
	{
		/// <summary>
		/// The type is ignored: AddComponent here never adds the required component, which Unity
		/// does.
		/// </summary>
		public RequireComponent(Type requiredComponent) { }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> componentes = new List<Component>();
		internal bool activo = true, conservado, prefab;
		public string tag = "Untagged";
		public int layer;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name, params Type[] components)
		{
			this.name = name;
			transform = (Transform)Activator.CreateInstance(Array.IndexOf(components, typeof(RectTransform)) >= 0 ? typeof(RectTransform) : typeof(Transform));
			transform.go = this;
			componentes.Add(transform);
			Host.Registrar(this);
			foreach (Type t in components)
				if (t != typeof(RectTransform)) AddComponent(t);
		}

		public bool activeSelf { get { return activo; } }
		public bool activeInHierarchy { get { return activo && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool valor)
		{
			if (activo == valor) return;
			activo = valor;
			if (valor) Host.Despertar(this);
			else Host.PararInactivas();
		}

		public Component AddComponent(Type t)
		{
			Component c = (Component)Activator.CreateInstance(t);
			c.go = this;
			componentes.Add(c);
			if (c is MonoBehaviour mb && activeInHierarchy && !Host.construyendo && !prefab) Host.Despertar(mb);
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component GetComponent(Type t)
		{
			foreach (Component c in componentes)
				if (!c.destroyed && t.IsInstanceOfType(c)) return c;
			return null;
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

		public T[] GetComponents<T>()
		{
			List<T> lista = new List<T>();
			foreach (Component c in componentes)
				if (!c.destroyed && c is T t) lista.Add(t);
			return lista.ToArray();
		}

		public Component GetComponentInChildren(Type t)
		{
			if (!activeInHierarchy) return null;
			Component c = GetComponent(t);
			for (int i = 0; c == null && i < transform.childCount; i++)
				c = transform.GetChild(i).gameObject.GetComponentInChildren(t);
			return c;
		}

		public T GetComponentInChildren<T>() { return (T)(object)GetComponentInChildren(typeof(T)); }

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Host.Objetos())
				if (go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			foreach (GameObject go in Host.Objetos())
				if (go.tag == tag && go.activeInHierarchy) return go;
			return null;
		}
	}
}
