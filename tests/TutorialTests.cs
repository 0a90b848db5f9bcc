// The tutorial (J28) and the scene loader (J29) played through the example's scenes, then the
// tutorial's order.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Plays the tutorial and loading scenes, each on a fresh Partida with its own save folder. The
/// tutorial test walks the steps in order: move, swing at the dummy, collect the coins, buy and
/// equip the roll in the book, visit the profile tab, then roll to open the door and walk out to
/// the victory poster. The order test shows that a step's input does nothing until the steps before
/// it are done.
/// </summary>
public class TutorialTests
{
	static bool Activo(string objeto) { return Host.Buscar(objeto).activeInHierarchy; }

	// Move, then three swings at the dummy that comes near; after its fall, a square walk around
	// it picks up the five coins.
	static readonly string[] MatarDummy = {
		"keys 1 0", "wait 0.2", "keys 0 0", "wait 0.1",
		"click botonAtaque", "wait 1.5",
		"click botonAtaque", "wait 0.4", "click botonAtaque", "wait 0.5", "click botonAtaque", "wait 3.5",
		"keys -1 0", "wait 0.14", "keys 0 -1", "wait 0.36", "keys 1 0", "wait 0.7", "keys 0 1", "wait 0.7",
		"keys -1 0", "wait 0.7", "keys 0 -1", "wait 0.36", "keys 0 0", "wait 3" };

	[Fact]
	public void J28_TutorialTeachesEachStep_OpensTheDoor_AndItsExitSavesIt()
	{
		Partida p = new Partida("tutorial");
		// At the start only the move hint shows, and the dummy is still hidden.
		Assert.True(Activo("Tutmoverse") && !Activo("dummy"));
		p.Hacer(MatarDummy);
		Assert.Null(GameObject.Find("dummy"));
		// The five coins the dummy drops are all picked up on the square walk.
		Assert.Equal(5, Partida.De<dinero>("textoDinero").dineroActual);
		Assert.True(Activo("Tutlibro"));

		// The book is opened, closed and opened again, and it ends up open.
		p.Hacer("click botonLibro", "wait 0.1", "click botonContinuar", "wait 0.1", "click botonLibro", "wait 0.1");
		Assert.True(Partida.De<Canvas>("Libro").enabled);
		p.Hacer("click comprar", "wait 0.1", "click equipar", "wait 0.1");
		Assert.Equal(1, Partida.De<SaveLoads>("Generador").estadoSkills[0]);
		Assert.Equal(0, Partida.De<botonRodela>("botonSkill0").skill);
		Assert.True(Activo("TutArmaduras"));
		// Visiting the profile tab and closing the book brings up the roll hint. The pause button
		// stays off until the door opens.
		p.Hacer("click pestanaPerfil", "wait 0.1", "click botonContinuar", "wait 0.1");
		Assert.True(Activo("TutRodela") && !Activo("fondoNegroMayor"));
		Assert.False(Partida.De<Button>("botonPausa").enabled);

		// A step up and a roll open the door, show its arrow, turn pause back on and clear the
		// roll hint.
		p.Hacer("keys 0 1", "wait 0.1", "keys 0 0", "touch botonSkill0 0 0", "release botonSkill0", "wait 0.1");
		Assert.True(Partida.De<puerta>("Porton").abierta);
		Assert.True(Partida.De<Image>("flechaPuerta").enabled);
		Assert.True(Partida.De<Button>("botonPausa").enabled);
		Assert.False(Activo("fondoNegroMini") || Activo("TutRodela"));

		// The walk left and then up takes the hero through the door, and the victory poster shows
		// the five coins.
		p.Hacer("wait 1", "keys -1 0", "wait 0.66", "keys 0 1", "wait 1.6", "keys 0 0", "wait 3");
		Assert.True(Activo("carteVictoria"));
		Assert.Equal("5", Partida.De<Text>("numOro1").text);

		p.Hacer("click botonSalirVictoria", "wait 3");
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Assert.True(Partida.De<SaveLoads>("HUDMenu").tutorial);
		// The exit saves tutorial as done. Play then leaves the scene on menu with the camera
		// moved up to y 1500.
		p.Hacer("click botonJugar", "wait 3");
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Assert.Equal(1500, Host.Buscar("camara").transform.position.y, 1);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J29_SpacePulsesTheLoadingText_AndLoadsItsSceneAfter3s()
	{
		Partida p = new Partida("cargador");
		// Space starts the load. The text alpha changes between 0.5 s and 0.8 s.
		p.Hacer("key Space", "wait 0.5");
		float alfa = Partida.De<Text>("textoCargando").color.a;
		p.Hacer("wait 0.3");
		Assert.NotEqual(alfa, Partida.De<Text>("textoCargando").color.a);
		// At 2.8 s after Space the scene is still loading, and by 3.1 s the menu is active.
		p.Hacer("wait 2");
		Assert.Equal("cargador", SceneManager.GetActiveScene().name);
		p.Hacer("wait 0.3");
		Assert.Equal("menu", SceneManager.GetActiveScene().name);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TutorialStepsWaitForTheEarlierOnes()
	{
		Partida p = new Partida("tutorial");
		// Before the first move, attacking, the book, pause and a roll do nothing, and the dummy
		// stays hidden.
		p.Hacer("wait 0.5", "click botonAtaque", "wait 0.5");
		Assert.True(Activo("Tutmoverse") && !Activo("Tutespada") && !Activo("dummy"));
		Assert.StartsWith("Nothing to tap", p.Hacer("click botonLibro"));
		Assert.StartsWith("Nothing to tap", p.Hacer("click botonPausa"));
		p.Hacer("touch botonSkill0 0 0", "release botonSkill0", "wait 0.5");
		Assert.False(Partida.De<movimiento>("guerrero").rodando || Partida.De<puerta>("Porton").abierta);
		Assert.False(Partida.De<Canvas>("Libro").enabled);
		// Moving is what moves the tutorial on to the sword hint.
		p.Hacer("keys 1 0", "wait 0.2", "keys 0 0", "wait 0.1");
		Assert.True(Activo("Tutespada") && !Activo("Tutmoverse"));

		// The roll bought and equipped, the book closed before the armour tab: a roll opens nothing
		// yet, and after the armour tab its own hint is shown and a roll ends it.
		p = new Partida("tutorial");
		p.Hacer(MatarDummy);
		p.Hacer("click botonLibro", "wait 0.1", "click comprar", "wait 0.1", "click equipar", "wait 0.1", "click botonContinuar", "wait 0.1");
		p.Hacer("keys 0 1", "wait 0.1", "keys 0 0", "touch botonSkill0 0 0", "release botonSkill0", "wait 0.1");
		Assert.True(Partida.De<movimiento>("guerrero").rodando);
		Assert.False(Partida.De<puerta>("Porton").abierta);
		p.Hacer("wait 4", "click botonLibro", "wait 0.1", "click pestanaPerfil", "wait 0.1", "click botonContinuar", "wait 0.1");
		Assert.True(Activo("TutRodela"));
		p.Hacer("touch botonSkill0 0 0", "release botonSkill0", "wait 0.1");
		Assert.True(Partida.De<puerta>("Porton").abierta);
		Assert.False(Activo("TutRodela"));
		Assert.Equal(0, Host.Errors);
	}
}
