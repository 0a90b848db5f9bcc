// The level jobs (J14..J17, J24..J27) played through the example's level builder, then the rules
// they rest on.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the level scenes through the Partida driver and checks what the HUD, the components and
/// the positions show afterwards. Nivel opens a scene and can edit and save the SaveLoads data
/// first, then restart the scene so the level starts from that data. Each test then types commands
/// (keys, clicks, touches and waits). Equipar and Pulsar go together: a skill has to be equipped on
/// botonSkill0 through the book before pressing that button does anything. Every test ends by
/// checking that Host recorded no errors.
/// </summary>
public class NivelTests
{
	/// <summary>
	/// These helpers look their object up by name on every call, so after Nivel restarts a scene
	/// they reach the new scene's objects and never a stale one.
	/// </summary>
	static SaveLoads Guardado() { return Partida.De<SaveLoads>("Generador"); }
	static movimiento Heroe() { return Partida.De<movimiento>("guerrero"); }
	static miVida Vida() { return Partida.De<miVida>("corazones"); }
	static Vector3 Posicion(string objeto) { return Host.Buscar(objeto).transform.position; }
	static string Texto(string objeto) { return Partida.De<Text>(objeto).text; }

	// The level started on a save the test changed first, after its first frame.
	internal static Partida Nivel(Action<SaveLoads> cambio = null, string escena = "pantalla1")
	{
		// Creating the Partida gives the game a fresh save folder and seeds Random with 1, so
		// goblin spawns repeat from run to run.
		Partida p = new Partida(escena);
		if (cambio != null)
		{
			// The change is applied to the SaveLoads that the first start loaded, then written
			// out, and the scene is started again so the level picks the edited values up.
			cambio(Guardado());
			Guardado().Guardar();
			Host.Start(escena);
		}
		// The 0.1 s wait lets the scene run its first frame before any test reads HUD text or the
		// hero.
		p.Hacer("wait 0.1");
		return p;
	}

	// Skill s (0..4) equipped on the first HUD button through the book.
	static void Equipar(Partida p, int s)
	{
		// Opens the book, selects skill s, equips it and closes the book, which leaves the skill
		// on the first HUD button.
		p.Hacer("click botonLibro", "click " + s + "skill", "click equipar", "click botonContinuar");
	}

	// A drop put x to the right of the hero, for him to walk onto.
	static void AlLado(GameObject prefab, float x)
	{
		// The drop is placed on the hero's row at offset x, so a short walk that way makes him
		// touch it.
		UnityEngine.Object.Instantiate(prefab, Posicion("guerrero") + new Vector3(x, 0, 0), Quaternion.identity);
	}

	/// <summary>
	/// The short wait after the release gives the button a frame to act before the test checks the
	/// skill flags.
	/// </summary>
	static void Pulsar(Partida p) { p.Hacer("touch botonSkill0 0 0", "release botonSkill0", "wait 0.02"); }

	// The first goblin of wave 1, put just below the hero (who starts facing down).
	static enemyVida GoblinDelante(Partida p)
	{
		// By 3.5 s wave 1 has spawned its goblins (J14 counts two of them at 4 s).
		p.Hacer("wait 3.5");
		return Delante(Partida.Todos("goblin(Clone)")[0].GetComponentInChildren<enemyVida>());
	}

	static enemyVida Delante(enemyVida vida)
	{
		// enemyVida sits on a child object, so the parent is moved. Placing the goblin 0.2 below
		// the hero puts it in front of him because he starts facing down.
		vida.transform.parent.position = Posicion("guerrero") + new Vector3(0, -0.2f, 0);
		return vida;
	}

	[Fact]
	public void J14_TheBannerThenWaveOneOfTheWorldAndDifficulty_TheCameraFollows()
	{
		Partida p = Nivel();
		p.Hacer("wait 4");
		Assert.Equal("Verdino 1", Texto("textoZona"));
		Assert.Equal("1", Texto("numOleada"));
		Assert.Equal(2, Partida.Todos("goblin(Clone)").Length);
		// Holding both axes for 1 s moves the hero up and to the right, and the 2 s wait gives the
		// camera rig time to follow past 0.5 on both axes.
		p.Hacer("keys 1 1", "wait 1", "keys 0 0", "wait 2");
		Assert.True(Posicion("cameraRig").x > 0.5f && Posicion("cameraRig").y > 0.5f);
		Assert.Equal(0, Host.Errors);

		// Difficulty 1 on pantalla3 gives a different zone name and a different wave 1: one worm
		// and one SlimM.
		p = Nivel(g => g.dificultad = 1, "pantalla3");
		p.Hacer("wait 4");
		Assert.Equal("Helaris 1", Texto("textoZona"));
		Assert.Single(Partida.Todos("gusano(Clone)"));
		Assert.Single(Partida.Todos("SlimM(Clone)"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J15_PadAndKeysMoveTheHeroAtItsSpeed_NotWhenDead()
	{
		Partida p = Nivel();
		p.Hacer("touch PadBack 200 200", "wait 1", "release PadBack", "wait 0.5");
		// The hero starts at x 0, so 1 s of pad input reaching 0.8 means he moves 0.8 units per
		// second. The same rate then holds for the keys on y.
		Assert.Equal(0.8f, Posicion("guerrero").x, 2);
		p.Hacer("keys 0 1", "wait 1", "keys 0 0", "wait 0.5");
		Assert.Equal(0.8f, Posicion("guerrero").y, 2);

		// Setting life to 0 kills the hero. The later left key then leaves x at 0.8.
		Vida().BarraVida = 0;
		p.Hacer("wait 0.1", "keys -1 0", "wait 1");
		Assert.Equal(0.8f, Posicion("guerrero").x, 2);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J16_TheSwordHitsAheadAndThreeQuickPressesLungeAndKill()
	{
		Partida p = Nivel();
		enemyVida goblin = GoblinDelante(p);
		p.Hacer("click botonAtaque", "wait 0.1");
		// The first swing takes one point off the goblin and spawns the sword-slash object.
		Assert.Equal(2, goblin.BarraVida);
		Assert.NotNull(Host.Buscar("espadazo(Clone)"));
		// The 0.22 s wait keeps the next press inside the combo window. Delante then puts the
		// goblin back in front of the hero, in case the hit moved it.
		p.Hacer("wait 0.22");
		Delante(goblin);
		p.Hacer("click botonAtaque", "wait 0.32");
		// The goblin is set 0.5 below, beyond normal reach, so only the third hit's lunge can get
		// to it.
		goblin.transform.parent.position = Posicion("guerrero") + new Vector3(0, -0.5f, 0);
		p.Hacer("click botonAtaque");
		float antes = Posicion("guerrero").y;
		p.Hacer("wait 0.4");
		Assert.Equal(3, Heroe().numeroCombo);
		Assert.True(Posicion("guerrero").y < antes - 0.3f);
		Assert.True(goblin.muerto);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J17_EachBoughtSkillFromTheHudButton_UnboughtDoNothing()
	{
		// Setting all five skill states to 1 marks every skill as bought, so any of them can be
		// equipped.
		Partida p = Nivel(g => { for (int i = 0; i < 5; i++) g.estadoSkills[i] = 1; });
		Equipar(p, 1);
		Pulsar(p);
		Assert.True(Heroe().electrificando);
		// The electric object only appears about 0.8 s after the press. The waits between skills
		// give each one time to finish before the next is equipped.
		p.Hacer("wait 0.8");
		Assert.NotNull(Host.Buscar("electro(Clone)"));
		p.Hacer("wait 1.3");
		Equipar(p, 2);
		Pulsar(p);
		Assert.True(Heroe().envistiendo && Host.Buscar("embestida(Clone)") != null);
		p.Hacer("wait 1.6");
		Equipar(p, 4);
		Pulsar(p);
		p.Hacer("wait 0.1");
		Assert.True(Heroe().stuneando && Host.Buscar("aturdir(Clone)") != null);
		// The stun skill sets stuneado on the Persigue of every goblin in the scene.
		Assert.True(Partida.Todos("goblin(Clone)").All(g => g.GetComponent<Persigue>().stuneado));
		p.Hacer("wait 1");
		Equipar(p, 0);
		Pulsar(p);
		Assert.True(Heroe().rodando);
		p.Hacer("wait 1.3");

		// Fire burns the (stunned) goblin it touches by its level.
		GameObject goblin = Partida.Todos("goblin(Clone)")[0];
		goblin.transform.position = Posicion("guerrero");
		Equipar(p, 3);
		Pulsar(p);
		Assert.True(Heroe().ardiendo && Host.Buscar("fuego(Clone)") != null);
		p.Hacer("wait 0.1");
		// The goblin was moved onto the hero, so the fire takes one point off it within 0.1 s.
		Assert.Equal(2, goblin.GetComponentInChildren<enemyVida>().BarraVida);

		// On a fresh save nothing is bought, so equipping skill 0 leaves the button at -1. Forcing
		// skill 1 onto the button still does not electrify, because that skill is unbought.
		p = Nivel();
		Equipar(p, 0);
		Assert.Equal(-1, Partida.De<botonRodela>("botonSkill0").skill);
		Partida.De<botonRodela>("botonSkill0").skill = 1;
		Pulsar(p);
		Assert.False(Heroe().electrificando);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J24_DeathFreezesTheHeroAndShowsTheAdAndThePoster()
	{
		Partida p = Nivel();
		Partida.De<contadorLogros>("Generador").enemigosMuertos = 2;
		Partida.De<dinero>("textoDinero").dineroTemp = 7;
		// With 10 life left, the goblin placed in front of the hero kills him within the 2 s wait.
		// The right key that follows proves he no longer moves.
		Vida().BarraVida = 10;
		enemyVida goblin = GoblinDelante(p);
		string salida = p.Salida("wait 2", "keys 1 0", "wait 2");
		Assert.True(Heroe().muerto);
		Assert.Equal(0f, Posicion("guerrero").x, 2);
		Assert.Equal("musicaMuerto", Partida.De<AudioSource>("Main Camera").clip.name);
		Assert.Contains("Interstitial", salida);
		Assert.True(Host.Buscar("carteMuerte").activeInHierarchy);
		Assert.Equal("2", Texto("numEnemigos"));
		Assert.Equal("7", Texto("numOro"));
		Assert.False(Host.Buscar("PadBack").activeInHierarchy);
		// A hit on the fallen hero starts no second death: the death theme is not faded again.
		Vida().danioMio(10);
		p.Hacer("wait 0.1");
		Assert.Equal(1f, Partida.De<AudioSource>("Main Camera").volume);

		// With level[9] set to 1, the same death prints no Interstitial, but the death poster
		// still shows.
		p = Nivel(g => g.level[9] = 1);
		Vida().BarraVida = 10;
		GoblinDelante(p);
		Assert.DoesNotContain("Interstitial", p.Salida("wait 4"));
		Assert.True(Host.Buscar("carteMuerte").activeInHierarchy);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J25_PauseTabsBookExitAndRestart()
	{
		Partida p = Nivel(g => { g.dinero = 100; g.tutorial = true; });
		Guardado().exp = 5;
		p.Hacer("wait 1", "click botonPausa", "keys 1 0", "wait 1");
		// While the game is paused the attack button can't be tapped, and with timeScale 0 the
		// held key leaves the hero at x 0.
		Assert.StartsWith("Nothing to tap", p.Hacer("click botonAtaque"));
		Assert.False(Heroe().atacando);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(0f, Posicion("guerrero").x);
		Assert.False(Partida.De<Image>("PadBack").enabled);
		Assert.True(Partida.De<Canvas>("Opciones").enabled);
		Assert.Contains("<exp>5</exp>", File.ReadAllText(Path.Combine(p.carpeta, "datosGuardados.xml")));
		p.Hacer("keys 0 0", "click pestanaTienda");
		Assert.True(Partida.De<Canvas>("Tienda").enabled && !Partida.De<Canvas>("Opciones").enabled);
		p.Hacer("click pestanaPerfil", "wait 0.1");
		Assert.True(Partida.De<Canvas>("HUDPerfil").enabled);
		Assert.Equal("100", Texto("textoVidaMax"));

		p.Hacer("click pestanaSkills");
		Assert.Equal(0, Partida.De<botonSkills>("comprar").skill);
		// The skills tab opens on skill 0 at price 5 and level 0 of 3. Buying it takes the gold
		// from 100 to 95, and equipping it puts skill 0 on the first button.
		Assert.Equal("5", Texto("precioSkill"));
		Assert.EndsWith("0/3", Texto("nivelSkill"));
		Assert.True(Host.Buscar("tapadera").activeInHierarchy);
		p.Hacer("click comprar", "click equipar");
		Assert.Equal(1, Guardado().estadoSkills[0]);
		Assert.Equal(95, Partida.De<dinero>("textoDinero").dineroActual);
		Assert.Equal(0, Partida.De<botonRodela>("botonSkill0").skill);
		Assert.True(Partida.De<Image>("iconoSkill0").enabled);
		p.Hacer("click botonContinuar");
		Assert.Equal(1, Time.timeScale);
		Assert.False(Partida.De<Canvas>("MenuPausa").enabled);

		p.Hacer("click botonPausa");
		Assert.True(Partida.De<Canvas>("MenuPausa").enabled);
		p.Hacer("click botonReiniciar", "wait 0.1");
		Assert.True(Host.Buscar("reiniciarCartel").activeInHierarchy);
		// The old hero is kept so the test can show that the confirmed restart made a new hero.
		// The bought skill is still there after the restart.
		GameObject viejo = Host.Buscar("guerrero");
		p.Hacer("click botonSiReiniciar", "wait 1");
		Assert.Equal("pantalla1", SceneManager.GetActiveScene().name);
		Assert.NotSame(viejo, Host.Buscar("guerrero"));
		Assert.Equal(1, Guardado().estadoSkills[0]);

		// Leaving asks for a confirmation first. Confirming loads the menu, where levelJugado[0]
		// is still 0.
		p.Hacer("wait 1", "click botonPausa", "click botonSalir", "wait 0.1");
		Assert.True(Host.Buscar("salirCartel").activeInHierarchy);
		p.Hacer("click botonSiSalir", "wait 2");
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Assert.Equal(0, Partida.De<SaveLoads>("HUDMenu").levelJugado[0]);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J26_HudArrowsDamageNumbersManaTitleAndRelics()
	{
		Partida p = Nivel();
		p.Hacer("wait 3.5", "keys 1 0", "wait 3", "keys 0 0");
		// Walking right after wave 1 spawns turns on at least one wave arrow.
		Assert.Contains(Partida.Todos("aviso"), a => a.GetComponent<Image>().enabled);
		Vida().danioMio(10);
		p.Hacer("wait 0.5");
		// A hit shows its amount as a floating "-10". The text object is destroyed within the next
		// 2 s.
		Assert.Equal("-10", Texto("DanioTexto(Clone)"));
		p.Hacer("wait 2");
		Assert.Null(Host.Buscar("DanioTexto(Clone)"));

		// An orb 0.2 to the hero's left is picked up by a 0.3 s walk left. This fills one mana
		// point and the first orb icon only, and 10orbe stays at 0.3 alpha.
		AlLado(PrefabsNivel.orbe, -0.2f);
		p.Hacer("keys -1 0", "wait 0.3", "keys 0 0", "wait 0.1");
		Assert.Equal(1, Partida.De<miMana>("HUDMana").BarraMana);
		Assert.True(Partida.De<Image>("orbeLleno1").enabled && !Partida.De<Image>("orbeLleno2").enabled);
		Assert.Null(Host.Buscar("orbe(Clone)"));
		Assert.Equal(0.3f, Partida.De<Image>("10orbe").color.a);

		nombreLevel titulo = Partida.De<nombreLevel>("tituloNivel");
		// The title and relic coroutines are started directly. After 1 s both are showing, and the
		// title is hidden again by 5 s.
		titulo.StartCoroutine(titulo.cambiarLevel());
		HUDreliquias reliquias = Partida.De<HUDreliquias>("HUDreliquias");
		reliquias.StartCoroutine(reliquias.aparecer());
		p.Hacer("wait 1");
		Assert.True(Partida.De<Text>("tituloNivel").enabled);
		Assert.True(Partida.De<Canvas>("HUDreliquias").enabled && Partida.De<Text>("textoReliquia1").enabled);
		p.Hacer("wait 4");
		Assert.False(Partida.De<Text>("tituloNivel").enabled);

		// A boss goblin spawned near the hero puts its non-empty name on nombreBoss within 0.1 s.
		UnityEngine.Object.Instantiate(Partida.De<crearenemigos>("Generador").prefabBossGob, new Vector3(0, 1.5f, 0), Quaternion.identity);
		p.Hacer("wait 0.1");
		Assert.True(Partida.De<Text>("nombreBoss").enabled);
		Assert.False(string.IsNullOrEmpty(Texto("nombreBoss")));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J27_PotionHealsToTheTop_LifeSkillRaisesTheMaximum()
	{
		Partida p = Nivel(g => g.dinero = 100);
		// Life goes from 100 to 70. The life bottle heals 20 (90, shown as "+20"), and the potion
		// then heals to the full 100.
		Vida().danioMio(30);
		AlLado(Partida.De<crearenemigos>("Generador").prefabBoteVida, 0.2f);
		p.Hacer("keys 1 0", "wait 0.3", "keys 0 0");
		Assert.Equal(90, Vida().BarraVida);
		Assert.Equal("+20", Partida.Todos("DanioTexto(Clone)").Last().GetComponent<Text>().text);
		AlLado(PrefabsNivel.pocion, 0.2f);
		p.Hacer("keys 1 0", "wait 0.3", "keys 0 0");
		Assert.Equal(100, Vida().BarraVida);
		Assert.Equal("100/100", Texto("textoVida"));

		// Buying skill 10 raises the maximum from 100 to 120 and fills life to 120. It costs 30
		// gold (100 to 70).
		p.Hacer("click botonLibro", "click 10skill", "click comprar");
		Assert.Equal(120, Vida().maxVidas);
		Assert.Equal(120, Vida().BarraVida);
		Assert.Equal(70, Partida.De<dinero>("textoDinero").dineroActual);

		// A save at level 2 of the life skill starts the level with a maximum of 140, so each
		// level adds 20.
		Nivel(g => g.estadoSkills[10] = 2);
		Assert.Equal(140, Vida().maxVidas);
		Assert.Equal("140/140", Texto("textoVida"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ArmourLowersTheDamageTaken()
	{
		// Pieces 0 and 1 (tiers 0 and 1) resist (1 + 2) * 5 = 15%: 20 - (20 * 15 / 100 + 1) = 16.
		Nivel(g => g.armadura = new[] { 0, 1, -1, -1 });
		Vida().danioMio(20);
		Assert.Equal(84, Vida().BarraVida);
		// With no armour the full 20 comes off: 100 to 80.
		Nivel();
		Vida().danioMio(20);
		Assert.Equal(80, Vida().BarraVida);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheComboCarriesOnOnlyInsideItsWindow()
	{
		Partida p = Nivel();
		// Three presses at 0, 0.1 and 0.32 s leave numeroCombo at 2. A press 0.6 s after the last
		// one starts again at 1.
		p.Hacer("click botonAtaque", "wait 0.1", "click botonAtaque", "wait 0.22", "click botonAtaque");
		Assert.Equal(2, Heroe().numeroCombo);
		p.Hacer("wait 0.6", "click botonAtaque");
		Assert.Equal(1, Heroe().numeroCombo);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ARollWaitsItsCooldownByLevel()
	{
		Partida p = Nivel(g => g.estadoSkills[0] = 1);
		Equipar(p, 0);
		Pulsar(p);
		// At level 1, a second roll 1.4 s after the first is refused and the cooldown slider is
		// below 1. Two more seconds are enough.
		p.Hacer("wait 1.4");
		Pulsar(p);
		Assert.False(Heroe().rodando);
		Assert.True(Partida.De<Slider>("cdSlider0").value < 1);
		p.Hacer("wait 2");
		Pulsar(p);
		Assert.True(Heroe().rodando);

		// At level 3, the same 1.4 s gap is enough for a second roll, so the cooldown gets shorter
		// as the level rises.
		p = Nivel(g => g.estadoSkills[0] = 3);
		Equipar(p, 0);
		Pulsar(p);
		p.Hacer("wait 1.4");
		Pulsar(p);
		Assert.True(Heroe().rodando);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheBookRefusesABuyShortOfGoldOrPastTheTop()
	{
		// 4 gold is below the price of 5 for skill 0, so the buy changes neither the skill nor the
		// gold.
		Partida p = Nivel(g => g.dinero = 4);
		p.Hacer("click botonLibro", "click comprar");
		Assert.Equal(0, Guardado().estadoSkills[0]);
		Assert.Equal(4, Partida.De<dinero>("textoDinero").dineroActual);

		// Level 3 is the top for skill 0, so even with 1000 gold the buy does nothing.
		p = Nivel(g => { g.dinero = 1000; g.estadoSkills[0] = 3; });
		p.Hacer("click botonLibro", "click comprar");
		Assert.Equal(3, Guardado().estadoSkills[0]);
		Assert.Equal(1000, Partida.De<dinero>("textoDinero").dineroActual);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void PauseStopsFixedUpdateAndCoroutineWaits()
	{
		Partida p = Nivel(g => g.estadoSkills[0] = 3);
		Equipar(p, 0);
		Pulsar(p);
		// The pause comes 0.2 s into a roll. During 2 s of pause the hero does not move and the
		// roll is still on. After resuming, 0.5 s is enough for the roll to end.
		p.Hacer("wait 0.2", "click botonPausa");
		Vector3 parado = Posicion("guerrero");
		p.Hacer("wait 2");
		Assert.Equal(parado, Posicion("guerrero"));
		Assert.True(Heroe().rodando);
		p.Hacer("click botonContinuar", "wait 0.5");
		Assert.False(Heroe().rodando);
		Assert.Equal(0, Host.Errors);
	}
}
