// The enemy jobs (J18..J23) played through the example's level builder, then the rules they rest on:
// the wave budget, a boss kill's progress, coin value, the chest's choice and the slimes' split.
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class EnemigosTests
{
	/// <summary>
	/// Each helper finds its object by name: the save and the wave generator both sit on
	/// "Generador", the hero's life on "corazones".
	/// </summary>
	static SaveLoads Guardado() { return Partida.De<SaveLoads>("Generador"); }
	static crearenemigos Generador() { return Partida.De<crearenemigos>("Generador"); }
	static miVida Vida() { return Partida.De<miVida>("corazones"); }
	/// <summary>
	/// Total coin value on the ground, not the coin count: each "moneda" counts 5 and each
	/// "monedaPeq" 1, so two big coins and three small ones give 13.
	/// </summary>
	static int Monedas() { return Partida.Todos("moneda").Length * 5 + Partida.Todos("monedaPeq").Length; }

	static GameObject Poner(GameObject prefab, float y = -0.6f)
	{
		// Places the prefab at x 0 and the given height: -0.6 by default, while the bosses are
		// placed at 0.8.
		return Object.Instantiate(prefab, new Vector3(0, y, 0), Quaternion.identity);
	}

	// A hit as the hero's sword gives it, through the hit enemy's own script.
	static void Golpear(GameObject enemigo, int danio)
	{
		// Reflection lets one helper hit any enemy kind. The first script whose type name starts
		// with "Persigue" gets its public recibir called with the damage. An enemy with no such
		// script makes First throw, and the test fails.
		MonoBehaviour cuerpo = enemigo.GetComponents<MonoBehaviour>().First(m => m.GetType().Name.StartsWith("Persigue"));
		cuerpo.GetType().GetMethod("recibir").Invoke(cuerpo, new object[] { danio });
	}

	// The level started at wave 9, so that the next wave is the boss's.
	static Partida Boss(int mundo, System.Action<SaveLoads> cambio = null)
	{
		Partida p = NivelTests.Nivel(cambio, "pantalla" + mundo);
		// Set after the level has started, so the generator's next wave is the tenth, which J19
		// shows to be the boss's. The 8 s wait gives the boss time to arrive.
		Generador().level = 9;
		p.Hacer("wait 8");
		return p;
	}

	[Fact]
	public void J18_EachKindChasesTheHeroAndHurtsHim_TheGnomeClings()
	{
		// These are names of the generator's prefab fields, read by reflection so that one loop
		// covers every kind. A name with no such field makes GetField give null, and the test
		// fails.
		foreach (string kind in new[] { "prefabGob", "prefabGobEspada", "prefabGobEspada2", "prefabGobArco", "prefabGato", "prefabGato2",
			"prefabMari", "prefabMari2", "prefabGus", "prefabHieloMan", "prefabEnano", "prefabSlimG" })
		{
			Partida p = NivelTests.Nivel(null, "pantalla3");
			// With the generator off, the placed enemy is the only one that can have hurt the hero
			// in the 8 s.
			Generador().enabled = false;
			Poner((GameObject)typeof(crearenemigos).GetField(kind).GetValue(Generador()));
			p.Hacer("wait 8");
			Assert.True(Vida().BarraVida < 100, kind);
		}
		Partida q = NivelTests.Nivel(null, "pantalla4");
		Generador().enabled = false;
		GameObject gnomo = Poner(Generador().prefabGnomo);
		q.Hacer("wait 3");
		// The gnome ends up a child of the hero, and the hero's script counts it.
		Assert.Equal("guerrero", gnomo.transform.parent.name);
		Assert.Equal(1, Partida.De<movimiento>("guerrero").numeroGnomos);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J19_NineWavesThenTheBossWithItsMusicManaDrainZoomAndTowers()
	{
		Partida p = NivelTests.Nivel();
		// Mana starts at 5, so the drain at the boss's arrival shows as a drop to 0.
		Generador().scriptMana.BarraMana = 5;
		System.Collections.Generic.List<string> oleadas = new System.Collections.Generic.List<string>();
		// Runs at most 200 half-second steps (100 s) for nine waves. Each step refills the hero's
		// life so he cannot die, notes any new wave label and kills every enemy through its health
		// canvas.
		for (int i = 0; i < 200 && Generador().level < 10; i++)
		{
			p.Hacer("wait 0.5");
			Vida().BarraVida = 100;
			if (!oleadas.Contains(Partida.De<Text>("numOleada").text)) oleadas.Add(Partida.De<Text>("numOleada").text);
			foreach (enemyVida e in Partida.Todos("CanvasVida").Select(go => go.GetComponent<enemyVida>()))
				e.danioEnemigo(100);
		}
		// The label is empty before the first wave, then reads each wave's number in turn, up to
		// the boss's tenth.
		Assert.Equal(new[] { "", "1", "2", "3", "4", "5", "6", "7", "8", "9", "10" }, oleadas);
		p.Hacer("wait 8");
		Assert.Single(Partida.Todos("Bossgoblin(Clone)"));
		Assert.Equal("musicaBoss", Partida.De<AudioSource>("Main Camera").clip.name);
		Assert.Equal(0, Generador().scriptMana.BarraMana);
		Assert.True(Partida.De<Camera>("Main Camera").orthographicSize >= 1.5f);
		Assert.True(Partida.De<Torres>("torre0").escondido);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J20_EachBossFightsInItsPattern()
	{
		// Names that must appear at some point during each world's boss fight, indexed by world
		// less one.
		string[][] patrones = {
			new[] { "volea(Clone)", "proyectilGob(Clone)", "goblin(Clone)" },
			new[] { "campo(Clone)", "rayo(Clone)", "rayoCanon(Clone)", "gato(Clone)" },
			new[] { "foso(Clone)", "gusano(Clone)" },
			new[] { "picotazo(Clone)", "lanzas(Clone)", "agujero(Clone)" } };
		for (int mundo = 1; mundo <= 4; mundo++)
		{
			Partida p = Boss(mundo);
			System.Collections.Generic.HashSet<string> vistos = new System.Collections.Generic.HashSet<string>();
			int heridas = 0;
			// 60 steps of 0.5 s give each boss 30 s. heridas counts the steps after which the hero
			// had lost life, and the refill keeps him alive.
			for (int i = 0; i < 60; i++)
			{
				// A third of the boss's life at half time: the goblin boss summons.
				if (i == 30) Golpear(Host.Objetos().First(go => go.name.StartsWith("CanvasBoss")).transform.parent.gameObject, 20);
				p.Hacer("wait 0.5");
				if (Vida().BarraVida < 100) heridas++;
				Vida().BarraVida = 100;
				vistos.UnionWith(Host.Objetos().Select(go => go.name));
			}
			Assert.True(heridas > 0, "boss " + mundo);
			// Assert.Subset passes when every name in the world's pattern is among the names seen,
			// whatever else also appeared.
			Assert.Subset(vistos, new System.Collections.Generic.HashSet<string>(patrones[mundo - 1]));
		}
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J21_ADeathDropsCoinsAndCountsExpKillsAndTheSword_ABossOpensTheNextWorld()
	{
		// 3990 plus one goblin kill must give exactly 4000, so the assertion below pins a goblin's
		// experience at 10.
		Partida p = NivelTests.Nivel(g => g.exp = 3990);
		Generador().enabled = false;
		GameObject goblin = Poner(Generador().prefabGob);
		p.Hacer("wait 0.1");
		Golpear(goblin, 10);
		p.Hacer("wait 2.5");
		Assert.True(Monedas() >= 1);
		Assert.Equal(4000, Guardado().exp);
		Assert.Equal(1, Partida.De<contadorLogros>("Generador").enemigosMuertos);
		Assert.Equal(1, Guardado().enemiMuertos);
		Assert.NotEqual(Color.white, Partida.De<SpriteRenderer>("arma").color);

		// World 2 with its record at 0. Killing its boss must raise level[1] to 1 and open world 3
		// with level[2] at 0, as a fresh SaveLoads reads back from the stored save.
		p = Boss(2, g => g.level[1] = 0);
		Host.Buscar("CanvasBoss2").GetComponent<enemyVida>().danioEnemigo(1000);
		p.Hacer("wait 1");
		SaveLoads leido = new GameObject("leido").AddComponent<SaveLoads>();
		leido.Cargar();
		Assert.Equal(1, leido.level[1]);
		Assert.Equal(0, leido.level[2]);
		Assert.Single(Partida.Todos("cofre(Clone)"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J22_ACoinAddsItsValueToTheCounterAndTheSave_TheMagnetDrawsItIn()
	{
		Partida p = NivelTests.Nivel();
		// A big coin at height 0. The hero is later moved to the position of the coin's
		// grandchild, not the coin's own.
		GameObject moneda = Poner(PrefabsNivel.moneda, 0);
		p.Hacer("wait 1.5");
		Host.Buscar("guerrero").transform.position = moneda.transform.GetChild(0).GetChild(0).position;
		p.Hacer("wait 0.1");
		// The value 5 must reach the in-level counter, its label, and both the spendable and the
		// lifetime totals of the save.
		Assert.Equal(5, Partida.De<dinero>("textoDinero").dineroActual);
		Assert.Equal("5", Partida.De<Text>("textoDinero").text);
		Assert.Equal(5, Guardado().dinero);
		Assert.Equal(5, Guardado().dineroTotal);

		// With skill 14 set, a small coin whose grandchild is put 0.15 to the side must be
		// collected within 1 s, though the hero never moves.
		p = NivelTests.Nivel(g => g.estadoSkills[14] = 1);
		moneda = Poner(PrefabsNivel.monedaPeq, 0);
		p.Hacer("wait 1.4");
		moneda.transform.GetChild(0).GetChild(0).position = new Vector3(0.15f, 0, 0);
		p.Hacer("wait 1");
		Assert.Equal(1, Partida.De<dinero>("textoDinero").dineroActual);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void J23_TheChestPaysAndDropsThePiece_TakingItOpensTheDoor_WalkingThroughShowsTheVictoryPoster()
	{
		Partida p = NivelTests.Nivel();
		Generador().level = 10;
		Poner(Generador().prefabBossGob, 0.8f);
		p.Hacer("wait 1");
		Host.Buscar("CanvasBoss").GetComponent<enemyVida>().danioEnemigo(1000);
		p.Hacer("wait 2");
		// No coins 2 s after the kill: the boss pays through the chest, not by dropping coins.
		Assert.Equal(0, Monedas());
		// The chest opens under the hero at 3 s; he steps aside before the piece falls, then takes it.
		p.Hacer("wait 1.1", "keys 1 0", "wait 0.3", "keys 0 0", "wait 2");
		// The chest's pay must come to between 23 and 27 in coin value.
		Assert.InRange(Monedas(), 23, 27);
		// Walking back left onto the piece takes it. The piece vanishes, the door opens, its arrow
		// shows, and the save's armadura[0] reads 0.
		p.Hacer("keys -1 0", "wait 0.3", "keys 0 0");
		Assert.Null(Host.Buscar("armadura(Clone)"));
		Assert.True(Partida.De<puerta>("Porton").abierta);
		Assert.True(Partida.De<Image>("flechaPuerta").enabled);
		SaveLoads leido = new GameObject("leido").AddComponent<SaveLoads>();
		leido.Cargar();
		Assert.Equal(0, leido.armadura[0]);
		// Walking up through the open door for 3 s must end the level with the victory poster; its
		// gold line must match the level's dineroTemp.
		p.Hacer("keys 0 1", "wait 3", "keys 0 0", "wait 3");
		Assert.True(Host.Buscar("carteVictoria").activeInHierarchy);
		Assert.Equal("0", Partida.De<Text>("numEnemigos1").text);
		Assert.Equal(Partida.De<dinero>("textoDinero").dineroTemp.ToString(), Partida.De<Text>("numOro1").text);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheWaveBudgetGrowsWithTheWaveAndTheDifficulty()
	{
		foreach (int dificultad in new[] { 0, 2 })
		{
			Partida p = NivelTests.Nivel(g => g.dificultad = dificultad);
			Generador().level = 2;
			p.Hacer("wait 8");
			// The cost weighs a plain goblin 1 and each sword goblin 2, summed over what the third
			// wave put on the field.
			int coste = Partida.Todos("goblin(Clone)").Length + 2 * (Partida.Todos("goblinEspada(Clone)").Length + Partida.Todos("goblinEspada2(Clone)").Length);
			// Wave 3's budget is 3 + 1 and the doubled difficulty; the last spawn may pass it by one.
			Assert.InRange(coste, 5 + 2 * dificultad, 6 + 2 * dificultad);
			// At difficulty 2 this wave is made only of sword goblins.
			if (dificultad == 2) Assert.Empty(Partida.Todos("goblin(Clone)"));
		}
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void ABossKillOpensTheNextWorldOnlyOnEasy_AndItsKillingBlowSummonsNothing()
	{
		Partida p = NivelTests.Nivel(g => { g.dificultad = 1; g.level[0] = 1; });
		Generador().enabled = false;
		GameObject boss = Poner(Generador().prefabBossGob, 0.8f);
		p.Hacer("wait 1");
		Host.Buscar("CanvasBoss").GetComponent<enemyVida>().danioEnemigo(1000);
		p.Hacer("wait 3");
		// The kill must raise world 1's record to 2 and leave world 2 locked at -1. In J21, whose
		// save keeps the default difficulty, a boss kill does open the next world.
		Assert.Equal(2, Guardado().level[0]);
		Assert.Equal(-1, Guardado().level[1]);
		// After the killing blow the summoning script is off and no crystal has been made.
		Assert.False(boss.GetComponent<Invoca>().enabled);
		Assert.Empty(Partida.Todos("cristal(Clone)"));
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void CoinsGrowWithTheWorldAndTheDifficulty()
	{
		// Base 1..2, plus the world less one, times the difficulty plus one.
		foreach ((int mundo, int dificultad, int menos, int mas) in new[] { (1, 0, 1, 2), (3, 1, 6, 8) })
		{
			Partida p = NivelTests.Nivel(g => g.dificultad = dificultad, "pantalla" + mundo);
			Generador().enabled = false;
			GameObject goblin = Poner(Generador().prefabGob);
			p.Hacer("wait 0.1");
			Golpear(goblin, 100);
			p.Hacer("wait 3");
			// For world 3 at difficulty 1 the range is (1 + 2) × 2 = 6 to (2 + 2) × 2 = 8. For
			// world 1 at difficulty 0 it is (1 + 0) × 1 = 1 to 2.
			Assert.InRange(Monedas(), menos, mas);
		}
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void TheChestDropsTheArmourPieceWhileItIsBelowTheDifficulty()
	{
		Partida p = Boss(1);
		Host.Buscar("CanvasBoss").GetComponent<enemyVida>().danioEnemigo(1000);
		// The hero steps off the opened chest before the piece falls on him.
		p.Hacer("wait 3.1", "keys 1 0", "wait 0.3", "keys 0 0", "wait 3");
		// On the default save the chest drops the piece, and the door stays shut while the piece
		// lies there.
		Assert.Single(Partida.Todos("armadura(Clone)"));
		Assert.False(Partida.De<puerta>("Porton").abierta);

		// Here armadura[0] is 0, the value J23 stores once the piece is taken on this default
		// difficulty. Now the chest must drop nothing, and the door must open within the 6 s.
		p = Boss(1, g => g.armadura[0] = 0);
		Host.Buscar("CanvasBoss").GetComponent<enemyVida>().danioEnemigo(1000);
		p.Hacer("wait 6");
		Assert.Empty(Partida.Todos("armadura(Clone)"));
		Assert.True(Partida.De<puerta>("Porton").abierta);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void SlimesSplitInTwoOfTheNextSizeDownToXS()
	{
		Partida p = NivelTests.Nivel(null, "pantalla3");
		Generador().enabled = false;
		Poner(Generador().prefabSlimG);
		// Each size, once killed, must leave two of the next size down: 1 G, then 2 M, 4 S, and
		// finally the 8 XS checked below.
		foreach (string tamanio in new[] { "SlimG", "SlimM", "SlimS" })
		{
			p.Hacer("wait 1");
			foreach (GameObject slime in Partida.Todos(tamanio + "(Clone)")) Golpear(slime, 100);
			p.Hacer("wait 1");
			Assert.Empty(Partida.Todos(tamanio + "(Clone)"));
		}
		Assert.Equal(8, Partida.Todos("SlimXS(Clone)").Length);
		foreach (GameObject slime in Partida.Todos("SlimXS(Clone)")) Golpear(slime, 100);
		p.Hacer("wait 3");
		Assert.Empty(Partida.Todos("SlimXS(Clone)"));
		// The eight XS deaths must leave at least 8 in coin value on the ground.
		Assert.True(Monedas() >= 8);

		// Split away from the middle of the arena, the two halves still part to the left and right.
		p = NivelTests.Nivel(null, "pantalla3");
		Generador().enabled = false;
		// At x 1.5 the big slime is off the arena's middle, where its halves might otherwise be
		// pushed the same way.
		GameObject grande = Object.Instantiate(Generador().prefabSlimG, new Vector3(1.5f, -1f, 0), Quaternion.identity);
		p.Hacer("wait 1");
		Golpear(grande, 100);
		p.Hacer("wait 0.5");
		GameObject[] mitades = Partida.Todos("SlimM(Clone)");
		// The halves must end more than 0.3 apart in x, not on the same spot.
		Assert.True(Mathf.Abs(mitades[0].transform.position.x - mitades[1].transform.position.x) > 0.3f);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void AStunEndsTheFlight_TheDwarfsBombHitsOnceAtALowFrameRate()
	{
		Partida p = NivelTests.Nivel(null, "pantalla2");
		Generador().enabled = false;
		Persigue gato = Poner(Generador().prefabGato).GetComponent<Persigue>();
		p.Hacer("wait 2");
		// A hit sends the cat fleeing for 3 to 5 s; a 1 s stun in between ends the flight.
		Golpear(gato.gameObject, 1);
		p.Hacer("wait 0.5");
		Assert.True(gato.escape);
		// The test sets stuneado itself before calling stunear(1), to stand in for a stun.
		gato.stuneado = true;
		gato.stunear(1);
		p.Hacer("wait 1.5");
		Assert.False(gato.escape);

		p = NivelTests.Nivel(null, "pantalla3");
		Generador().enabled = false;
		Poner(Generador().prefabEnano);
		int explosiones = 0;
		// Frames last 0.1 s instead of 0.02. The finally puts the step back so that later tests
		// run at the usual rate even if this one fails.
		Host.pasoFrame = 0.1f;
		try
		{
			for (int i = 0; i < 80; i++)
			{
				p.Hacer("wait 0.1");
				// Keeps the largest number of explosions seen at one moment over the 8 s, not
				// their total. Exactly 1 means the bomb went off and was not doubled.
				explosiones = Mathf.Max(explosiones, Partida.Todos("explosion(Clone)").Length);
			}
		}
		finally { Host.pasoFrame = 0.02f; }
		Assert.Equal(1, explosiones);
		Assert.Equal(0, Host.Errors);
	}

	[Fact]
	public void EachBossComesBackFromItsPhases()
	{
		// The goblin boss, hit just before the strike that follows its slam, still attacks again.
		Partida p = Boss(1);
		PersigueBossGob gob = Partida.Todos("Bossgoblin(Clone)")[0].GetComponent<PersigueBossGob>();
		// Runs up to 3000 steps of 0.02 s (60 s) until the goblin boss is in its gnome phase,
		// attacking but not charging; the refill keeps the hero alive meanwhile.
		for (int i = 0; i < 3000 && !(gob.gnomeando && gob.atacando && !gob.envistiendo); i++)
		{
			p.Hacer("wait 0.02");
			Vida().BarraVida = 100;
		}
		p.Hacer("wait 0.9");
		// 0.9 s into that strike, recibiendo is set, as a hit would set it, before recibir(1) is
		// called.
		gob.recibiendo = true;
		gob.recibir(1);
		bool ataca = false;
		for (int i = 0; i < 500 && !ataca; i++)
		{
			p.Hacer("wait 0.02");
			Vida().BarraVida = 100;
			// Charging or aiming within 500 steps (10 s) shows that the boss went back to its
			// attacks.
			ataca = gob.envistiendo || gob.apuntando;
		}
		Assert.True(ataca);

		// The octopus comes up on the layer where it can be hit.
		p = Boss(3);
		GameObject pulpo = Partida.Todos("BossPulpo(Clone)")[0];
		// Waits up to 120 steps of 0.25 s (30 s) for the octopus to surface, seen as its tag
		// turning "enemigos", killing each live worm along the way.
		for (int i = 0; i < 120 && pulpo.tag != "enemigos"; i++)
		{
			p.Hacer("wait 0.25");
			Vida().BarraVida = 100;
			foreach (enemyVida gusano in Partida.Todos("gusano(Clone)").Select(go => go.GetComponentInChildren<enemyVida>()))
				if (gusano != null && !gusano.muerto) gusano.danioEnemigo(100);
		}
		Assert.Equal(13, pulpo.layer);

		// After three attacks the butterfly flies off; a new point to fly to stops it there.
		p = Boss(4);
		PersigueMari mari = Partida.Todos("BossMari(Clone)")[0].GetComponent<PersigueMari>();
		// Setting the attack count to 3 makes the butterfly fly off; the loop waits up to 10 s for
		// it.
		mari.numeroAtaques = 3;
		for (int i = 0; i < 500 && !mari.volando; i++) p.Hacer("wait 0.02");
		Host.Buscar("guerrero").transform.position = mari.transform.position + new Vector3(0.3f, 0, 0);
		p.Hacer("wait 0.15");
		// The new point lies 0.5 nearer the world origin: from (2, 0, 0) it is (1.5, 0, 0). At the
		// origin itself, normalized is zero, so the point is where the butterfly already is.
		Vector3 punto = mari.transform.position - 0.5f * mari.transform.position.normalized;
		mari.puntoFin = punto;
		p.Hacer("wait 1.2");
		// After 1.2 s the butterfly must be within 0.1 of the new point, so it stopped there.
		Assert.True(Vector3.Distance(punto, mari.transform.position) < 0.1f);
		Assert.Equal(0, Host.Errors);
	}
}
