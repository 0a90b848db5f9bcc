// The "intro" scene: the camera that the story's steps move, the rising ship, the black cover, the
// music, the story texts (traduccionIntro) and the skip button that holds solleno.
using UnityEngine;
using UnityEngine.UI;
using static Fabrica;

public static class EscenaIntro
{
	public static void Construir()
	{
		GameObject camara = Obj("camara", null, "MainCamera");
		camara.AddComponent<Camera>();
		Transform lienzo = Lienzo("Canvas").transform;

		GameObject naveObj = ObjUI("nave", lienzo);
		Imagen("naveImagen", naveObj.transform);
		naveObj.AddComponent<nave>();

		Image fondoNegro = Imagen("fondoNegro", lienzo);
		fondoNegro.color = new Color(0, 0, 0, 1);

		GameObject saltar = Imagen("botonSaltar", lienzo).gameObject;
		solleno intro = saltar.AddComponent<solleno>();
		intro.camara = camara;
		intro.fondoNegro = fondoNegro;
		intro.nave = (RectTransform)naveObj.transform;
		intro.musica = Sonido("musicaIntro");
		Pulsable(saltar, intro.SaltarIntro);

		traduccionIntro textos = Obj("Traductor").AddComponent<traduccionIntro>();
		textos.intro0 = Texto("intro0", lienzo);
		textos.intro1 = Texto("intro1", lienzo);
		textos.intro2 = Texto("intro2", lienzo);
		textos.intro3 = Texto("intro3", lienzo);
		textos.intro4 = Texto("intro4", lienzo);
		textos.intro5 = Texto("intro5", lienzo);
		textos.intro6 = Texto("intro6", lienzo);
		textos.omitir = Texto("textoSaltar", saltar.transform);
	}
}
