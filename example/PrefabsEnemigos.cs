// The level scenes' enemies, bosses and boss chest, made as the editor keeps them (blank art) on
// top of PrefabsNivel's shared pieces (dust, blood, sparks, coins, potion, mana orb). Each kind has
// its own small method; Asignar gives crearenemigos every kind it spawns.
using UnityEngine;
using UnityEngine.UI;
using static Fabrica;
using static PrefabsNivel;

public static class PrefabsEnemigos
{
	// Every enemy and boss prefab of crearenemigos (the goblins come from PrefabsNivel.Enemigos).
	public static void Asignar(crearenemigos g)
	{
		Enemigos(g);
		GameObject zarpazo = Zarpazo("ataqueGato");
		g.prefabGobArco = ConAtaque("goblinArco", Lanzador("ataqueArquero", Proyectil("flechaGrupo", "flecha")));
		g.prefabGato = ConAtaque("gato", zarpazo);
		g.prefabGato2 = ConAtaque("gato2", zarpazo);
		g.prefabMari = Mariposa("maripo", zarpazo);
		g.prefabMari2 = Mariposa("maripo2", zarpazo);
		g.prefabGus = Gusano();
		g.prefabHieloMan = ConAtaque("hieloMan", Hielo("hielo"));
		g.prefabEnano = ConAtaque("enano", Lanzador("ataqueEnano", Bomba()));
		g.prefabGnomo = Gnomo();
		GameObject slimXS = Slime("SlimXS", 0.05f, "ataqueSlimeXS", null);
		GameObject slimS = Slime("SlimS", 0.08f, "ataqueSlimeS", slimXS);
		g.prefabSlimM = Slime("SlimM", 0.12f, "ataqueSlimeM", slimS);
		g.prefabSlimG = Slime("SlimG", 0.16f, "ataqueSlime", g.prefabSlimM);
		GameObject cofre = Cofre();
		g.prefabBossGob = BossGob(g, cofre);
		g.prefabBossGato = BossGato(g, cofre);
		g.prefabPulpo = Foso(g.prefabGus, cofre);
		g.prefabBossMari = BossMari(cofre);
	}

	// The swing of cats and butterflies (ataqueGato), and the bite of the worm and the butterfly
	// boss (ataqueGusano).
	static GameObject Zarpazo(string nombre)
	{
		GameObject go = Prefab(nombre);
		go.AddComponent<ataqueGato>().prefabChispas = chispas;
		return go;
	}

	static GameObject Mordisco(string nombre)
	{
		GameObject go = Prefab(nombre);
		go.AddComponent<ataqueGusano>().prefabChispas = chispas;
		return go;
	}

	// An enemy that strikes with its attack prefab: the cats' swing, the archers' and the dwarf's
	// throw (ataqueArquero fires its projectile along the enemy's aim), the ice man's shards (hielo).
	static GameObject ConAtaque(string nombre, GameObject ataque)
	{
		GameObject go = Enemigo(nombre, 0.08f);
		go.GetComponent<Persigue>().prefabEspadazo = ataque;
		return go;
	}

	static GameObject Lanzador(string nombre, GameObject proyectil)
	{
		GameObject go = Prefab(nombre);
		go.AddComponent<ataqueArquero>().prefabProyectil = proyectil;
		return go;
	}

	// Arrows, spears and the goblin boss's volley: a body with two blank halves (turned by their
	// thrower) that hurts the hero it passes over for its 1 s of life (ataqueGobBoss3).
	static GameObject Proyectil(string nombre, string mitad)
	{
		GameObject go = Prefab(nombre);
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<ataqueGobBoss3>();
		Obj(mitad + "0", go.transform).AddComponent<SpriteRenderer>().sprite = new Sprite();
		Obj(mitad + "1", go.transform).AddComponent<SpriteRenderer>().sprite = new Sprite();
		return go;
	}

	// The dwarf's bomb: stops at walls, hurts the hero it touches and explodes (autoDestroy).
	static GameObject Bomba()
	{
		GameObject go = Blanco("BombaGrupo");
		go.AddComponent<Rigidbody2D>();
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = 0.05f;
		c.isTrigger = true;
		go.AddComponent<autoDestroy>().prefabExplo = Explosion();
		return go;
	}

	// A blast that hurts the hero within its reach (ataqueGobBoss2 by clone name).
	static GameObject Explosion(string nombre = "explosion")
	{
		GameObject go = Blanco(nombre);
		go.AddComponent<ataqueGobBoss2>();
		return go;
	}

	// Butterflies: wings "mariposa" with their own Animator, and dust of their own (Persigue adds none).
	static GameObject Mariposa(string nombre, GameObject zarpazo)
	{
		GameObject go = Enemigo(nombre, 0.08f);
		Persigue p = go.GetComponent<Persigue>();
		p.prefabEspadazo = zarpazo;
		p.prefabEspadazo3 = Efecto("teleport");
		p.polvo = Obj("polvo", go.transform);
		p.polvo.AddComponent<ParticleSystem>();
		p.mariposa = Obj("mariposa", go.transform);
		p.mariposa.AddComponent<SpriteRenderer>().sprite = new Sprite();
		go.GetComponent<maquinaEstados>().animAlas = p.mariposa.AddComponent<Animator>();
		return go;
	}

	// The worm, spawned as "tentaculo": surfaces behind shields to bite.
	static GameObject Gusano()
	{
		GameObject go = Enemigo("gusano", 0.08f);
		Persigue p = go.GetComponent<Persigue>();
		p.prefabEspadazo = Mordisco("ataqueGusano");
		p.prefabEscudo = Efecto("escudo");
		p.prefabEscudo2 = Efecto("escudo2");
		p.prefabEscudo2.GetComponent<SpriteRenderer>().enabled = false;
		return go;
	}

	static GameObject Hielo(string nombre)
	{
		GameObject go = Blanco(nombre);
		go.AddComponent<Animator>();
		go.AddComponent<hielo>();
		return go;
	}

	// A boss's bar: always shown, with the boss's name (nombreBosses, by the canvas's name), and the
	// chest its death brings.
	static enemyVida VidaBoss(string nombre, Transform padre, GameObject cofre)
	{
		enemyVida v = Vida(nombre, padre, true);
		v.prefabCofre = cofre;
		Text texto = Texto("nombreBoss", v.transform);
		texto.enabled = false;
		v.gameObject.AddComponent<nombreBosses>().nombreBox = texto;
		return v;
	}

	// The gnome clings to the hero until he rolls twice (Persigue); maquinaGnomo animates it.
	static GameObject Gnomo()
	{
		GameObject go = Cuerpo("gnomo", 0.06f);
		go.AddComponent<Animator>();
		Persigue p = go.AddComponent<Persigue>();
		p.prefabSangre = sangre;
		p.prefabStun = stun;
		p.airbag = Airbag(go.transform);
		p.polvo = Obj("polvo", go.transform);
		p.vida = Vida("CanvasVida", go.transform, false);
		go.AddComponent<maquinaGnomo>().vida = p.vida;
		return go;
	}

	// A slime hops at the hero (PersigueSlime, ataqueSlime by clone name) and splits into two of
	// the next size down (menor); the smallest has none.
	static GameObject Slime(string nombre, float radio, string ataque, GameObject menor)
	{
		GameObject go = Cuerpo(nombre, radio);
		PersigueSlime s = go.AddComponent<PersigueSlime>();
		s.prefabPolvo = polvo;
		s.prefabPolvoNieve = polvoNieve;
		s.prefabSangre = sangre;
		s.prefabSlimeS = menor;
		s.prefabEspadazo = Prefab(ataque);
		s.prefabEspadazo.AddComponent<ataqueSlime>();
		s.airbag = Airbag(go.transform);
		s.vida = Vida("CanvasVida", go.transform, false);
		s.imagenSlime = Obj("imagen", go.transform).AddComponent<SpriteRenderer>();
		s.anim = s.imagenSlime.gameObject.AddComponent<Animator>();
		s.imagenSombra = Obj("sombraSlime", go.transform).AddComponent<SpriteRenderer>();
		s.animSombra = s.imagenSombra.gameObject.AddComponent<Animator>();
		return go;
	}

	// The chest a boss's death drops: cofre on a child of its root, opened by the hero's touch.
	static GameObject Cofre()
	{
		GameObject raiz = Prefab("cofre");
		GameObject caja = Obj("caja", raiz.transform);
		caja.AddComponent<SpriteRenderer>().sprite = new Sprite();
		caja.AddComponent<Animator>();
		BoxCollider2D c = caja.AddComponent<BoxCollider2D>();
		c.size = new Vector2(0.3f, 0.2f);
		c.isTrigger = true;
		cofre k = caja.AddComponent<cofre>();
		k.prefabDineroG = PrefabsNivel.moneda;
		k.prefabDinero = monedaPeq;
		k.prefabPocion = pocion;
		k.prefabArmadura = Cogible("armadura", 0, false, true);
		return raiz;
	}

	// A boss's body: blinking sprite, Animator, body and collider (the tag its script sets).
	static GameObject Jefe(string nombre, float radio)
	{
		GameObject go = Cuerpo(nombre, radio);
		go.AddComponent<Animator>();
		return go;
	}

	static GameObject Hijo(string nombre, Transform padre, bool visible = true)
	{
		GameObject go = Obj(nombre, padre);
		go.AddComponent<SpriteRenderer>().enabled = visible;
		return go;
	}

	// The goblin boss: volleys, blasts, jumps with a slam, and summons goblins (Invoca, off until
	// maquinaGobBoss switches to it) at 2/3 and 1/3 of its life.
	static GameObject BossGob(crearenemigos g, GameObject cofre)
	{
		GameObject go = Jefe("Bossgoblin", 0.15f);
		PersigueBossGob p = go.AddComponent<PersigueBossGob>();
		maquinaGobBoss m = go.AddComponent<maquinaGobBoss>();
		Invoca inv = go.AddComponent<Invoca>();
		inv.enabled = false;
		p.prefabEspadazo = Prefab("volea");
		p.prefabEspadazo.AddComponent<ataqueGobBoss>().prefabProyectil = Proyectil("proyectilGob", "bola");
		p.prefabEspadazo2 = Explosion("onda");
		p.prefabEspadazo3 = Explosion();
		p.prefabSangre = sangre;
		p.polvo = Inactivo(Obj("polvo", go.transform));
		p.sombra = Hijo("sombra", go.transform, false);
		GameObject det = Obj("detector", go.transform);
		CircleCollider2D c = det.AddComponent<CircleCollider2D>();
		c.radius = 1f;
		c.isTrigger = true;
		p.detector = det.AddComponent<detector>();
		p.vida = m.vida = VidaBoss("CanvasBoss", go.transform, cofre);
		p.vida.scriptMaquina = m;
		m.estadoInicial = p;
		inv.body = go.GetComponent<Rigidbody2D>();
		inv.prefabGob = g.prefabGob;
		inv.prefabGob2 = g.prefabGobEspada;
		inv.prefabGob3 = g.prefabGobArco;
		inv.prefabCristal = Blanco("cristal");
		return go;
	}

	// The cat boss: behind a barrier it summons cats and strikes with lightning and its cannon
	// beam (lineDrawing), then drops the barrier and charges across.
	static GameObject BossGato(crearenemigos g, GameObject cofre)
	{
		GameObject go = Jefe("BossGato", 0.15f);
		PersigueBossGato p = go.AddComponent<PersigueBossGato>();
		maquinaGobGato m = go.AddComponent<maquinaGobGato>();
		p.prefabRayo = Explosion("rayo");
		p.prefabRayoBase = Efecto("rayoBase");
		p.prefabRayoCañon = Prefab("rayoCanon");
		p.prefabRayoCañon.AddComponent<LineRenderer>();
		p.prefabRayoCañon.AddComponent<lineDrawing>().prefabInicio = Blanco("inicioRayo");
		p.prefabCampo = Blanco("campo");
		p.prefabCampo.tag = "paredes";
		p.prefabCampo.AddComponent<BoxCollider2D>().size = new Vector2(0.3f, 1f);
		p.prefabInvocacion = invocacion;
		p.prefabGatos = g.prefabGato;
		p.prefabGatos2 = g.prefabGato2;
		p.prefabTexto = Efecto("textoGato");
		p.prefabTexto2 = Efecto("textoGato2");
		p.prefabSangre = sangre;
		p.polvo = Inactivo(Obj("polvo", go.transform));
		p.sombra = Hijo("sombra", go.transform, false);
		p.vida = m.vida = VidaBoss("CanvasBoss2", go.transform, cofre);
		m.estadoInicial = p;
		return go;
	}

	// The pit: its ice melts and the octopus "BossPulpo(Clone)" rises; down it sends worms
	// (tentaculo) and tentacle strikes under the hero, up it casts homing magic.
	static GameObject Foso(GameObject gusano, GameObject cofre)
	{
		GameObject go = Prefab("foso");
		foso f = go.AddComponent<foso>();
		f.coliderCircular = go.AddComponent<CircleCollider2D>();
		f.coliderCircular.radius = 0.6f;
		f.coliderCircular.offset = new Vector2(0, 1f);
		f.coliderCircular.enabled = false;
		go.AddComponent<BoxCollider2D>().enabled = false;
		f.Boss = Inactivo(Hijo("BossPulpo(Clone)", go.transform));
		f.Boss.AddComponent<CircleCollider2D>().radius = 0.1f;
		PersiguePulpo p = f.Boss.AddComponent<PersiguePulpo>();
		maquinaPulpo m = f.Boss.AddComponent<maquinaPulpo>();
		m.anim = f.Boss.AddComponent<Animator>();
		p.prefabTentaculo = gusano;
		p.prefabTentaculo2 = Prefab("tentaculos");
		p.prefabTentaculo2.AddComponent<ataqueTent>().PrefabAviso = Efecto("avisoTentaculo");
		p.prefabMagia = Blanco("magia");
		p.prefabMagia.tag = "proyectil";
		homing h = p.prefabMagia.AddComponent<homing>();
		h.body = p.prefabMagia.AddComponent<Rigidbody2D>();
		h.prefabChispa = chispas;
		CircleCollider2D c = p.prefabMagia.AddComponent<CircleCollider2D>();
		c.radius = 0.05f;
		c.isTrigger = true;
		p.prefabSangre = sangre;
		p.patasTraseras = Hijo("patasTraseras", f.Boss.transform);
		p.Runa = Hijo("Runa", f.Boss.transform, false);
		p.Ojotes = Hijo("Ojotes", f.Boss.transform);
		p.vida = m.vida = VidaBoss("CanvasBoss3", f.Boss.transform, cofre);
		return go;
	}

	// The butterfly boss: wings "alas" and body "BossMariposa"; pecks (ataqueGusano), spear rings,
	// seeds that sprout spikes (hielo) and flights away to rest.
	static GameObject BossMari(GameObject cofre)
	{
		GameObject go = Prefab("BossMari");
		Animator anim = go.AddComponent<Animator>();
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<CircleCollider2D>().radius = 0.1f;
		GameObject alas = Hijo("alas", go.transform);
		alas.transform.localPosition = new Vector3(0, 0.75f, 0);
		Hijo("BossMariposa", go.transform).transform.localPosition = new Vector3(0, 0.6f, 0);
		PersigueMari p = go.AddComponent<PersigueMari>();
		maquinaMari m = go.AddComponent<maquinaMari>();
		m.anim = anim;
		m.animAlas = alas.AddComponent<Animator>();
		p.prefabPicotazo = Mordisco("picotazo");
		p.prefabAgujero = Efecto("agujero");
		p.prefabAgujero.AddComponent<Animator>();
		p.prefabLanza = Prefab("lanzas");
		p.prefabLanza.AddComponent<ataqueLanzas>().prefabProyectil = Proyectil("lanzaGrupo", "lanza");
		p.prefabPinchos = Hielo("pinchos");
		CircleCollider2D c = p.prefabPinchos.AddComponent<CircleCollider2D>();
		c.radius = 0.1f;
		c.isTrigger = true;
		c.enabled = false;
		p.prefabEscudo2 = Efecto("escudoMari");
		p.prefabSangre = sangre;
		p.semillas = Obj("semillas", go.transform).AddComponent<ParticleSystem>();
		p.vida = m.vida = VidaBoss("CanvasBoss4", go.transform, cofre);
		return go;
	}
}
