// Builder of the level scenes "pantalla1".."pantalla4" (the world is the digit at index 8 of the
// scene's name): the objects, names, tags, layers and inspector values the level scripts look up,
// with blank art. UI positions are screen pixels from the centre; the pad (PadBack) is centred on
// screen point (100, 200) and reaches 100 px each way.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Fabrica;

/// <summary>
/// Builds a level in code. The level scripts reach these objects through the fields set here and
/// through the names and tags given.
/// </summary>
public static class EscenaNivel
{
	public static void Construir()
	{
		// The world is read from the ninth character of the scene name: "pantalla3"[8] is '3', and
		// '3' - '0' is 3. A name shorter than nine characters throws IndexOutOfRangeException.
		Construir(SceneManager.GetActiveScene().name[8] - '0');
	}

	// The level's objects for world mundo (1..4); the tutorial builds on them with mundo 0.
	public static void Construir(int mundo)
	{
		// Runs before anything below reads PrefabsNivel, whose fields such as sangre and polvo are
		// read as they stand.
		PrefabsNivel.Preparar();

		// The save, the waves and the level's kill counter.
		GameObject generador = Obj("Generador");
		// The level's single SaveLoads. The sound bank, the life HUD, the gold text and every
		// pause button share it.
		SaveLoads guardado = generador.AddComponent<SaveLoads>();
		crearenemigos gen = generador.AddComponent<crearenemigos>();
		contadorLogros logros = generador.AddComponent<contadorLogros>();

		GameObject rig = Obj("cameraRig");
		rig.AddComponent<smothCamara>();
		// The camera is a child of cameraRig, which carries smothCamara. Its name contains a
		// space, which Consola's show command accepts.
		GameObject camara = Obj("Main Camera", rig.transform);
		camara.AddComponent<Camera>().orthographicSize = 1;
		// The level music plays from the camera and loops. Every pause button receives this source
		// as Musicawav.
		AudioSource musica = camara.AddComponent<AudioSource>();
		musica.clip = new AudioClip { name = "musicaNivel" };
		musica.loop = true;

		bancoSonidos banco = Obj("BancoSonidos").AddComponent<bancoSonidos>();
		banco.guardado = guardado;
		banco.ReproductorPJ = Sonido("ReproductorPJ", banco.transform);
		banco.ReproductorEnemiAta = Sonido("ReproductorEnemiAta", banco.transform);
		banco.ReproductorEnemiRec = Sonido("ReproductorEnemiRec", banco.transform);
		banco.ReproductorSaltaSlime = Sonido("ReproductorSaltaSlime", banco.transform);
		banco.ReproductorAtacaSlime = Sonido("ReproductorAtacaSlime", banco.transform);
		banco.ReproductorMoneda = Sonido("ReproductorMoneda", banco.transform);
		banco.ReproductorTelep = Sonido("ReproductorTelep", banco.transform);
		banco.ReproductorPoc = Sonido("ReproductorPoc", banco.transform);
		banco.ReproductorBoss = Sonido("ReproductorBoss", banco.transform);
		banco.ReproductorArcos = Sonido("ReproductorArcos", banco.transform);
		banco.BancoSonidos = new AudioClip[21];
		// Twenty-one blank clips, named "sonido0" to "sonido20".
		for (int i = 0; i < banco.BancoSonidos.Length; i++) banco.BancoSonidos[i] = new AudioClip { name = "sonido" + i };

		// The hero, its armour pieces, sword, magnet and level-up halo.
		GameObject guerrero = Obj("guerrero");
		guerrero.AddComponent<SpriteRenderer>().sprite = new Sprite();
		guerrero.AddComponent<Animator>();
		guerrero.AddComponent<Rigidbody2D>();
		guerrero.AddComponent<CircleCollider2D>().radius = 0.08f;
		movimiento mov = guerrero.AddComponent<movimiento>();
		mov.ataque = PrefabsNivel.Espadazo();
		mov.prefabSangre = PrefabsNivel.sangre;
		mov.prefabElectro = PrefabsNivel.Electro();
		mov.prefabFuego = PrefabsNivel.Fuego();
		mov.prefabEmbestida = PrefabsNivel.Embestida();
		mov.prefabPolvo = PrefabsNivel.polvo;
		mov.prefabPolvoNieve = PrefabsNivel.polvoNieve;
		mov.prefabStun = PrefabsNivel.Aturdir();
		// Piece 0 goes to animCasco, piece 1 to animPeto, piece 2 to animBrazos and piece 3 to
		// animPiernas.
		Animator[] piezas = new Animator[4];
		for (int i = 0; i < 4; i++)
		{
			GameObject pieza = Obj("pieza" + i, guerrero.transform);
			pieza.AddComponent<SpriteRenderer>().sprite = new Sprite();
			piezas[i] = pieza.AddComponent<Animator>();
		}
		mov.animCasco = piezas[0];
		mov.animPeto = piezas[1];
		mov.animBrazos = piezas[2];
		mov.animPiernas = piezas[3];
		mov.arma = Obj("arma", guerrero.transform);
		mov.arma.AddComponent<SpriteRenderer>().sprite = new Sprite();
		mov.animArma = mov.arma.AddComponent<Animator>();
		Obj("iman", guerrero.transform).AddComponent<iman>();
		// The level-up halo starts fully transparent, with alpha 0.
		Obj("haloSubidaLvl", guerrero.transform).AddComponent<SpriteRenderer>().color = new Color(1, 1, 1, 0);

		for (int i = 0; i < 8; i++)
		{
			float angulo = i * 45 * Mathf.Deg2Rad;
			// Eight spawn points on a circle of radius 1.6, placed 45° apart clockwise from the
			// top. For example, i = 0 is at (0, 1.6), i = 1 is at about (1.13, 1.13), and i = 2 is
			// at (1.6, 0).
			Obj("spawn" + i).transform.position = new Vector3(Mathf.Sin(angulo) * 1.6f, Mathf.Cos(angulo) * 1.6f, 0);
		}
		// The arena's walls: the ice man's shards reach to them, bombs and enemies stop at them.
		for (int i = 0; i < 4; i++)
		{
			GameObject pared = Obj("pared" + i, null, "paredes");
			// Wall 0 sits at x -2.4, wall 1 at x 2.4, wall 2 at y -2.4 and wall 3 at y 2.4. The
			// side walls are 0.2 by 5 and the others 5 by 0.2, so their ends overlap and close a
			// square.
			pared.transform.position = new Vector3(i == 0 ? -2.4f : i == 1 ? 2.4f : 0, i == 2 ? -2.4f : i == 3 ? 2.4f : 0, 0);
			pared.AddComponent<BoxCollider2D>().size = i < 2 ? new Vector2(0.2f, 5) : new Vector2(5, 0.2f);
		}
		GameObject porton = Obj("Porton");
		// The gate sits at y 2.2, just inside the top wall at y 2.4.
		porton.transform.position = new Vector3(0, 2.2f, 0);
		porton.AddComponent<SpriteRenderer>().sprite = new Sprite();
		porton.AddComponent<Animator>();
		porton.AddComponent<puerta>();

		if (mundo == 1)
		{
			GameObject[] torres = new GameObject[4];
			for (int i = 0; i < 4; i++)
			{
				torres[i] = Obj("torre" + i, null, "torres");
				// For i = 0 to 3, the towers stand at (-0.8, 0.8), (0.8, 0.8), (-0.8, -0.8) and
				// (0.8, -0.8). They are handed to torres1 to torres4 in that order, and each has a
				// polvoTorre child.
				torres[i].transform.position = new Vector3(i % 2 == 0 ? -0.8f : 0.8f, i < 2 ? 0.8f : -0.8f, 0);
				torres[i].AddComponent<SpriteRenderer>().sprite = new Sprite();
				torres[i].AddComponent<Animator>();
				torres[i].AddComponent<CircleCollider2D>().radius = 0.1f;
				torres[i].AddComponent<Torres>().polvo = Inactivo(Obj("polvoTorre", torres[i].transform));
			}
			gen.torres1 = torres[0];
			gen.torres2 = torres[1];
			gen.torres3 = torres[2];
			gen.torres4 = torres[3];
		}
		// Only world 3 gets the ice layer. Worlds 0, 2 and 4 get neither towers nor ice.
		if (mundo == 3)
		{
			GameObject capa = Obj("CapaHielo");
			capa.AddComponent<SpriteRenderer>().sprite = new Sprite();
			capa.AddComponent<Animator>();
		}

		// The ads' object: the menu's GooglePlay2 when it came along; made here when the level is
		// started directly (its Start, which reads the menu's save, stays off).
		if (GameObject.FindGameObjectWithTag("Google") == null)
			Obj("GooglePlay2", null, "Google").AddComponent<recompensas>().enabled = false;

		// The HUD.
		Transform hud = Lienzo("HUD").transform;
		GameObject corazones = ObjUI("corazones", hud);
		// UI positions are screen pixels from the centre, so the hearts sit 600 px left of the
		// centre and 320 px above it.
		corazones.transform.position = new Vector3(-600, 320, 0);
		miVida vida = corazones.AddComponent<miVida>();
		vida.guardado = guardado;
		vida.scritpGenerador = gen;
		vida.scriptLogros = logros;
		vida.vidaSlider = ObjUI("barraVida", corazones.transform).AddComponent<Slider>();
		// The same object as vidaSlider, kept as its RectTransform.
		vida.transformSlider = vida.vidaSlider.transform as RectTransform;
		vida.vidaMuestra = Texto("textoVida", corazones.transform).rectTransform;
		vida.DanioTexto = PrefabsNivel.DanioTexto();

		Image pad = Imagen("PadBack", hud);
		pad.rectTransform.position = new Vector3(-440, -260, 0);
		// The 200 by 200 size gives the pad its 100 px reach in each direction from its centre.
		pad.rectTransform.sizeDelta = new Vector2(200, 200);
		pad.gameObject.AddComponent<Pad>();
		Imagen("padKnob", pad.transform);
		Image ataque = Imagen("botonAtaque", hud);
		// A press on the attack button runs the hero's movimiento.PulsaAtaque.
		Pulsable(ataque.gameObject, mov.PulsaAtaque);
		ataque.rectTransform.position = new Vector3(540, -260, 0);
		botonRodela[] rodelas = new botonRodela[3];
		Slider[] enfriando = new Slider[3];
		for (int i = 0; i < 3; i++)
		{
			Image b = Imagen("botonSkill" + i, hud);
			// Each skill button sits 60 px right of and 60 px above the one before: i = 0 is at
			// (400, -280), i = 1 at (460, -220) and i = 2 at (520, -160).
			b.rectTransform.position = new Vector3(400 + 60 * i, -160 - 60 * (2 - i), 0);
			rodelas[i] = b.gameObject.AddComponent<botonRodela>();
			enfriando[i] = ObjUI("cdSlider" + i, b.transform).AddComponent<Slider>();
			// Each cooldown slider starts at 1.
			enfriando[i].value = 1;
		}
		// Every skill button receives all three cooldown sliders, in the same order.
		foreach (botonRodela r in rodelas)
		{
			r.cdSlider = enfriando[0];
			r.cdSlider2 = enfriando[1];
			r.cdSlider3 = enfriando[2];
		}

		// The gold counter lives on the textoDinero text. It is shared with the life HUD as
		// scriptDinero.
		dinero oro = Texto("textoDinero", hud).gameObject.AddComponent<dinero>();
		oro.guardado = guardado;
		vida.scriptDinero = oro;
		// The white cover starts disabled and goes to the wave generator. The black cover is
		// opaque and goes to every pause button.
		Image blanco = Imagen("fondoBlanco", hud);
		blanco.enabled = false;
		Image negro = Imagen("fondoNegro", hud);
		negro.color = new Color(0, 0, 0, 1);

		gen.bandaNegra = ObjUI("bandaNegra", hud).transform as RectTransform;
		gen.Zona1 = Texto("textoZona", gen.bandaNegra);
		// The wave label reads "Oleada" and has the wave number, numOleada, as its child.
		Text oleada = Texto("textoWave", hud, "Oleada");
		gen.textOleada = oleada.rectTransform;
		gen.textoLvl = Texto("numOleada", oleada.transform);
		gen.cuadroDific = Imagen("cuadroDific", hud);
		Image flecha = Imagen("flechaPuerta", hud);
		flecha.enabled = false;
		gen.flechaPuerta = flecha.gameObject;
		gen.fondoBlanco = blanco.gameObject;

		GameObject hudMana = ObjUI("HUDMana", hud);
		miMana mana = hudMana.AddComponent<miMana>();
		// maxMana matches the ten orbs. The loop runs i from 1 to 10, naming "1orbe" to "10orbe"
		// and their full orbs "orbeLleno1" to "orbeLleno10", and stores each full orb at index i -
		// 1, from 0 to 9.
		mana.maxMana = 10;
		mana.orbes = new Image[10];
		for (int i = 1; i <= 10; i++)
		{
			Image hueco = Imagen(i + "orbe", hudMana.transform);
			hueco.gameObject.AddComponent<orbeDetras>().scriptMana = mana;
			mana.orbes[i - 1] = Imagen("orbeLleno" + i, hueco.transform);
		}
		gen.scriptMana = mana;

		// The title reads "Nivel 3" in world 3 and "Nivel 0" in the tutorial, and it starts
		// hidden. Its five Shadow components sit on the same object.
		Text titulo = Texto("tituloNivel", hud, "Nivel " + mundo);
		titulo.enabled = false;
		titulo.gameObject.AddComponent<Animator>();
		nombreLevel nombre = titulo.gameObject.AddComponent<nombreLevel>();
		nombre.sombra1 = titulo.gameObject.AddComponent<Shadow>();
		nombre.sombra2 = titulo.gameObject.AddComponent<Shadow>();
		nombre.sombra3 = titulo.gameObject.AddComponent<Shadow>();
		nombre.sombra4 = titulo.gameObject.AddComponent<Shadow>();
		nombre.sombra5 = titulo.gameObject.AddComponent<Shadow>();
		nombre.lineaNegra = Imagen("lineaNegra", hud).gameObject;
		nombre.lineaNegra.GetComponent<Image>().enabled = false;

		Canvas reliquias = Lienzo("HUDreliquias", hud, false);
		HUDreliquias hr = reliquias.gameObject.AddComponent<HUDreliquias>();
		hr.padre = Obj("reliquia", reliquias.transform);
		hr.padre.AddComponent<SpriteRenderer>().sprite = new Sprite();
		hr.miImagen = Imagen("imagenReliquia", reliquias.transform);
		hr.uno = Texto("textoReliquia1", reliquias.transform, "Reliquia");
		hr.dos = Texto("textoReliquia2", reliquias.transform, "+5%");
		// Both relic texts start disabled, as does the relic canvas's image-free line of the level
		// title above.
		hr.uno.enabled = false;
		hr.dos.enabled = false;

		// Death and victory cards, each with a title and enemy and gold counts: numEnemigos and
		// numOro on the first, numEnemigos1 and numOro1 on the second.
		vida.carteMuerte = Inactivo(ObjUI("carteMuerte", hud));
		Texto("tituloMuerte", vida.carteMuerte.transform, "Has muerto");
		vida.numEnemigos = Texto("numEnemigos", vida.carteMuerte.transform);
		vida.numOro = Texto("numOro", vida.carteMuerte.transform);
		vida.carteVictoria = Inactivo(ObjUI("carteVictoria", hud));
		Texto("tituloVictoria", vida.carteVictoria.transform, "Victoria");
		vida.numEnemigos1 = Texto("numEnemigos1", vida.carteVictoria.transform);
		vida.numOro1 = Texto("numOro1", vida.carteVictoria.transform);

		// The pause menu: its canvases start hidden. The pause button's botones takes every press of the
		// menu; the book's skill slots have botones of their own for their sprite.
		Canvas menu = Lienzo("MenuPausa", hud, false);
		Canvas opciones = Lienzo("Opciones", hud, false);
		Canvas tienda = Lienzo("Tienda", hud, false);
		Canvas perfil = Lienzo("HUDPerfil", hud, false);
		Canvas libro = Lienzo("Libro", hud, false);
		GameObject salir = Inactivo(ObjUI("salirCartel", hud));
		// The question text is the first child of each card, created before anything else under
		// it. GetChild(0) further down reads it, so a child added ahead of it would change what
		// seguroSalir and seguroReiniciar hold.
		Texto("cartelSalir", salir.transform, "¿Salir?").tag = "cartel";
		GameObject reiniciar = Inactivo(ObjUI("reiniciarCartel", hud));
		Texto("cartelReiniciar", reiniciar.transform, "¿Reiniciar?").tag = "cartel";

		GameObject pausa = Imagen("botonPausa", hud).gameObject;
		Image hijo = Imagen("iconoPausa", pausa.transform);
		Image musicaTachada = Imagen("tachadoMusica", opciones.transform);
		Image sonidoTachado = Imagen("tachadoSonido", opciones.transform);
		AudioSource sonidoBoton = Sonido("sonidoBoton", hud);
		AudioSource sonidoNoBoton = Sonido("sonidoNoBoton", hud);
		// The pause shop's comprasApp, with its three price texts on the Tienda canvas.
		comprasApp compras = ObjUI("comprasApp", tienda.transform).AddComponent<comprasApp>();
		compras.precio50 = Texto("precio50", tienda.transform);
		compras.precio100 = Texto("precio100", tienda.transform);
		compras.precio200 = Texto("precio200", tienda.transform);

		// The skill book: a slot per skill with its prices by level (cover while unbought), and the
		// buy button with the selected skill's texts, the equip button and the HUD icon it sets.
		int[][] precios = {
			new[] { 5, 50, 150 }, new[] { 20, 80, 200 }, new[] { 20, 80, 200 }, new[] { 30, 100, 250 }, new[] { 30, 100, 250 },
			null, null, null, null, null,
			new[] { 30, 60, 120, 240, 480 }, new[] { 50, 150, 400 }, new[] { 100 }, new[] { 100 }, new[] { 40, 120, 300 } };
		// Fifteen slots exist, but indices 5 to 9 have null prices and no slot, so slots[5] to
		// slots[9] stay null. Slot 0 costs 5, 50 and 150 by level, slot 10 has five levels up to
		// 480, and slots 12 and 13 have a single level of 100.
		botonSkills[] slots = new botonSkills[15];
		foreach (int i in new[] { 0, 1, 2, 3, 4, 10, 11, 12, 13, 14 })
		{
			slots[i] = Imagen(i + "skill", libro.transform).gameObject.AddComponent<botonSkills>();
			int skill = i;
			// Each press passes its own index. For example, slot 11 runs
			// slots[11].CambiarSkill(11).
			Pulsable(slots[i].gameObject, () => slots[skill].CambiarSkill(skill));
			slots[i].precios = precios[i];
			slots[i].tapadera = Imagen("tapadera", slots[i].transform).gameObject;
		}
		// The buy button is one more botonSkills. Besides the selected skill's name, level and
		// price, it holds the options, exit, restart, shop and profile labels.
		botonSkills comprar = Imagen("comprar", libro.transform).gameObject.AddComponent<botonSkills>();
		Pulsable(comprar.gameObject, comprar.PulsaComprar);
		comprar.textoNombre = Texto("nombreSkill", libro.transform);
		comprar.textoNivel = Texto("nivelSkill", libro.transform);
		comprar.textoPrecio = Texto("precioSkill", libro.transform);
		comprar.botonEquipar = Boton("equipar", libro.transform, comprar.PulsaEquipar).GetComponent<Image>();
		comprar.botonEquipar.enabled = false;
		// The equipped skill's icon is a hidden image on the first skill button, rodelas[0], with
		// five blank sprites to choose from.
		comprar.iconoEquipada = Imagen("iconoSkill0", rodelas[0].transform);
		comprar.iconoEquipada.enabled = false;
		comprar.iconos = new[] { new Sprite(), new Sprite(), new Sprite(), new Sprite(), new Sprite() };
		comprar.opciones = Texto("textoOpciones", opciones.transform);
		comprar.salir = Texto("textoSalir", opciones.transform);
		comprar.reiniciar = Texto("textoReiniciar", opciones.transform);
		comprar.musica = Texto("textoMusica", opciones.transform);
		comprar.sonido = Texto("textoSonido", opciones.transform);
		comprar.seguroSalir = salir.transform.GetChild(0).GetComponent<Text>();
		comprar.seguroReiniciar = reiniciar.transform.GetChild(0).GetComponent<Text>();
		comprar.tienda = Texto("textoTienda", tienda.transform);
		comprar.oro = Texto("textoTuOro", tienda.transform);

		botones menuPausa = pausa.AddComponent<botones>();
		List<botones> todos = new List<botones> { menuPausa };
		// Pressing the pause button itself runs PulsaOpciones.
		Pulsable(pausa, menuPausa.PulsaOpciones);
		// The HUD's book button, which every botones receives as libro.
		GameObject botonLibro = Boton("botonLibro", hud, menuPausa.PulsaLibro);
		Boton("botonContinuar", menu.transform, menuPausa.PulsaContinuar);
		Boton("pestanaSkills", menu.transform, menuPausa.PulsaSkills);
		Boton("pestanaOpciones", menu.transform, menuPausa.PulsaOpciones2);
		Boton("pestanaTienda", menu.transform, menuPausa.PulsaTienda);
		Boton("pestanaPerfil", menu.transform, menuPausa.PulsaPerfil);
		Boton("botonMusica", opciones.transform, menuPausa.PulsaMusica);
		Boton("botonSonido", opciones.transform, menuPausa.PulsaSonido);
		Boton("botonSalir", opciones.transform, menuPausa.PulsaSalir);
		Boton("botonReiniciar", opciones.transform, menuPausa.PulsaReiniciar);
		Boton("boton50Oro", tienda.transform, menuPausa.Pulsa50Oro);
		Boton("boton100Oro", tienda.transform, menuPausa.Pulsa100Oro);
		Boton("boton200Oro", tienda.transform, menuPausa.Pulsa200Oro);
		Boton("botonSiSalir", salir.transform, menuPausa.aceptarSalir);
		Boton("botonNoSalir", salir.transform, menuPausa.cancelarSalir);
		Boton("botonSiReiniciar", reiniciar.transform, menuPausa.aceptarReiniciar);
		Boton("botonNoReiniciar", reiniciar.transform, menuPausa.cancelarReiniciar);
		for (int i = 0; i < 5; i++)
			todos.Add(Imagen("skill" + i, libro.transform, "botonSkill").gameObject.AddComponent<botones>());
		foreach (botones b in todos)
		{
			b.canvasMenu = menu;
			b.canvasSkills = libro;
			b.canvasOpciones = opciones;
			b.canvasPerfil = perfil;
			b.canvasTienda = tienda;
			b.pad1 = ataque.gameObject;
			b.pad2 = pad.gameObject;
			b.botonAtaque = ataque.gameObject;
			b.botonRodela = rodelas[0].gameObject;
			b.botonRodela1 = rodelas[1].gameObject;
			b.botonRodela2 = rodelas[2].gameObject;
			b.libro = botonLibro;
			b.fondoNegro = negro;
			b.guardado = guardado;
			b.nuevoSprite = new Sprite();
			b.skill0 = slots[0];
			b.Musica = musicaTachada;
			b.Sonido = sonidoTachado;
			b.scriptVida = vida;
			b.salirCartel = salir;
			b.reiniciarCartel = reiniciar;
			b.hijo = hijo.gameObject;
			b.scriptLanguage = comprar;
			b.scriptCompras = compras;
			b.sonidoBoton = sonidoBoton;
			b.sonidoNoBoton = sonidoNoBoton;
			b.Musicawav = musica;
		}
		// The life HUD reaches the pause menu through the pause button's botones.
		vida.scriptBotones = menuPausa;

		// The profile: armour pieces three levels under HUDPerfil, level, exp and totals.
		Transform recuadro = ObjUI("recuadro2", ObjUI("recuadro", perfil.transform).transform).transform;
		ArmadMenu[] armaduras = new ArmadMenu[4];
		for (int i = 0; i < 4; i++)
		{
			armaduras[i] = Imagen("armadura" + i, recuadro).gameObject.AddComponent<ArmadMenu>();
			armaduras[i].perfil = perfil;
		}
		// The first armour piece holds the other three, together with every profile text, the
		// experience slider and both level-up effects.
		ArmadMenu a0 = armaduras[0];
		a0.pieza2 = armaduras[1];
		a0.pieza3 = armaduras[2];
		a0.pieza4 = armaduras[3];
		a0.textoNivel2 = Texto("textoNivel", perfil.transform, "-");
		a0.textoExp = Texto("textoExp", perfil.transform);
		a0.sliderExp = ObjUI("sliderExp", perfil.transform).AddComponent<Slider>();
		a0.textoArmadTotal = Texto("textoArmadura", perfil.transform);
		a0.textoVida = Texto("textoVidaMax", perfil.transform);
		a0.textoMatanzas = Texto("textoMatanzas", perfil.transform);
		a0.textoOro = Texto("textoOroTotal", perfil.transform);
		a0.prefabSubirNivel = PrefabsNivel.Efecto("subidaNivel");
		a0.prefabSubirNivel2 = PrefabsNivel.Efecto("subidaNivel2");
		// The buy button also holds the profile's labels, which are separate from the values that
		// a0 shows.
		comprar.perfil = Texto("tituloPerfil", perfil.transform);
		comprar.armadura = Texto("etiquetaArmadura", perfil.transform);
		comprar.oroTotal = Texto("etiquetaOroTotal", perfil.transform);
		comprar.enemigos = Texto("etiquetaMatanzas", perfil.transform);
		comprar.vida = Texto("etiquetaVida", perfil.transform);
		comprar.nivel = Texto("etiquetaNivel", perfil.transform);

		// The waves: every prefab crearenemigos spawns, the effects and the music.
		PrefabsEnemigos.Asignar(gen);
		// PrefabsEnemigos.Asignar has filled the generator's enemy prefabs. This line and the ones
		// after add the summon, the potion, the mana drain and the boss, boss-dead and death
		// music.
		gen.invocacion = PrefabsNivel.invocacion;
		gen.prefabBoteVida = PrefabsNivel.pocion;
		gen.chupaMana = PrefabsNivel.Blanco("chupaMana");
		gen.musicaBoss = new AudioClip { name = "musicaBoss" };
		gen.musicaBossMuerto = new AudioClip { name = "musicaBossMuerto" };
		gen.musicaMuerto = new AudioClip { name = "musicaMuerto" };
	}
}
