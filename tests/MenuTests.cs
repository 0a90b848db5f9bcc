// The intro and menu jobs (J1..J13) played through the example's scenes, then the rules they rest on.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
	static SaveLoads Guardado() { return Partida.De<SaveLoads>("HUDMenu"); }
	static string Texto(string objeto) { return Partida.De<Text>(objeto).text; }
	static bool Activo(string objeto) { return Host.Buscar(objeto).activeInHierarchy; }
	static string Escena() { return SceneManager.GetActiveScene().name; }
	static Vector3 Camara() { return Host.Buscar("camara").transform.position; }

	// A menu scene opened on a save the test changed first.
	static Partida Menu(Action<SaveLoads> cambio, string escena = "menu")
	{
		Partida p = new Partida(escena);
		Guardado().Cargar();
		cambio(Guardado());
		// Saving before the restart lets the scene's scripts start from the changed save; the 1 s
		// wait lets them settle.
		Guardado().Guardar();
		Host.Start(escena);
		p.Hacer("wait 1");
		return p;
	}

	[Fact]
	public void J1_IntroPlaysAndLoadsTheMenu_SkipLoadsItSooner()
	{
		Partida p = new Partida("intro");
		p.Hacer("wait 29");
		// At 29 s the intro must still be running, with the camera and the ship high up; the menu
		// must follow by 31 s.
		Assert.True(Camara().y > 14000 && Host.Buscar("nave").transform.position.y > 300);
		Assert.Equal("intro", Escena());
		p.Hacer("wait 2");
		Assert.Equal("menu", Escena());
		Assert.Equal(0, Host.Errors);

		p = new Partida("intro");
		// Skipping after 1 s must reach the menu within 2 s, long before the intro's own end.
		p.Hacer("wait 1", "click botonSaltar", "wait 2");
		Assert.Equal("menu", Escena());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J2_MenuOpensOnTheSave_AndOnTheWorldsAfterALevel()
	{
		Partida p = Menu(g => { g.dinero = 75; g.musica = false; g.tutorial = true; });
		Assert.Equal("75", Texto("OroActual1"));
		Assert.True(Partida.De<Image>("tachaMusica").enabled);
		Assert.False(Partida.De<Image>("tachaSonido").enabled);
		Assert.False(Partida.De<AudioSource>("MusicaMenu").isPlaying);
		Assert.False(Partida.De<Image>("fondoNegro").enabled);

		Host.Start("pantalla1");
		p.Hacer("wait 1", "click botonPausa", "click botonSalir", "click botonSiSalir", "wait 3");
		Assert.Equal("menu", Escena());
		// Leaving a level must land on the menu with the camera at y 1500, where the worlds are.
		Assert.Equal(1500, Camara().y);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J3_PlayGoesToTheTutorialUntilItIsDone()
	{
		Partida p = new Partida("menu");
		// A new game has not done the tutorial, so Play must go there.
		p.Hacer("wait 1", "click botonJugar", "wait 1");
		Assert.Equal("tutorial", Escena());
		Assert.Equal(0, Host.Errors);

		p = Menu(g => g.tutorial = true);
		p.Hacer("click botonJugar", "wait 1");
		// Once the tutorial is done, Play must instead move the camera to the worlds at (0, 1500,
		// -10).
		Assert.Equal(new Vector3(0, 1500, -10), Camara());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J4_AnOpenWorldAndDifficultyLoadTheLevel()
	{
		Partida p = Menu(g => g.level[0] = 1);
		// A record of 1 must light only world 1's first star and mark the world new.
		Assert.True(Partida.De<Image>("0estrella0").enabled);
		Assert.False(Partida.De<Image>("0estrella1").enabled);
		Assert.True(Activo("0nuevo"));
		p.Hacer("click 0nivel", "wait 1");
		// For an open world the difficulty panel must rise to y 1500;
		// ALockedWorldOrDifficultyIsRefused checks that it stays at 1095 for a locked one.
		Assert.Equal(1500, Host.Buscar("dificultades").transform.position.y);
		Assert.Equal("1.2", Texto("textoDificultad1"));
		p.Hacer("click dificultad1", "wait 2");
		Assert.True(Partida.De<Canvas>("CanvasLoading").enabled);
		Assert.NotEqual("", Texto("textoConsejo"));
		p.Hacer("wait 3");
		Assert.Equal("pantalla1", Escena());
		// The chosen difficulty must reach the level's save.
		Assert.Equal(1, Partida.De<SaveLoads>("Generador").dificultad);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J4_TheSideMenusLoadTheirLevels()
	{
		// World 2 at record 0 must refuse difficulty 1, with the refusal sound and no loading, yet
		// load with difficulty 0. With a record of 1 in J4, difficulty 1 was allowed.
		Partida p = Menu(g => g.level[1] = 0, "menu2");
		p.Hacer("click botonJugar", "click 1mundo", "wait 0.1");
		Assert.Equal("2.2", Texto("textoDificultad1"));
		p.Hacer("click dificultad1", "wait 5");
		Assert.True(Partida.De<AudioSource>("sonidoNoBoton").isPlaying);
		Assert.False(Partida.De<Canvas>("CanvasLoading2").enabled);
		p.Hacer("click dificultad0", "wait 5");
		Assert.Equal("pantalla2", Escena());

		p = Menu(g => g.level[0] = 2, "menuOpc");
		Assert.Equal("2", Texto("textoLevel"));
		// In menuOpc, a level button named by its number must load the level at once, with no
		// difficulty choice.
		p.Hacer("click botonJugar", "click 1", "wait 0.1");
		Assert.Equal("pantalla1", Escena());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J5_PanelsOpenAndCloseByTheirButtons()
	{
		Partida p = new Partida("menu");
		p.Hacer("wait 1", "click botonTienda", "wait 0.5");
		// The camera must slide to x -2600 for the shop, 2600 for options, 5200 for credits, and
		// back to 0.
		Assert.Equal(-2600, Camara().x);
		p.Hacer("click atrasTienda", "wait 0.5", "click botonOpciones", "wait 0.5");
		Assert.Equal(2600, Camara().x);
		p.Hacer("click botonCreditos", "wait 0.5");
		Assert.Equal(5200, Camara().x);
		p.Hacer("click atrasCreditos", "wait 0.5", "click atrasOpciones", "wait 0.5");
		Assert.Equal(0, Camara().x);

		Host.Start("menu2");
		p.Hacer("wait 1", "click botonOpciones", "click botonCreditos");
		Assert.True(Partida.De<Canvas>("CanvasCreditos2").enabled);
		// menu2 swaps canvases instead of moving the camera: the panel shown must be enabled and
		// the ones behind it must not.
		Assert.False(Partida.De<Canvas>("CanvasMenu2").enabled || Partida.De<Canvas>("CanvasOpciones2").enabled);
		p.Hacer("click atrasCreditos", "click atrasOpciones", "click botonJugar");
		Assert.True(Partida.De<Canvas>("CanvasNiveles2").enabled && !Partida.De<Canvas>("CanvasOpciones2").enabled);
		p.Hacer("click atrasNiveles");
		Assert.True(Partida.De<Canvas>("CanvasMenu2").enabled && !Partida.De<Canvas>("CanvasNiveles2").enabled);

		Host.Start("menuOpc");
		p.Hacer("click botonJugar", "click atrasNiveles");
		Assert.True(Partida.De<Canvas>("CanvasMenuOpc").enabled && !Partida.De<Canvas>("CanvasNivelesOpc").enabled);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J6_MusicAndSoundTogglesAreSaved_AndSoundOffIsSilent()
	{
		Partida p = new Partida("menu");
		p.Hacer("wait 1", "click botonMusica", "click botonSonido");
		Assert.False(Partida.De<AudioSource>("MusicaMenu").isPlaying);
		Assert.True(Partida.De<Image>("tachaMusica").enabled && Partida.De<Image>("tachaSonido").enabled);
		// The test clears this flag so the next check sees only whether the back click played the
		// button sound.
		Partida.De<AudioSource>("sonidoBoton").isPlaying = false;
		p.Hacer("click atrasOpciones");
		Assert.False(Partida.De<AudioSource>("sonidoBoton").isPlaying);
		// Restarting reads the toggles back from the save, so both must be off.
		Host.Start("menu");
		Assert.False(Guardado().musica || Guardado().sonido);

		Host.Start("pantalla1");
		p.Hacer("wait 1", "click botonPausa", "click botonMusica");
		// Music turned back on in the level must play and be saved there, while sound stays off,
		// so the coin sound must be silent.
		Assert.True(Partida.De<AudioSource>("Main Camera").isPlaying && Partida.De<SaveLoads>("Generador").musica);
		Partida.De<bancoSonidos>("BancoSonidos").PlaySonidoMon();
		Assert.False(Partida.De<AudioSource>("ReproductorMoneda").isPlaying);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J7_DeleteDataAsksThenWipesToANewGame()
	{
		Partida p = Menu(g => g.dinero = 40);
		p.Hacer("click botonBorrar");
		Assert.True(Activo("cartelBorrar"));
		p.Hacer("click botonBorrarNo");
		Assert.False(Activo("cartelBorrar"));
		Assert.Equal("40", Texto("OroActual1"));
		p.Hacer("click botonBorrar", "click botonBorrarSi", "wait 1");
		Assert.Equal("0", Texto("OroActual1"));
		Assert.Equal(0, Guardado().dinero);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J8_GoldPacksPayOnlyWhenTheStorePays()
	{
		Partida p = new Partida("menu");
		// The store stub declines every purchase unless Paga is set, so the three packs must leave
		// the gold at 0.
		p.Hacer("wait 1", "click boton50Oro", "click botonOferta", "click botonOferta2");
		Assert.Equal("0", Texto("OroActual1"));
		// The price text comes from the stub's Precios, looked up under the product's id.
		Assert.Equal("0.99 $", Texto("precio50"));
		UnityPurchasing.Paga = true;
		p.Hacer("click boton200Oro");
		Assert.Equal("200", Texto("OroActual1"));
		Host.Start("menu");
		Assert.Equal(200, Guardado().dinero);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J9_TheVideoRewardAddsGoldAndCoversTheButton()
	{
		Partida p = Menu(g => g.exp = 2000);
		// With 2000 experience the video pays 50.
		Assert.Equal("50", Texto("oroVideo"));
		Assert.False(Activo("tapaderaReward"));
		p.Hacer("click botonVideo", "click botonVerVideo", "wait 0.1");
		Assert.Equal("50", Texto("OroActual1"));
		Assert.True(Activo("tapaderaReward"));
		// Right after watching, the wait is shown as 30.
		Assert.Equal("30", Texto("textoTiempo"));
		Host.Start("menu");
		Assert.Equal(50, Guardado().dinero);
		Assert.True(Guardado().horaReward > DateTime.Now.AddMinutes(-1));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J10_SignInLightsTheProfile_AndAchievementsAreReported()
	{
		Partida p = new Partida("menu");
		p.Hacer("wait 1");
		// The Social stub completes sign-in at once, so the profile button must be fully opaque.
		Assert.Equal(1, Partida.De<Image>("botonPerfil").color.a);
		Assert.Equal("1.79 $", Texto("precio100"));
		// The stub's achievement screen writes each id to the output.
		Assert.Contains("ACHIEVEMENT_ID_GOD", p.Salida("click botonPerfil"));

		Host.Start("pantalla1");
		p.Hacer("wait 1");
		Partida.De<dinero>("textoDinero").subeDinero(100);
		Partida.De<contadorLogros>("Generador").BossMatado(1, 2);
		Partida.De<contadorLogros>("Generador").SubeEspada(4, 0);
		// The stub's ReportProgress records only ids already in Social.logros, so 100 here shows
		// that each report was accepted as complete.
		Assert.Equal(100, Social.logros["ACHIEVEMENT_ID_MONEY_100"]);
		Assert.Equal(100, Social.logros[GPGSIds.achievement_nyan_hard]);
		Assert.Equal(100, Social.logros[GPGSIds.achievement_novice]);
		Assert.Equal(0, Host.Errors);
	}

	// The text of a key in a language file, as the game ships it.
	static string Clave(string idioma, string clave)
	{
		// Uses the format the language stub reads: the first line that starts with the key and "="
		// gives the rest of that line. A missing key gives null.
		foreach (string linea in File.ReadAllLines(Path.Combine(AppContext.BaseDirectory, "lang", idioma + ".txt")))
			if (linea.StartsWith(clave + "=")) return linea.Substring(clave.Length + 1);
		return null;
	}

	[Theory]
	[InlineData("en-GB", "en")]
	[InlineData("es-ES", "es")]
	public void J11_LabelsFollowTheLanguage(string cultura, string idioma)
	{
		// The culture is restored in finally, so other tests run under their own.
		CultureInfo antes = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo(cultura);
		try
		{
			Partida p = new Partida("intro");
			p.Hacer("wait 0.1");
			Assert.Equal(Clave(idioma, "SmartLocalization.introOmitir"), Texto("textoSaltar"));
			Host.Start("menu");
			p.Hacer("wait 1", "click 0nivel", "wait 0.1", "click dificultad0", "wait 2");
			Assert.Equal(Clave(idioma, "SmartLocalization.Play"), Texto("textoJugar"));
			Assert.Equal(Clave(idioma, "SmartLocalization.Shop"), Texto("tituloTienda"));
			// The tip must be one of the seven texts, consejo0 to consejo6.
			Assert.Contains(Texto("textoConsejo"), Enumerable.Range(0, 7).Select(i => Clave(idioma, "SmartLocalization.consejo" + i)));

			Host.Start("pantalla1");
			// A cat boss is placed by hand so the profile tab has a boss to name.
			UnityEngine.Object.Instantiate(Partida.De<crearenemigos>("Generador").prefabBossGato, Vector3.zero, Quaternion.identity);
			p.Hacer("wait 0.1", "click botonPausa", "click pestanaPerfil");
			Assert.StartsWith("Nyan", Texto("nombreBoss"));
			Assert.Equal(Clave(idioma, "SmartLocalization.Profile"), Texto("tituloPerfil"));
			Assert.Equal(0, Host.Errors);
		}
		finally { CultureInfo.CurrentCulture = antes; }
	}

	[Fact]
	public void J12_LinksOpenTheirAddresses()
	{
		Partida p = new Partida("menu");
		string salida = p.Salida("click botonTwitter", "click botonFacebook", "click botonWeb", "click botonValorar");
		Assert.Contains("OpenURL https://twitter.com/", salida);
		Assert.Contains("OpenURL https://es-es.facebook.com/", salida);
		Assert.Contains("OpenURL https://studio.example/", salida);
		Assert.Contains("OpenURL market://details?id=", salida);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J13_ArmourOfEachDifficulty_AndTheProfile()
	{
		Partida p = Menu(g => { g.level[0] = 1; g.armadura[0] = 0; });
		p.Hacer("click 0nivel", "wait 0.1");
		// With armadura[0] at 0, difficulty 0's piece must show at half alpha and difficulty 1's
		// in yellow, with its glow and new mark, while tapadera2 stays over difficulty 2.
		Assert.Equal(0.5f, Partida.De<Image>("armadura0").color.a);
		Assert.Equal(new Color(1, 1, 0, 1).ToString(), Partida.De<Image>("armadura1").color.ToString());
		Assert.True(Activo("brillo1") && Activo("nuevoArmadura1") && Activo("tapadera2"));

		Host.Start("pantalla1");
		SaveLoads g = Partida.De<SaveLoads>("Generador");
		p.Hacer("wait 1");
		// Setting exp to 1200 during the level must, 0.1 s later, show level 2 with its level-up
		// effect, and the profile must show 1200 of 4000.
		g.exp = 1200;
		p.Hacer("wait 0.1");
		Assert.Equal("2", Texto("textoNivel"));
		Assert.NotNull(Host.Buscar("subidaNivel(Clone)"));
		p.Hacer("click botonPausa", "click pestanaPerfil", "wait 0.1");
		Assert.Equal("1200/4000", Texto("textoExp"));
		Assert.Equal("7%", Texto("textoArmadura"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ALockedWorldOrDifficultyIsRefused()
	{
		Partida p = new Partida("menu");
		p.Hacer("wait 1", "click 1nivel", "wait 1");
		Assert.True(Partida.De<AudioSource>("sonidoNoBoton").isPlaying);
		// The refusal leaves the panel at 1095, and difficulty 1 of world 1 must not load on a new
		// game within 5 s.
		Assert.Equal(1095, Host.Buscar("dificultades").transform.position.y);
		p.Hacer("click 0nivel", "click dificultad1", "wait 5");
		Assert.Equal("menu", Escena());
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheWipeKeepsTheNoAdsFlag()
	{
		Partida p = Menu(g => { g.level[9] = 1; g.dinero = 40; });
		p.Hacer("click botonBorrar", "click botonBorrarSi", "wait 1");
		// level[9] must survive the wipe while the gold goes to 0.
		Assert.Equal(1, Guardado().level[9]);
		Assert.Equal(0, Guardado().dinero);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheRewardWaitsThirtyMinutes()
	{
		// 29.5 minutes after the last reward, the cover must stay and show 1; at 30.5 minutes it
		// must be gone.
		Menu(g => g.horaReward = DateTime.Now.AddMinutes(-29.5));
		Assert.True(Activo("tapaderaReward"));
		Assert.Equal("1", Texto("textoTiempo"));
		Menu(g => g.horaReward = DateTime.Now.AddMinutes(-30.5));
		Assert.False(Activo("tapaderaReward"));
	}
}
