// The save: a new game's values, a save read back, and the wipe.
using UnityEngine;
using Xunit;

public class GuardadoTests
{
	static SaveLoads Nuevo()
	{
		new Partida();
		return new GameObject("HUDMenu").AddComponent<SaveLoads>();
	}

	[Fact]
	public void SinArchivoCargaUnaPartidaNueva()
	{
		SaveLoads guardado = Nuevo();
		guardado.Cargar();
		// A new game: world 1 open at 0, the next eight entries locked at -1, the last one 0.
		Assert.Equal(new[] { 0, -1, -1, -1, -1, -1, -1, -1, -1, 0 }, guardado.level);
		Assert.Equal(new[] { -1, -1, -1, -1 }, guardado.levelJugado);
		Assert.Equal(new int[15], guardado.estadoSkills);
		Assert.Equal(100, guardado.vidaMax);
		Assert.Equal(40f, guardado.velocidad);
		Assert.True(guardado.musica && guardado.sonido && !guardado.tutorial);
		// The reward time starts far in the past, so the 30-minute wait is long over on a new
		// game.
		Assert.True(guardado.horaReward.Year < 2010);
	}

	[Fact]
	public void LoGuardadoSeLeeDeNuevoYBorrarDatosVuelveAEmpezar()
	{
		SaveLoads guardado = Nuevo();
		guardado.Cargar();
		guardado.dinero = 75;
		guardado.level[1] = 2;
		guardado.estadoSkills[10] = 3;
		guardado.horaReward = new System.DateTime(2026, 5, 4, 3, 2, 1);
		guardado.Guardar();

		SaveLoads leido = new GameObject("otro").AddComponent<SaveLoads>();
		leido.Cargar();
		Assert.Equal(75, leido.dinero);
		Assert.Equal(2, leido.level[1]);
		Assert.Equal(3, leido.estadoSkills[10]);
		// The reward time, date included, must come back equal.
		Assert.Equal(guardado.horaReward, leido.horaReward);

		// BorrarDatos clears the values in memory at once and also clears the stored save: a later
		// Cargar finds world 2 locked again.
		leido.BorrarDatos();
		Assert.Equal(0, leido.dinero);
		leido.Cargar();
		Assert.Equal(-1, leido.level[1]);
	}
}
