// The "menu" scene. The main menu (botonesMenu) pans the camera between its panels: the main one at
// (0, 0), the world selection 1500 above, the shop 2600 left, options 2600 right and credits 5200
// right. Beside it stand the canvas menu (botonesMenu2, "botonJugar2") and the small menu of
// botonesMenuOpc ("botonJugarOpc"), which share the save on "HUDMenu". "GooglePlay2" signs in and
// holds the video reward; "comprasApp" sells the gold packs. Art is blank.
using System.Collections.Generic;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.UI;
using static Fabrica;

public static class EscenaMenu
{
	public static void Construir()
	{
		GameObject camara = Obj("camara", null, "MainCamera");
		camara.AddComponent<Camera>();
		camara.transform.position = new Vector3(0, 0, -10);
		GameObject datos = Obj("HUDMenu");
		SaveLoads guardado = datos.AddComponent<SaveLoads>();
		AudioSource musica = Sonido("MusicaMenu");
		musica.loop = true;
		AudioSource sonidoBoton = Sonido("sonidoBoton"), sonidoNoBoton = Sonido("sonidoNoBoton");
		traductor textos = Obj("Traductor").AddComponent<traductor>();
		List<botonesMenu> botones = new List<botonesMenu>();
		botonesMenu Boton(string nombre, Transform padre, string tag = null)
		{
			botonesMenu b = Imagen(nombre, padre, tag).gameObject.AddComponent<botonesMenu>();
			botones.Add(b);
			return b;
		}
		Text Etiqueta(string nombre, Transform padre, string clave)
		{
			Text t = Texto(nombre, padre);
			t.gameObject.AddComponent<LocalizedText>().localizedKey = clave;
			return t;
		}

		// The main panel.
		Transform principal = Lienzo("CanvasMenu").transform;
		Imagen("titulo", principal);
		Transform jugar = Boton("botonJugar", principal).transform;
		textos.jugar = Texto("textoJugar", jugar);
		textos.tienda = Texto("textoTienda", Boton("botonTienda", principal).transform);
		textos.opciones = Texto("textoOpciones", Boton("botonOpciones", principal).transform);
		Image botonPerfil = Boton("botonPerfil", principal).GetComponent<Image>();
		botonPerfil.color = new Color(1, 1, 1, 0.5f);
		Text textoPerfil = textos.perfil = Texto("textoPerfil", botonPerfil.transform);
		textoPerfil.color = new Color(1, 1, 1, 0.5f);
		textos.oro = Texto("textoOro", principal);
		Text oroActual = Texto("OroActual1", principal);
		Boton("botonTwitter", principal);
		Boton("botonFacebook", principal);
		Boton("botonWeb", principal);
		textos.valora = Texto("textoValorar", Boton("botonValorar", principal).transform);

		// The world selection, with the difficulty panel 405 below its place until a world is chosen.
		Canvas niveles = Lienzo("CanvasNiveles");
		niveles.transform.position = new Vector3(0, 1500);
		textos.destino = Texto("textoDestino", niveles.transform);
		Boton("atrasNiveles", niveles.transform);
		GameObject dificultades = ObjUI("dificultades", niveles.transform);
		dificultades.transform.localPosition = new Vector3(0, -405);
		textos.dific = Texto("textoDific", dificultades.transform);
		botonesMenu[] dific = new botonesMenu[3];
		for (int d = 0; d < 3; d++)
		{
			dific[d] = Boton("dificultad" + d, dificultades.transform, "botonDificultad");
			dific[d].textos = new[] { Texto("textoDificultad" + d, dific[d].transform) };
		}
		for (int d = 0; d < 3; d++)
		{
			ArmadDific armadura = Imagen("armadura" + d, dificultades.transform).gameObject.AddComponent<ArmadDific>();
			armadura.casco = new Sprite { name = "casco" };
			armadura.peto = new Sprite { name = "peto" };
			armadura.brazos = new Sprite { name = "brazos" };
			armadura.piernas = new Sprite { name = "piernas" };
			armadura.scriptBotones = dific[d];
			armadura.scriptGuardado = guardado;
			armadura.tapadera = Imagen("tapadera" + d, armadura.transform).gameObject;
			armadura.brillo = Imagen("brillo" + d, armadura.transform).gameObject;
			armadura.imagenNew = Imagen("nuevoArmadura" + d, armadura.transform).gameObject;
		}
		for (int w = 0; w < 4; w++)
		{
			botonesMenu mundo = Boton(w + "nivel", niveles.transform, "botonLevel");
			mundo.estrella = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				Image estrella = Imagen(w + "estrella" + i, mundo.transform);
				estrella.enabled = false;
				mundo.estrella[i] = estrella.gameObject;
			}
			mundo.imagenNew = Imagen(w + "nuevo", mundo.transform).gameObject;
		}

		Canvas cargando = Lienzo("CanvasLoading", null, false);
		textos.consejo0 = Texto("textoConsejo", cargando.transform);

		// The shop: the gold packs, their prices, and the video reward (recompensas on GooglePlay2).
		Transform tienda = Lienzo("CanvasTienda").transform;
		tienda.position = new Vector3(-2600, 0);
		Etiqueta("tituloTienda", tienda, "SmartLocalization.Shop");
		Boton("atrasTienda", tienda);
		comprasApp tiendaApp = ObjUI("comprasApp", tienda).AddComponent<comprasApp>();
		tiendaApp.precio50 = Texto("precio50", Boton("boton50Oro", tienda).transform);
		tiendaApp.precio100 = Texto("precio100", Boton("boton100Oro", tienda).transform);
		tiendaApp.precio200 = Texto("precio200", Boton("boton200Oro", tienda).transform);
		Imagen("botonOferta", tienda).gameObject.AddComponent<comprasMenu>();
		Imagen("botonOferta2", tienda).gameObject.AddComponent<compras>();
		textos.publi = Texto("textoPubli", tienda);
		textos.proximamente = Texto("textoProximamente", tienda);
		Transform video = Imagen("botonVideo", tienda).transform;
		textos.video = Texto("textoVideo", video);
		textos.gratis = Texto("textoGratis", video);
		GameObject google = Obj("GooglePlay2");
		googlePlay2 sesion = google.AddComponent<googlePlay2>();
		sesion.botonPerfil = botonPerfil.gameObject;
		sesion.textoPerfil = textoPerfil.gameObject;
		recompensas premio = google.AddComponent<recompensas>();
		premio.textoOro2 = Texto("oroVideo", video);
		premio.tapaderaReward = Imagen("tapaderaReward", video).gameObject;
		premio.textoTiempo = Texto("textoTiempo", premio.tapaderaReward.transform);
		premio.cartelRewarded = Inactivo(Imagen("cartelRewarded", tienda).gameObject);
		premio.textoOro = Texto("textoOroReward", premio.cartelRewarded.transform);
		premio.cartelRewarded2 = Inactivo(Imagen("cartelRewarded2", tienda).gameObject);
		premio.textoOro3 = Texto("textoOroGanado", premio.cartelRewarded2.transform);

		// Options, with the data wipe's question, and the credits.
		Transform panelOpciones = Lienzo("CanvasOpciones").transform;
		panelOpciones.position = new Vector3(2600, 0);
		Etiqueta("tituloOpciones", panelOpciones, "SmartLocalization.Settings");
		Boton("atrasOpciones", panelOpciones);
		Image tachaMusica = Imagen("tachaMusica", Boton("botonMusica", panelOpciones).transform);
		Image tachaSonido = Imagen("tachaSonido", Boton("botonSonido", panelOpciones).transform);
		textos.borrar = Texto("textoBorrar", Boton("botonBorrar", panelOpciones).transform);
		GameObject cartelBorrar = Inactivo(Imagen("cartelBorrar", panelOpciones).gameObject);
		textos.sure = Texto("textoSeguro", cartelBorrar.transform);
		Boton("botonBorrarSi", cartelBorrar.transform);
		Boton("botonBorrarNo", cartelBorrar.transform);
		textos.creditos = Texto("textoCreditos", Boton("botonCreditos", panelOpciones).transform);
		Transform creditos = Lienzo("CanvasCreditos").transform;
		creditos.position = new Vector3(5200, 0);
		Etiqueta("tituloCreditos", creditos, "SmartLocalization.credits");
		Boton("atrasCreditos", creditos);

		Image fondoNegro = Imagen("fondoNegro", principal);
		fondoNegro.color = new Color(0, 0, 0, 1);

		foreach (botonesMenu b in botones)
		{
			b.Musica = tachaMusica;
			b.Sonido = tachaSonido;
			b.datos = datos;
			b.canvasLoading = cargando;
			b.canvasNiveles = niveles;
			b.cartelPregunta = cartelBorrar;
			b.sonidoBoton = sonidoBoton;
			b.sonidoNoBoton = sonidoNoBoton;
			b.Musicawav = musica;
			b.fondoNegro = fondoNegro;
			b.camara = camara;
			b.dificultades = dificultades;
			b.facil = dific[0];
			b.medio = dific[1];
			b.dificil = dific[2];
			b.oroActual = oroActual;
			b.imagenSelec = new Sprite { name = "mundoElegido" };
			b.imagenAbierto = new Sprite { name = "mundoAbierto" };
			b.imagenCerrado = new Sprite { name = "mundoCerrado" };
			b.scriptTraductor = textos;
		}

		// The canvas menu of botonesMenu2: its panels are canvases turned on and off.
		Canvas menu2 = Lienzo("CanvasMenu2");
		menu2.transform.position = new Vector3(0, -3000);
		botonesMenu2 jugar2 = Imagen("botonJugar2", menu2.transform).gameObject.AddComponent<botonesMenu2>();
		GameObject titulo2 = Imagen("titulo2", menu2.transform).gameObject;
		GameObject twitter2 = Imagen("twitter2", menu2.transform).gameObject;
		Canvas niveles2 = Lienzo("CanvasNiveles2", menu2.transform, false);
		Canvas opciones2 = Lienzo("CanvasOpciones2", menu2.transform, false);
		Canvas creditos2 = Lienzo("CanvasCreditos2", menu2.transform, false);
		Canvas cargando2 = Lienzo("CanvasLoading2", menu2.transform, false);
		Canvas perfil2 = Lienzo("CanvasProfile2", menu2.transform, false);
		Image tachaMusica2 = Imagen("tachaMusica2", opciones2.transform);
		Image tachaSonido2 = Imagen("tachaSonido2", opciones2.transform);
		GameObject cartelBorrar2 = Inactivo(Imagen("cartelBorrar2", opciones2.transform).gameObject);
		List<botonesMenu2> botones2 = new List<botonesMenu2> { jugar2 };
		for (int w = 0; w < 4; w++)
		{
			botonesMenu2 mundo = Imagen(w + "mundo", niveles2.transform, "botonLevel").gameObject.AddComponent<botonesMenu2>();
			mundo.gameObject.AddComponent<Animator>();
			botones2.Add(mundo);
		}
		for (int d = 0; d < 3; d++)
		{
			botonesMenu2 boton = Imagen("dificultad" + d + "b", niveles2.transform, "botonDificultad").gameObject.AddComponent<botonesMenu2>();
			boton.textos = new[] { Texto("textoDificultad" + d + "b", boton.transform) };
			botones2.Add(boton);
		}
		foreach (botonesMenu2 b in botones2)
		{
			b.Musica = tachaMusica2;
			b.Sonido = tachaSonido2;
			b.datos = datos;
			b.canvasNiveles = niveles2;
			b.canvasOpciones = opciones2;
			b.canvasLoading = cargando2;
			b.canvasProfile = perfil2;
			b.canvasCreditos = creditos2;
			b.titulo = titulo2;
			b.twitter = twitter2;
			b.cartelPregunta = cartelBorrar2;
			b.sonidoBoton = sonidoBoton;
			b.fondoNegro = fondoNegro;
			b.facil = dific[0];
			b.medio = dific[1];
			b.dificil = dific[2];
		}

		// The small menu of botonesMenuOpc: the music label, the first world's level and world "1".
		Canvas menuOpc = Lienzo("CanvasMenuOpc");
		menuOpc.transform.position = new Vector3(0, -6000);
		Canvas nivelesOpc = Lienzo("CanvasNivelesOpc", menuOpc.transform, false);
		botonesMenuOpc jugarOpc = Imagen("botonJugarOpc", menuOpc.transform).gameObject.AddComponent<botonesMenuOpc>();
		jugarOpc.datos = datos;
		jugarOpc.canvasNiveles = nivelesOpc;
		jugarOpc.sonido = Texto("textoMusicaOpc", menuOpc.transform);
		jugarOpc.level = Texto("textoLevelOpc", menuOpc.transform);
		Imagen("1", nivelesOpc.transform).gameObject.AddComponent<botonesMenuOpc>().datos = datos;
	}
}
