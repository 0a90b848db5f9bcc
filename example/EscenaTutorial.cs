// The "tutorial" scene: a level (EscenaNivel's objects, world 0: no towers, no ice; crearenemigos
// has no waves for this scene) plus the practice dummy, the tutorial script with its hints and black
// covers, and the victory poster's exit, which saves the tutorial as done. The tutorial unlocks the
// pause and book buttons. Art is blank.
using UnityEngine;
using static Fabrica;

public static class EscenaTutorial
{
	public static void Construir()
	{
		EscenaNivel.Construir(0);
		Transform hud = Host.Buscar("HUD").transform;
		GameObject generador = Host.Buscar("Generador");
		crearenemigos gen = generador.GetComponent<crearenemigos>();
		botonSkills comprar = Host.Buscar("comprar").GetComponent<botonSkills>();

		// The dummy: an enemy placed in the scene, asleep until the attack step; it drops 5 coins.
		GameObject dummy = Object.Instantiate(PrefabsNivel.Enemigo("dummy", 0.08f), new Vector3(0.5f, 0, 0), Quaternion.identity);
		dummy.name = "dummy";
		dummy.SetActive(false);

		tutorial t = Obj("Tutorial").AddComponent<tutorial>();
		t.enemigo = dummy;
		t.Tutmoverse = Texto("Tutmoverse", hud, "Muévete con el pad").gameObject;
		t.Tutespada = Pista("Tutespada", hud, "Pulsa el botón de ataque");
		t.Tutenemigo = Pista("Tutenemigo", hud, "Derrota al muñeco y coge sus monedas");
		t.Tutlibro = Pista("Tutlibro", hud, "Abre el libro de habilidades");
		t.TutCompraSkill00 = Pista("TutCompraSkill00", hud, "Elige la voltereta");
		t.TutCompraSkill01 = Flecha("TutCompraSkill01", hud);
		t.TutCompraSkill02 = Pista("TutCompraSkill02", hud, "Cómprala con tus monedas");
		t.TutCompraSkill2 = Pista("TutCompraSkill2", hud, "Equípala");
		t.TutCompraSkill21 = Flecha("TutCompraSkill21", hud);
		t.TutCompraSkill22 = Flecha("TutCompraSkill22", hud);
		t.TutArmaduras = Pista("TutArmaduras", hud, "Mira tu perfil");
		t.TutArmaduras00 = Flecha("TutArmaduras00", hud);
		t.TutArmaduras01 = Flecha("TutArmaduras01", hud);
		t.TutContinuar = Pista("TutContinuar", hud, "Vuelve al juego");
		t.TutContinuar01 = Flecha("TutContinuar01", hud);
		t.TutContinuar02 = Flecha("TutContinuar02", hud);
		t.TutContinuar03 = Flecha("TutContinuar03", hud);
		t.TutRodela = Pista("TutRodela", hud, "Pulsa el botón de habilidad para rodar");
		t.pause = Host.Buscar("botonPausa");
		t.libro = Host.Buscar("botonLibro");
		t.skills = Host.Buscar("Libro").GetComponent<Canvas>();
		t.perfil = Host.Buscar("HUDPerfil").GetComponent<Canvas>();
		t.menu = Host.Buscar("MenuPausa").GetComponent<Canvas>();
		t.opciones = Host.Buscar("Opciones").GetComponent<Canvas>();
		t.fondoNegroMini = Imagen("fondoNegroMini", hud).gameObject;
		t.fondoNegroMayor = Inactivo(Imagen("fondoNegroMayor", hud).gameObject);
		t.botonSkill = comprar.botonEquipar.gameObject;
		t.equipadaSkill = comprar.iconoEquipada.gameObject;
		t.flechaSalida = gen.flechaPuerta;
		t.scriptGenerador = gen;
		t.scriptPuerta = Host.Buscar("Porton").GetComponent<puerta>();

		// The victory poster's exit: its click list saves the tutorial as done, then leaves as the
		// pause menu's exit does (whose save then holds it).
		Boton("botonSalirVictoria", Host.Buscar("carteVictoria").transform,
			Host.Buscar("corazones").GetComponent<miVida>().guardarTutorial, t.pause.GetComponent<botones>().aceptarSalir);
	}

	static GameObject Pista(string nombre, Transform padre, string texto)
	{
		return Inactivo(Texto(nombre, padre, texto).gameObject);
	}

	static GameObject Flecha(string nombre, Transform padre)
	{
		return Inactivo(Imagen(nombre, padre).gameObject);
	}
}
