// The "menu" scene. The main menu (botonesMenu) pans the camera between its panels: the main one at
// (0, 0), the world selection 1500 above, the shop 2600 left, options 2600 right and credits 5200
// right. "GooglePlay2" signs in and holds the video reward; "comprasApp" sells the gold packs. The
// canvas menu of botonesMenu2 ("menu2") and the small menu of botonesMenuOpc ("menuOpc") are scenes
// of their own. Each button's click list runs the handler that holds its state. Art is blank.
using System;
using System.Collections.Generic;
using SmartLocalization.Editor;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using static Fabrica;

/// <summary>
/// Each builder makes one menu scene's objects, names, tags and texts, then fills the menu scripts'
/// fields with the objects those scripts use.
/// </summary>
public static class EscenaMenu
{
	public static void Construir()
	{
		// At z -10 the panels, which lie at z 0, are ahead of the camera. Every botonesMenu
		// receives this camera as camara.
		GameObject camara = Obj("camara", null, "MainCamera");
		camara.AddComponent<Camera>();
		camara.transform.position = new Vector3(0, 0, -10);
		GameObject datos = Obj("HUDMenu");
		// The menu's single save component. Every button receives its object, HUDMenu, as datos,
		// and each armour preview receives the SaveLoads itself.
		SaveLoads guardado = datos.AddComponent<SaveLoads>();
		AudioSource musica = Sonido("MusicaMenu");
		musica.loop = true;
		AudioSource sonidoBoton = Sonido("sonidoBoton"), sonidoNoBoton = Sonido("sonidoNoBoton");
		traductor textos = Obj("Traductor").AddComponent<traductor>();
		List<botonesMenu> botones = new List<botonesMenu>();
		// The handler is taken from the new button's own botonesMenu, so each press runs on the
		// instance that was pressed. The button is also recorded for the shared wiring at the end.
		// Because this helper hides Fabrica.Boton, the plain buttons of the video cards spell out
		// Fabrica.Boton.
		botonesMenu Boton(string nombre, Transform padre, Func<botonesMenu, UnityAction> pulsar, string tag = null)
		{
			botonesMenu b = Imagen(nombre, padre, tag).gameObject.AddComponent<botonesMenu>();
			Pulsable(b.gameObject, pulsar(b));
			botones.Add(b);
			return b;
		}
		// A text with a LocalizedText holding the given key, used for the panel titles.
		Text Etiqueta(string nombre, Transform padre, string clave)
		{
			Text t = Texto(nombre, padre);
			t.gameObject.AddComponent<LocalizedText>().localizedKey = clave;
			return t;
		}

		// The main panel.
		Transform principal = Lienzo("CanvasMenu").transform;
		Imagen("titulo", principal);
		Transform jugar = Boton("botonJugar", principal, b => b.PulsaJugarMenu).transform;
		textos.jugar = Texto("textoJugar", jugar);
		textos.tienda = Texto("textoTienda", Boton("botonTienda", principal, b => b.PulsaTiendaMenu).transform);
		textos.opciones = Texto("textoOpciones", Boton("botonOpciones", principal, b => b.PulsaOpcionesMenu).transform);
		Image botonPerfil = Boton("botonPerfil", principal, b => b.PulsaPerfilMenu).GetComponent<Image>();
		// The profile button and its label start at half opacity. Both also go to googlePlay2
		// further down, as botonPerfil and textoPerfil.
		botonPerfil.color = new Color(1, 1, 1, 0.5f);
		Text textoPerfil = textos.perfil = Texto("textoPerfil", botonPerfil.transform);
		textoPerfil.color = new Color(1, 1, 1, 0.5f);
		textos.oro = Texto("textoOro", principal);
		// The current-gold text, which every botonesMenu receives as oroActual.
		Text oroActual = Texto("OroActual1", principal);
		Boton("botonTwitter", principal, b => b.PulsaTwitterMenu);
		Boton("botonFacebook", principal, b => b.PulsaFaceMenu);
		Boton("botonWeb", principal, b => b.PulsaWebMenu);
		textos.valora = Texto("textoValorar", Boton("botonValorar", principal, b => b.PulsaRateMenu).transform);

		// The world selection, with the difficulty panel 405 below its place until a world is chosen.
		Canvas niveles = Lienzo("CanvasNiveles");
		niveles.transform.position = new Vector3(0, 1500);
		textos.destino = Texto("textoDestino", niveles.transform);
		Boton("atrasNiveles", niveles.transform, b => b.PulsaBackNiveles);
		GameObject dificultades = ObjUI("dificultades", niveles.transform);
		// Positioned relative to the world-selection canvas. Its three difficulty buttons share
		// the tag botonDificultad.
		dificultades.transform.localPosition = new Vector3(0, -405);
		textos.dific = Texto("textoDific", dificultades.transform);
		botonesMenu[] dific = new botonesMenu[3];
		for (int d = 0; d < 3; d++)
		{
			dific[d] = Boton("dificultad" + d, dificultades.transform, b => b.PulsaDificultad, "botonDificultad");
			// One label per difficulty button. The final loop hands dific[0], dific[1] and
			// dific[2] to every button as facil, medio and dificil.
			dific[d].textos = new[] { Texto("textoDificultad" + d, dific[d].transform) };
		}
		for (int d = 0; d < 3; d++)
		{
			// Armour preview d is tied to difficulty button d through scriptBotones. Its four
			// piece sprites are blank and only named, and its cover, shine and "new" marks are
			// child images.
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
			// World w makes a button "wnivel" tagged botonLevel, with hidden stars "westrella0" to
			// "westrella2" and a "wnuevo" mark. For example, w = 2 gives "2nivel", "2estrella0" to
			// "2estrella2" and "2nuevo".
			botonesMenu mundo = Boton(w + "nivel", niveles.transform, b => b.PulsaSeleccionNivel, "botonLevel");
			mundo.estrella = new GameObject[3];
			for (int i = 0; i < 3; i++)
			{
				Image estrella = Imagen(w + "estrella" + i, mundo.transform);
				estrella.enabled = false;
				mundo.estrella[i] = estrella.gameObject;
			}
			mundo.imagenNew = Imagen(w + "nuevo", mundo.transform).gameObject;
		}

		// The loading canvas, which every button receives as canvasLoading. Its tip text goes to
		// the traductor as consejo0.
		Canvas cargando = Lienzo("CanvasLoading", null, false);
		textos.consejo0 = Texto("textoConsejo", cargando.transform);

		// The shop: the gold packs, their prices, and the video reward (recompensas on GooglePlay2).
		Transform tienda = Lienzo("CanvasTienda").transform;
		tienda.position = new Vector3(-2600, 0);
		Etiqueta("tituloTienda", tienda, "SmartLocalization.Shop");
		Boton("atrasTienda", tienda, b => b.PulsaBackTienda);
		// The gold-pack prices are texts inside their buy buttons. Those buttons are botonesMenu
		// running Pulsa50Oro, Pulsa100Oro and Pulsa200Oro.
		comprasApp tiendaApp = ObjUI("comprasApp", tienda).AddComponent<comprasApp>();
		tiendaApp.precio50 = Texto("precio50", Boton("boton50Oro", tienda, b => b.Pulsa50Oro).transform);
		tiendaApp.precio100 = Texto("precio100", Boton("boton100Oro", tienda, b => b.Pulsa100Oro).transform);
		tiendaApp.precio200 = Texto("precio200", Boton("boton200Oro", tienda, b => b.Pulsa200Oro).transform);
		GameObject oferta = Imagen("botonOferta", tienda).gameObject;
		// The two offer buttons answer to their own comprasMenu and compras components rather than
		// botonesMenu. They are therefore outside the shared wiring loop.
		Pulsable(oferta, oferta.AddComponent<comprasMenu>().PulsaCompra1);
		GameObject oferta2 = Imagen("botonOferta2", tienda).gameObject;
		Pulsable(oferta2, oferta2.AddComponent<compras>().PulsaCompra2);
		textos.publi = Texto("textoPubli", tienda);
		textos.proximamente = Texto("textoProximamente", tienda);
		Transform video = Imagen("botonVideo", tienda).transform;
		textos.video = Texto("textoVideo", video);
		textos.gratis = Texto("textoGratis", video);
		// One object carries both googlePlay2 and recompensas. On the watch card, the watch choice
		// calls googlePlay2, while the decline choice calls recompensas, as does the collect
		// choice on the second card.
		GameObject google = Obj("GooglePlay2");
		googlePlay2 sesion = google.AddComponent<googlePlay2>();
		sesion.botonPerfil = botonPerfil.gameObject;
		sesion.textoPerfil = textoPerfil.gameObject;
		recompensas premio = google.AddComponent<recompensas>();
		premio.textoOro2 = Texto("oroVideo", video);
		premio.tapaderaReward = Imagen("tapaderaReward", video).gameObject;
		premio.textoTiempo = Texto("textoTiempo", premio.tapaderaReward.transform);
		// The following lines use the transform of the result of Inactivo, so each reward card is
		// stored and used as a parent. cartelRewarded holds the watch and decline buttons, and
		// cartelRewarded2 holds the collect button.
		premio.cartelRewarded = Inactivo(Imagen("cartelRewarded", tienda).gameObject);
		premio.textoOro = Texto("textoOroReward", premio.cartelRewarded.transform);
		premio.cartelRewarded2 = Inactivo(Imagen("cartelRewarded2", tienda).gameObject);
		premio.textoOro3 = Texto("textoOroGanado", premio.cartelRewarded2.transform);
		Pulsable(video.gameObject, premio.mostrarInfoRecompensa);
		// These plain buttons run the given handlers directly and are not in the botones list, so
		// the final loop leaves them alone.
		Fabrica.Boton("botonVerVideo", premio.cartelRewarded.transform, sesion.mostrarRecompensa2);
		Fabrica.Boton("botonNoVideo", premio.cartelRewarded.transform, premio.mostrarRecompensaNo);
		Fabrica.Boton("botonCobrar", premio.cartelRewarded2.transform, premio.terminarRecompensa);

		// Options, with the data wipe's question, and the credits.
		Transform panelOpciones = Lienzo("CanvasOpciones").transform;
		panelOpciones.position = new Vector3(2600, 0);
		Etiqueta("tituloOpciones", panelOpciones, "SmartLocalization.Settings");
		Boton("atrasOpciones", panelOpciones, b => b.PulsaBackOpciones);
		// The cross-out images sit on the music and sound buttons. The final loop hands them to
		// every botonesMenu as Musica and Sonido.
		Image tachaMusica = Imagen("tachaMusica", Boton("botonMusica", panelOpciones, b => b.PulsaMusicaMenu).transform);
		Image tachaSonido = Imagen("tachaSonido", Boton("botonSonido", panelOpciones, b => b.PulsaSonidoMenu).transform);
		textos.borrar = Texto("textoBorrar", Boton("botonBorrar", panelOpciones, b => b.PulsaBorrarDatos).transform);
		// The wipe question holds its yes and no buttons. Every button receives it as
		// cartelPregunta.
		GameObject cartelBorrar = Inactivo(Imagen("cartelBorrar", panelOpciones).gameObject);
		textos.sure = Texto("textoSeguro", cartelBorrar.transform);
		Boton("botonBorrarSi", cartelBorrar.transform, b => b.PulsaBorrarSi);
		Boton("botonBorrarNo", cartelBorrar.transform, b => b.PulsaBorrarNo);
		textos.creditos = Texto("textoCreditos", Boton("botonCreditos", panelOpciones, b => b.PulsaCreditos).transform);
		Transform creditos = Lienzo("CanvasCreditos").transform;
		creditos.position = new Vector3(5200, 0);
		Etiqueta("tituloCreditos", creditos, "SmartLocalization.credits");
		Boton("atrasCreditos", creditos, b => b.PulsaBackCreditos);

		// The cover is created after the main panel's other children, which makes it their last
		// sibling, and Unity UI draws the last sibling on top.
		Image fondoNegro = Imagen("fondoNegro", principal);
		fondoNegro.color = new Color(0, 0, 0, 1);

		// This loop runs only after every button and shared object exists. The difficulty and
		// world buttons are in the list too, so each difficulty button also holds itself as facil,
		// medio or dificil.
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
			// Each button gets three sprites of its own, named for a chosen, open and closed
			// world.
			b.imagenSelec = new Sprite { name = "mundoElegido" };
			b.imagenAbierto = new Sprite { name = "mundoAbierto" };
			b.imagenCerrado = new Sprite { name = "mundoCerrado" };
			b.scriptTraductor = textos;
		}
	}

	// The canvas menu of botonesMenu2 (scene "menu2"): its panels are canvases side by side, turned on
	// and off. The Play button's script takes the panels' presses and the world buttons their own; the
	// difficulty buttons are botonesMenu's, which load the chosen world's level.
	public static void ConstruirMenu2()
	{
		// Unlike the main menu, no camera position is set here.
		Obj("camara", null, "MainCamera").AddComponent<Camera>();
		GameObject datos = Obj("HUDMenu");
		datos.AddComponent<SaveLoads>();
		AudioSource musica = Sonido("MusicaMenu");
		AudioSource sonidoBoton = Sonido("sonidoBoton"), sonidoNoBoton = Sonido("sonidoNoBoton");
		traductor textos = Obj("Traductor").AddComponent<traductor>();
		// The black cover sits on a canvas of its own. It goes as fondoNegro both to every
		// botonesMenu2 and to the difficulty buttons.
		Image fondoNegro = Imagen("fondoNegro", Lienzo("CanvasNegro").transform);
		fondoNegro.color = new Color(0, 0, 0, 1);

		Transform principal = Lienzo("CanvasMenu2").transform;
		// The Play button's botonesMenu2 runs the main, options, credits and back presses. This
		// method has no local helper, so Boton here is Fabrica's and returns the button's object.
		botonesMenu2 jugar = Imagen("botonJugar", principal).gameObject.AddComponent<botonesMenu2>();
		Pulsable(jugar.gameObject, jugar.PulsaJugarMenu);
		GameObject titulo = Imagen("titulo", principal).gameObject;
		// The Twitter button's object and the title are kept for every botonesMenu2's twitter and
		// titulo fields.
		GameObject twitter = Boton("botonTwitter", principal, jugar.PulsaTwitterMenu);
		Boton("botonOpciones", principal, jugar.PulsaOpcionesMenu);
		Boton("botonPerfil", principal, jugar.PulsaPerfilMenu);

		Canvas niveles = Lienzo("CanvasNiveles2", null, false);
		Boton("atrasNiveles", niveles.transform, jugar.PulsaBackNiveles);
		Canvas cargando = Lienzo("CanvasLoading2", null, false);
		textos.consejo0 = Texto("textoConsejo", cargando.transform);
		Canvas opciones = Lienzo("CanvasOpciones2", null, false);
		Image tachaMusica = Imagen("tachaMusica", Boton("botonMusica", opciones.transform, jugar.PulsaMusicaMenu).transform);
		Image tachaSonido = Imagen("tachaSonido", Boton("botonSonido", opciones.transform, jugar.PulsaSonidoMenu).transform);
		Boton("botonBorrar", opciones.transform, jugar.PulsaBorrarDatos);
		GameObject cartelBorrar = Inactivo(Imagen("cartelBorrar", opciones.transform).gameObject);
		Boton("botonBorrarSi", cartelBorrar.transform, jugar.PulsaBorrarSi);
		Boton("botonBorrarNo", cartelBorrar.transform, jugar.PulsaBorrarNo);
		Boton("botonCreditos", opciones.transform, jugar.PulsaCreditos);
		Boton("atrasOpciones", opciones.transform, jugar.PulsaBackOpciones);
		Canvas creditos = Lienzo("CanvasCreditos2", null, false);
		Boton("atrasCreditos", creditos.transform, jugar.PulsaBackCreditos);

		// The difficulty buttons are botonesMenu wired one by one. They receive only the fields
		// this loop sets.
		botonesMenu[] dific = new botonesMenu[3];
		for (int d = 0; d < 3; d++)
		{
			dific[d] = Imagen("dificultad" + d, niveles.transform, "botonDificultad").gameObject.AddComponent<botonesMenu>();
			Pulsable(dific[d].gameObject, dific[d].PulsaDificultad);
			dific[d].textos = new[] { Texto("textoDificultad" + d, dific[d].transform) };
			dific[d].datos = datos;
			dific[d].canvasNiveles = niveles;
			dific[d].canvasLoading = cargando;
			dific[d].sonidoBoton = sonidoBoton;
			dific[d].sonidoNoBoton = sonidoNoBoton;
			dific[d].Musicawav = musica;
			dific[d].fondoNegro = fondoNegro;
			dific[d].scriptTraductor = textos;
		}
		List<botonesMenu2> botones = new List<botonesMenu2> { jugar };
		for (int w = 0; w < 4; w++)
		{
			// Worlds "0mundo" to "3mundo" are tagged botonLevel and each has an Animator. Each
			// world's press runs its own instance.
			botonesMenu2 mundo = Imagen(w + "mundo", niveles.transform, "botonLevel").gameObject.AddComponent<botonesMenu2>();
			mundo.gameObject.AddComponent<Animator>();
			Pulsable(mundo.gameObject, mundo.PulsaSeleccionNivel);
			botones.Add(mundo);
		}
		// Play and the four worlds share the panels, covers, crosses and difficulty buttons. Of
		// these buttons, only the difficulty buttons get sonidoNoBoton.
		foreach (botonesMenu2 b in botones)
		{
			b.Musica = tachaMusica;
			b.Sonido = tachaSonido;
			b.datos = datos;
			b.canvasNiveles = niveles;
			b.canvasOpciones = opciones;
			b.canvasLoading = cargando;
			b.canvasCreditos = creditos;
			b.titulo = titulo;
			b.twitter = twitter;
			b.cartelPregunta = cartelBorrar;
			b.sonidoBoton = sonidoBoton;
			b.fondoNegro = fondoNegro;
			b.facil = dific[0];
			b.medio = dific[1];
			b.dificil = dific[2];
		}
	}

	// The small menu of botonesMenuOpc (scene "menuOpc"): the music label, the first world's level
	// and the world button "1", which loads pantalla1.
	public static void ConstruirMenuOpc()
	{
		Obj("camara", null, "MainCamera").AddComponent<Camera>();
		GameObject datos = Obj("HUDMenu");
		datos.AddComponent<SaveLoads>();
		Transform principal = Lienzo("CanvasMenuOpc").transform;
		Canvas niveles = Lienzo("CanvasNivelesOpc", null, false);
		// The Play button's botonesMenuOpc takes the main panel's presses. The music button's
		// label becomes its sonido, and textoLevel becomes its level.
		botonesMenuOpc jugar = Imagen("botonJugar", principal).gameObject.AddComponent<botonesMenuOpc>();
		Pulsable(jugar.gameObject, jugar.PulsaJugarMenu);
		jugar.datos = datos;
		jugar.canvasNiveles = niveles;
		jugar.sonido = Texto("textoMusica", Boton("botonMusica", principal, jugar.PulsaMusicaMenu).transform);
		jugar.level = Texto("textoLevel", principal);
		Boton("botonTienda", principal, jugar.PulsaTiendaMenu);
		Boton("atrasNiveles", niveles.transform, jugar.PulsaBackNiveles);
		// The world button named "1" has a botonesMenuOpc of its own, with only datos set.
		botonesMenuOpc mundo = Imagen("1", niveles.transform).gameObject.AddComponent<botonesMenuOpc>();
		Pulsable(mundo.gameObject, mundo.PulsaSeleccionNivel);
		mundo.datos = datos;
	}
}
