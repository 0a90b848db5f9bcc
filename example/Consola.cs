// The player's typed input: each command does what a touch, a key or the passing of time does on
// the device, and "show"/"texts" read what the screen holds.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Consola
{
	/// <summary>
	/// Objects held down by "touch" and not yet released. The set is static, so a press begun by
	/// one command carries over to later commands until "release" removes it.
	/// </summary>
	static readonly HashSet<GameObject> pulsados = new HashSet<GameObject>();

	/// <summary>
	/// Splits the line on spaces and tabs and dispatches on the first word. The result is text for
	/// the player, and it is empty when there is nothing to report. For example, "touch PadBack 120
	/// 230" finds PadBack and presses it at (120, 230).
	/// </summary>
	public static string Ejecutar(string linea)
	{
		string[] p = linea.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (p.Length == 0) return "";
		try
		{
			switch (p[0])
			{
				case "click": return Click(Resto(linea, p[0]));
				// A missing word raises IndexOutOfRangeException, a bad number raises
				// FormatException, and an inactive or unknown object raises KeyNotFoundException.
				// The first catch below reports each of these as "Bad command".
				case "touch": return Tocar(Objeto(p[1]), new Vector2(Numero(p[2]), Numero(p[3])));
				case "release": return Soltar(Objeto(p[1]));
				case "keys": Input.SetAxis("Horizontal", Numero(p[1])); Input.SetAxis("Vertical", Numero(p[2])); return "";
				// The key name is matched without regard to case. An unknown name makes Enum.Parse
				// throw ArgumentException.
				case "key": Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); return "";
				case "wait": Host.Run(Numero(p[1])); return "";
				case "show": return Mostrar(Resto(linea, p[0]));
				case "texts": return Textos();
				default: return "Unknown command: " + p[0] + "\n";
			}
		}
		catch (Exception ex) when (ex is IndexOutOfRangeException || ex is ArgumentException || ex is FormatException || ex is KeyNotFoundException)
		{
			return "Bad command: " + linea + " (" + ex.Message + ")\n";
		}
		catch (Exception ex)
		{
			Host.Errors++;
			return "Exception in " + linea + ": " + ex + "\n";
		}
	}

	/// <summary>
	/// The invariant culture makes "0.5" parse the same under any locale, while "0,5" fails.
	/// </summary>
	static float Numero(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	static GameObject Objeto(string nombre)
	{
		GameObject go = GameObject.Find(nombre);
		if (go == null) throw new KeyNotFoundException("no active object " + nombre);
		return go;
	}

	// The name is the rest of the line, so it may hold spaces ("Main Camera").
	static string Resto(string linea, string comando)
	{
		// Splitting dropped any leading blanks, so the command is the first word of the trimmed
		// line. Cutting its length then leaves the name: "  show Main Camera " gives "Main
		// Camera".
		return linea.Trim().Substring(comando.Length).Trim();
	}

	// A tap on the button: its click list runs only when it is enabled and drawn.
	static string Click(string nombre)
	{
		GameObject go = GameObject.Find(nombre);
		Button boton = go == null ? null : go.GetComponent<Button>();
		Image imagen = go == null ? null : go.GetComponent<Image>();
		// A tap lands only on an object with an enabled Button. If the object has an Image, it
		// must be enabled, and no Canvas on the object or above it may be disabled.
		if (boton == null || !boton.enabled || (imagen != null && !imagen.enabled) || !EnLienzoVisible(go.transform))
			return "Nothing to tap at " + nombre + "\n";
		// The exception is caught here so that an ArgumentException thrown by a click listener
		// counts as a game error and does not reach Ejecutar's "Bad command" catch.
		try { boton.onClick.Invoke(); }
		catch (Exception ex)
		{
			Host.Errors++;
			return "Exception in the click list of " + nombre + ": " + ex + "\n";
		}
		return "";
	}

	static string Tocar(GameObject go, Vector2 punto)
	{
		PointerEventData ped = new PointerEventData { position = punto };
		// Add returns true only for an object not already held, so the first touch sends
		// OnPointerDown and later touches send OnDrag. For example, "touch PadBack 120 230" then
		// "touch PadBack 150 230" gives a down at (120, 230) and a drag at (150, 230).
		bool nuevo = pulsados.Add(go);
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
		{
			if (nuevo && mb is IPointerDownHandler d) d.OnPointerDown(ped);
			else if (!nuevo && mb is IDragHandler h) h.OnDrag(ped);
		}
		return "";
	}

	static string Soltar(GameObject go)
	{
		pulsados.Remove(go);
		foreach (MonoBehaviour mb in go.GetComponents<MonoBehaviour>())
			if (mb is IPointerUpHandler u) u.OnPointerUp(new PointerEventData());
		return "";
	}

	static string Mostrar(string nombre)
	{
		GameObject go = Host.Buscar(nombre);
		if (go == null) return nombre + ": not in the scene\n";
		StringBuilder sb = new StringBuilder();
		sb.Append(nombre + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position + "\n");
		foreach (Component c in go.GetComponents<Component>())
		{
			sb.Append("  " + c.GetType().Name + ":");
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				sb.Append(" " + f.Name + "=" + Valor(f.GetValue(c)));
			// Lists only non-indexed, writable properties declared by the component's own class,
			// so inherited ones such as transform are left out.
			foreach (PropertyInfo pr in c.GetType().GetProperties(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				if (pr.GetIndexParameters().Length == 0 && pr.CanWrite) sb.Append(" " + pr.Name + "=" + Valor(pr.GetValue(c)));
			sb.Append("\n");
		}
		return sb.ToString();
	}

	static string Valor(object v)
	{
		// This check comes before the null test because a destroyed Unity object converts to false
		// without being C# null. It prints "null", and a live object prints its name.
		if (v is UnityEngine.Object o) return o ? o.name : "null";
		if (v == null) return "null";
		if (v is IList l && !(v is string))
		{
			List<string> partes = new List<string>();
			foreach (object e in l) partes.Add(Valor(e));
			return "[" + string.Join(", ", partes) + "]";
		}
		return Convert.ToString(v, CultureInfo.InvariantCulture);
	}

	static string Textos()
	{
		StringBuilder sb = new StringBuilder();
		foreach (GameObject go in Host.Objetos())
		{
			Text t = go.GetComponent<Text>();
			// Each entry is written as "name: text".
			if (t != null && t.enabled && go.activeInHierarchy && EnLienzoVisible(go.transform)) sb.Append(go.name + ": " + t.text + "\n");
		}
		return sb.ToString();
	}

	// A text under a disabled canvas isn't drawn.
	static bool EnLienzoVisible(Transform t)
	{
		Canvas c = t.GetComponent<Canvas>();
		// Climbs the parents recursively. A transform without a Canvas counts as drawn, and the
		// walk returns true at the root.
		return (c == null || c.enabled) && (t.parent == null || EnLienzoVisible(t.parent));
	}
}
