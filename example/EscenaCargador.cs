// The scene loader's scene ("cargador"), which only the command line starts: the SceneLoader and
// its loading text. Space loads the menu (build index 1) after 3 s.
using System.Reflection;
using UnityEngine;
using static Fabrica;

public static class EscenaCargador
{
	public static void Construir()
	{
		SceneLoader cargador = Obj("SceneLoader").AddComponent<SceneLoader>();
		typeof(SceneLoader).GetField("scene", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cargador, 1);
		typeof(SceneLoader).GetField("loadingText", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(cargador, Texto("textoCargando", Lienzo("Canvas").transform, "Cargando..."));
	}
}
