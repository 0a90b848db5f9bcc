// Helpers the scene builders share to make objects as the editor would: named, parented, tagged,
// with components whose inspector fields the builder then sets. Art is blank.
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Fabrica
{
	public static GameObject Obj(string nombre, Transform padre = null, string tag = null, int layer = 0)
	{
		GameObject go = new GameObject(nombre);
		if (padre != null) go.transform.SetParent(padre);
		if (tag != null) go.tag = tag;
		go.layer = layer;
		return go;
	}

	public static GameObject ObjUI(string nombre, Transform padre = null, string tag = null)
	{
		GameObject go = new GameObject(nombre, typeof(RectTransform));
		if (padre != null) go.transform.SetParent(padre);
		if (tag != null) go.tag = tag;
		return go;
	}

	public static GameObject Inactivo(GameObject go)
	{
		go.SetActive(false);
		return go;
	}

	public static Image Imagen(string nombre, Transform padre = null, string tag = null)
	{
		Image i = ObjUI(nombre, padre, tag).AddComponent<Image>();
		i.sprite = new Sprite();
		return i;
	}

	// A Button on go whose click list runs these calls, as the editor's OnClick list sets it.
	public static Button Pulsable(GameObject go, params UnityAction[] llamadas)
	{
		Button b = go.AddComponent<Button>();
		foreach (UnityAction llamada in llamadas) b.onClick.AddListener(llamada);
		return b;
	}

	// A button image whose tap runs these calls.
	public static GameObject Boton(string nombre, Transform padre, params UnityAction[] llamadas)
	{
		GameObject go = Imagen(nombre, padre).gameObject;
		Pulsable(go, llamadas);
		return go;
	}

	public static Text Texto(string nombre, Transform padre = null, string texto = "")
	{
		Text t = ObjUI(nombre, padre).AddComponent<Text>();
		t.text = texto;
		return t;
	}

	public static Canvas Lienzo(string nombre, Transform padre = null, bool visible = true)
	{
		Canvas c = ObjUI(nombre, padre).AddComponent<Canvas>();
		c.enabled = visible;
		return c;
	}

	public static AudioSource Sonido(string nombre, Transform padre = null)
	{
		AudioSource a = Obj(nombre, padre).AddComponent<AudioSource>();
		a.clip = new AudioClip { name = nombre };
		return a;
	}

	public static GameObject Prefab(string nombre)
	{
		return Host.Prefab(new GameObject(nombre));
	}
}
