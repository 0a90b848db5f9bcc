// Stand-in for Unity's Object.Instantiate: clones a whole hierarchy with its components and their
// serialized values, pointing references inside the hierarchy at the clone's own objects.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	static class Clonador
	{
		static readonly string[] internos = { "go", "destroyed", "despierto", "iniciado", "padre", "hijos" };

		internal static GameObject Clonar(GameObject origen, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> mapa = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
			bool antes = Host.construyendo;
			Host.construyendo = true;
			GameObject copia;
			try
			{
				copia = Copiar(origen, null, mapa);
				foreach (KeyValuePair<Object, Object> par in mapa)
					if (par.Key is Component c) CopiarCampos(c, (Component)par.Value, mapa);
			}
			finally { Host.construyendo = antes; }
			copia.name = origen.name + "(Clone)";
			copia.prefab = false;
			copia.conservado = false;
			copia.transform.position = position;
			copia.transform.rotation = rotation;
			Host.Despertar(copia);
			return copia;
		}

		static GameObject Copiar(GameObject origen, Transform padre, Dictionary<Object, Object> mapa)
		{
			GameObject copia = origen.transform is RectTransform ? new GameObject(origen.name, typeof(RectTransform)) : new GameObject(origen.name);
			copia.tag = origen.tag;
			copia.layer = origen.layer;
			copia.activo = origen.activo;
			mapa[origen] = copia;
			mapa[origen.transform] = copia.transform;
			foreach (Component c in origen.componentes)
				if (!(c is Transform) && !c.destroyed) mapa[c] = copia.AddComponent(c.GetType());
			if (padre != null) copia.transform.SetParent(padre);
			foreach (Transform hijo in origen.transform.hijos) Copiar(hijo.gameObject, copia.transform, mapa);
			return copia;
		}

		static void CopiarCampos(Component origen, Component copia, Dictionary<Object, Object> mapa)
		{
			bool motor = origen.GetType().Assembly == typeof(Object).Assembly;
			for (Type t = origen.GetType(); t != typeof(Object); t = t.BaseType)
				foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (Array.IndexOf(internos, f.Name) >= 0 || f.IsInitOnly) continue;
					bool serializado = f.IsPublic || f.IsDefined(typeof(SerializeField)) || t.Assembly == typeof(Object).Assembly;
					if (!motor && (!serializado || f.IsDefined(typeof(NonSerializedAttribute)) || !Serializable(f.FieldType))) continue;
					f.SetValue(copia, Mapear(f.GetValue(origen), mapa));
				}
		}

		static bool Serializable(Type t)
		{
			if (t.IsArray) return Serializable(t.GetElementType());
			if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serializable(t.GetGenericArguments()[0]);
			// A field whose type is a custom [Serializable] class or struct fails this test, so
			// this stub leaves it at the clone's own initial value, unlike Unity, which copies
			// such fields.
			return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
				|| (t.IsValueType && t.Namespace == "UnityEngine");
		}

		static object Mapear(object valor, Dictionary<Object, Object> mapa)
		{
			if (valor is Object o) return mapa.TryGetValue(o, out Object m) ? m : o;
			if (valor is Array a)
			{
				Array nuevo = (Array)a.Clone();
				for (int i = 0; i < a.Length; i++) nuevo.SetValue(Mapear(a.GetValue(i), mapa), i);
				return nuevo;
			}
			if (valor is IList l && valor.GetType().IsGenericType)
			{
				IList nueva = (IList)Activator.CreateInstance(valor.GetType());
				foreach (object e in l) nueva.Add(Mapear(e, mapa));
				return nueva;
			}
			return valor;
		}
	}

	[AttributeUsage(AttributeTargets.Field)]
	public sealed class SerializeField : Attribute { }
}
