// Stand-in for the Unity player loop: the scenes the host builds, the frame loop with its
// messages, coroutines and error count, plus SceneManager, Time, Input, Application, Debug and Screen.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public const float PasoFijo = 0.02f;
		public static float pasoFrame = 0.02f;
		public static int Errors;
		public static int frame;
		internal static bool construyendo;
		internal static string escenaActiva = "";
		static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static readonly List<string> ordenBuild = new List<string>();
		static readonly List<GameObject> objetos = new List<GameObject>();
		static readonly List<GameObject> nuevos = new List<GameObject>();
		static readonly List<Object> porDestruir = new List<Object>();
		static readonly List<Coroutine> corrutinas = new List<Coroutine>();
		static readonly Dictionary<(Type, string), MethodInfo> metodos = new Dictionary<(Type, string), MethodInfo>();
		static string cargaPendiente;
		static AsyncOperation operacionPendiente;
		static float acumulado;

		// Registers a scene's builder; the order of registration is the build order.
		public static void AddScene(string name, Action builder)
		{
			builders[name] = builder;
			ordenBuild.Add(name);
		}

		// Marks an object as a prefab: kept out of the scene until instantiated.
		public static GameObject Prefab(GameObject go)
		{
			go.prefab = true;
			go.conservado = true;
			return go;
		}

		// Forgets every object and scene: a fresh start (tests).
		public static void Reset()
		{
			objetos.Clear(); nuevos.Clear(); porDestruir.Clear(); corrutinas.Clear();
			builders.Clear(); ordenBuild.Clear();
			cargaPendiente = null; operacionPendiente = null; acumulado = 0; Errors = 0; frame = 0;
			escenaActiva = "";
			Time.time = 0; Time.timeScale = 1; Time.deltaTime = pasoFrame;
			Input.Reset();
		}

		public static void Start(string escena)
		{
			cargaPendiente = escena;
			CargarPendiente();
		}

		public static void Run(float segundos)
		{
			for (int i = 0, n = Mathf.RoundToInt(segundos / pasoFrame); i < n; i++) Frame();
		}

		public static IEnumerable<GameObject> Objetos()
		{
			foreach (GameObject go in objetos.ToArray())
				if (!go.destroyed && !go.transform.root.gameObject.prefab) yield return go;
		}

		public static GameObject Buscar(string name)
		{
			foreach (GameObject go in Objetos())
				if (go.name == name) return go;
			return null;
		}

		/// <summary>
		/// Each frame lasts exactly pasoFrame seconds of game time times timeScale, not the
		/// wall-clock time Unity measures, so a run repeats exactly; Run(1) with pasoFrame 0.02
		/// plays 50 frames.
		/// </summary>
		public static void Frame()
		{
			frame++;
			float dt = pasoFrame * Time.timeScale;
			IniciarPendientes();
			acumulado += dt;
			while (acumulado >= PasoFijo - 1e-5f)
			{
				acumulado -= PasoFijo;
				Time.deltaTime = PasoFijo;
				Llamar("FixedUpdate");
				Physics2D.Paso();
			}
			Time.time += dt;
			Time.deltaTime = dt;
			Llamar("Update");
			AvanzarCorrutinas();
			Llamar("LateUpdate");
			// OnGUI is sent once per frame here, while Unity may call it several times in one
			// frame, once per GUI event.
			Llamar("OnGUI");
			Input.FinDeFrame();
			FinDeFrame();
		}

		internal static void Registrar(GameObject go)
		{
			objetos.Add(go);
			nuevos.Add(go);
		}

		static List<MonoBehaviour> Activos()
		{
			List<MonoBehaviour> lista = new List<MonoBehaviour>();
			foreach (GameObject go in Objetos())
				if (go.activeInHierarchy)
					foreach (Component c in go.componentes)
						if (c is MonoBehaviour mb && !mb.destroyed) lista.Add(mb);
			return lista;
		}

		static void IniciarPendientes()
		{
			foreach (MonoBehaviour mb in Activos())
				if (mb.enabled && mb.despierto && !mb.iniciado)
				{
					mb.iniciado = true;
					Enviar(mb, "Start");
				}
		}

		static void Llamar(string mensaje)
		{
			foreach (MonoBehaviour mb in Activos())
				if (mb.enabled && mb.iniciado && !mb.destroyed && mb.gameObject.activeInHierarchy)
					Enviar(mb, mensaje);
		}

		/// <summary>
		/// Only Awake, Start, FixedUpdate, Update, LateUpdate, OnGUI, OnDestroy and the trigger
		/// messages from Physics2D reach scripts; Unity also sends OnEnable and OnDisable, which
		/// this stub never does.
		/// </summary>
		internal static void Despertar(GameObject go)
		{
			if (construyendo || go.destroyed || !go.activeInHierarchy || go.transform.root.gameObject.prefab) return;
			foreach (Component c in go.componentes.ToArray())
				if (c is MonoBehaviour mb) Despertar(mb);
			foreach (Transform hijo in go.transform.hijos.ToArray())
				Despertar(hijo.gameObject);
		}

		internal static void Despertar(MonoBehaviour mb)
		{
			if (mb.despierto) return;
			mb.despierto = true;
			Enviar(mb, "Awake");
		}

		static MethodInfo Metodo(Type t, string nombre)
		{
			if (metodos.TryGetValue((t, nombre), out MethodInfo m)) return m;
			for (Type b = t; m == null && b != null && b != typeof(MonoBehaviour); b = b.BaseType)
				foreach (MethodInfo mi in b.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (mi.Name == nombre && mi.GetParameters().Length == (nombre.StartsWith("OnTrigger") ? 1 : 0)) { m = mi; break; }
			return metodos[(t, nombre)] = m;
		}

		internal static void Enviar(MonoBehaviour mb, string mensaje, params object[] args)
		{
			MethodInfo m = Metodo(mb.GetType(), mensaje);
			if (m == null) return;
			try
			{
				object r = m.Invoke(mb, args.Length == 0 ? null : args);
				if (r is IEnumerator e) mb.StartCoroutine(e);
			}
			catch (TargetInvocationException ex)
			{
				Reportar(mb, mensaje, ex.InnerException);
			}
		}

		internal static void Reportar(MonoBehaviour mb, string donde, Exception ex)
		{
			Errors++;
			Console.WriteLine("Exception in " + mb.GetType().Name + "." + donde + " on " + mb.name + ": " + ex);
		}

		internal static Coroutine IniciarCorrutina(MonoBehaviour mb, IEnumerator rutina)
		{
			Coroutine c = new Coroutine { duenio = mb, rutina = rutina };
			corrutinas.Add(c);
			Avanzar(c);
			return c;
		}

		static void Avanzar(Coroutine c)
		{
			try
			{
				if (!c.rutina.MoveNext()) { c.terminada = true; return; }
			}
			catch (Exception ex)
			{
				c.terminada = true;
				Reportar(c.duenio, "coroutine " + c.rutina.GetType().Name, ex);
				return;
			}
			object actual = c.rutina.Current;
			c.espera = actual;
			c.frame = frame;
			if (actual is WaitForSeconds w) c.hasta = Time.time + w.segundos;
		}

		static bool Lista(Coroutine c)
		{
			switch (c.espera)
			{
				case WaitForSeconds _: return Time.time >= c.hasta - 1e-5f;
				case Coroutine otra: return otra.terminada;
				case AsyncOperation op: return op.isDone;
				default: return frame > c.frame;
			}
		}

		static void AvanzarCorrutinas()
		{
			foreach (Coroutine c in corrutinas.ToArray())
			{
				if (!c.terminada && (c.duenio.destroyed || !c.duenio.gameObject.activeInHierarchy)) c.terminada = true;
				if (!c.terminada && Lista(c)) Avanzar(c);
			}
			corrutinas.RemoveAll(c => c.terminada);
		}

		internal static void PararCorrutinas(MonoBehaviour mb)
		{
			foreach (Coroutine c in corrutinas)
				if (c.duenio == mb) c.terminada = true;
		}

		internal static void PararInactivas()
		{
			foreach (Coroutine c in corrutinas)
				if (!c.duenio.gameObject.activeInHierarchy) c.terminada = true;
		}

		internal static void Destruir(Object o)
		{
			if (!porDestruir.Contains(o)) porDestruir.Add(o);
		}

		static void Eliminar(Object o)
		{
			if (o.destroyed) return;
			if (o is GameObject go)
			{
				foreach (Transform hijo in go.transform.hijos.ToArray()) Eliminar(hijo.gameObject);
				foreach (Component c in go.componentes.ToArray()) Eliminar(c);
				go.destroyed = true;
				go.transform.SetParent(null);
				objetos.Remove(go);
				return;
			}
			if (o is MonoBehaviour mb && mb.despierto) Enviar(mb, "OnDestroy");
			o.destroyed = true;
			if (o is MonoBehaviour m) PararCorrutinas(m);
		}

		static void FinDeFrame()
		{
			while (porDestruir.Count > 0)
			{
				Object o = porDestruir[0];
				porDestruir.RemoveAt(0);
				Eliminar(o);
			}
			CargarPendiente();
		}

		internal static void PedirCarga(string escena, AsyncOperation op)
		{
			cargaPendiente = escena;
			operacionPendiente = op;
		}

		static void CargarPendiente()
		{
			if (cargaPendiente == null) return;
			string escena = cargaPendiente;
			AsyncOperation op = operacionPendiente;
			cargaPendiente = null;
			operacionPendiente = null;
			foreach (GameObject go in objetos.ToArray())
				if (go.transform.parent == null && !go.conservado) Eliminar(go);
			escenaActiva = escena;
			nuevos.Clear();
			construyendo = true;
			try
			{
				if (builders.TryGetValue(escena, out Action builder)) builder();
				else Console.WriteLine("No builder for scene \"" + escena + "\": an empty scene is loaded");
			}
			finally { construyendo = false; }
			objetos.RemoveAll(go => go.transform.root.gameObject.prefab);
			Console.WriteLine("Scene loaded: " + escena);
			foreach (GameObject go in nuevos.ToArray()) Despertar(go);
			if (op != null) op.isDone = true;
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour duenio;
		internal IEnumerator rutina;
		internal bool terminada;
		internal object espera;
		internal int frame;
		internal float hasta;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float segundos;
		public WaitForSeconds(float seconds) { segundos = seconds; }
	}

	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
	}

	public static class Time
	{
		public static float deltaTime = Host.PasoFijo;
		public static float time;
		public static float timeScale = 1f;
	}

	/// <summary>
	/// Only three keys exist here, unlike Unity's full KeyCode set.
	/// </summary>
	public enum KeyCode { None, Space = 32, Escape = 27 }

	public static class Input
	{
		static readonly Dictionary<string, float> ejes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> soltadas = new HashSet<KeyCode>();

		/// <summary>
		/// Axis values come back exactly as set, without the smoothing Unity applies to keyboard
		/// axes.
		/// </summary>
		public static void SetAxis(string eje, float valor) { ejes[eje] = valor; }
		// A key pressed and let go: GetKeyUp answers true through the next frame.
		public static void PressKey(KeyCode k) { soltadas.Add(k); }
		public static float GetAxis(string eje) { return ejes.TryGetValue(eje, out float v) ? v : 0f; }
		public static bool GetKeyUp(KeyCode k) { return soltadas.Contains(k); }

		internal static void FinDeFrame() { soltadas.Clear(); }
		internal static void Reset() { ejes.Clear(); soltadas.Clear(); }
	}

	public enum SystemLanguage { English = 10, Spanish = 34 }

	public static class Application
	{
		/// <summary>
		/// The system temp directory, not a per-application folder as in Unity.
		/// </summary>
		public static string persistentDataPath = System.IO.Path.GetTempPath();
		/// <summary>
		/// Answers Spanish for a Spanish culture and English for any other, where Unity reports
		/// many languages.
		/// </summary>
		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentCulture.TwoLetterISOLanguageName == "es" ? SystemLanguage.Spanish : SystemLanguage.English; }
		}
		/// <summary>
		/// Prints the URL instead of opening it as Unity does.
		/// </summary>
		public static void OpenURL(string url) { Console.WriteLine("OpenURL " + url); }
	}

	public static class Debug
	{
		public static void Log(object mensaje) { Console.WriteLine(mensaje); }
		/// <summary>
		/// Draws nothing, where Unity draws the line in the Scene view.
		/// </summary>
		public static void DrawRay(Vector3 origen, Vector3 dir, Color color) { }
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed, writable values; Unity's Screen reports the real window size.
		/// </summary>
		public static int width = 1280, height = 720;
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name;
		public int buildIndex;
	}

	public static class SceneManager
	{
		public static Scene GetActiveScene()
		{
			return new Scene { name = Host.escenaActiva, buildIndex = Host.ordenBuild.IndexOf(Host.escenaActiva) };
		}

		public static void LoadScene(string name) { Host.PedirCarga(name, null); }
		public static void LoadScene(int index) { LoadScene(Host.ordenBuild[index]); }

		public static AsyncOperation LoadSceneAsync(string name)
		{
			AsyncOperation op = new AsyncOperation();
			Host.PedirCarga(name, op);
			return op;
		}

		public static AsyncOperation LoadSceneAsync(int index) { return LoadSceneAsync(Host.ordenBuild[index]); }
	}
}
