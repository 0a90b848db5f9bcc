// The level scenes' prefabs, made as the editor keeps them (blank art) and kept out of the scene
// until instantiated. Preparar makes the ones many scripts share; each other prefab has its own small
// method, so more kinds can be added beside them (another file may extend this partial class).
using UnityEngine;
using UnityEngine.UI;
using static Fabrica;

public static partial class PrefabsNivel
{
	// Shared by the hero, the enemies and the drops; made again for each level scene.
	public static GameObject polvo, polvoNieve, sangre, chispas, stun, invocacion, pocion, orbe, monedaPeq, moneda, explo;

	public static void Preparar()
	{
		polvo = Particulas("polvo");
		polvoNieve = Particulas("polvoNieve");
		sangre = Efecto("sangre");
		chispas = Efecto("chispas");
		stun = Blanco("stun");
		invocacion = Efecto("invocacion");
		pocion = Cogible("pocion", 20);
		orbe = Cogible("orbe", 0, true);
		monedaPeq = Moneda("monedaPeq");
		moneda = Moneda("moneda");
		explo = Efecto("ExploEnergia");
	}

	// The enemy kinds crearenemigos spawns. The other kinds and the bosses are set here as they are made.
	public static void Enemigos(crearenemigos g)
	{
		g.prefabGob = Goblin("goblin");
		g.prefabGobEspada = Goblin("goblinEspada");
		g.prefabGobEspada2 = Goblin("goblinEspada2");
	}

	// A prefab with nothing but a blank sprite.
	public static GameObject Blanco(string nombre)
	{
		GameObject go = Prefab(nombre);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return go;
	}

	// A drop the hero picks up (potion, mana orb, armour piece): a small trigger and what it gives.
	public static GameObject Cogible(string nombre, int vida, bool mana = false, bool armadura = false)
	{
		GameObject go = Blanco(nombre);
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = 0.05f;
		c.isTrigger = true;
		cogible k = go.AddComponent<cogible>();
		k.vida = vida;
		k.mana = mana;
		k.armadura = armadura;
		return go;
	}

	// A blank effect that autoDestroy removes after its time (picked by its clone name).
	public static GameObject Efecto(string nombre)
	{
		GameObject go = Blanco(nombre);
		go.AddComponent<autoDestroy>();
		return go;
	}

	public static GameObject Particulas(string nombre)
	{
		GameObject go = Prefab(nombre);
		go.AddComponent<ParticleSystem>();
		return go;
	}

	// A coin: moneda sits two levels under the dropped root, which it destroys when picked up.
	public static GameObject Moneda(string nombre)
	{
		GameObject raiz = Prefab(nombre + "Caida");
		GameObject sombra = Obj("sombra", raiz.transform);
		GameObject go = Obj(nombre, sombra.transform);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		go.AddComponent<Animator>();
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = 0.05f;
		c.isTrigger = true;
		c.enabled = false;
		moneda m = go.AddComponent<moneda>();
		m.body = go.AddComponent<Rigidbody2D>();
		return raiz;
	}

	// The hero's sword strike.
	public static GameObject Espadazo()
	{
		GameObject go = Blanco("espadazo");
		go.AddComponent<Animator>();
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = 0.1f;
		c.isTrigger = true;
		go.AddComponent<ataqueGladiator>().prefabChispas = chispas;
		return go;
	}

	public static GameObject Electro()
	{
		GameObject go = Blanco("electro");
		go.AddComponent<ataqueElectro>();
		return go;
	}

	// The burning trail: autoDestroy's "fuego" damages the enemies its trigger touches.
	public static GameObject Fuego()
	{
		GameObject go = Efecto("fuego");
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = 0.15f;
		c.isTrigger = true;
		return go;
	}

	public static GameObject Embestida()
	{
		GameObject go = Prefab("embestida");
		go.AddComponent<ataqueEmbiste>();
		Obj("embestida0", go.transform).AddComponent<SpriteRenderer>();
		Obj("embestida1", go.transform).AddComponent<SpriteRenderer>();
		return go;
	}

	// The stun pulse: a ring that grows and stuns the enemies near it.
	public static GameObject Aturdir()
	{
		GameObject go = Prefab("aturdir");
		go.AddComponent<LineRenderer>();
		CicleDrawing c = go.AddComponent<CicleDrawing>();
		c.segments = 30;
		c.xradius = 0.01f;
		c.yradius = 0.01f;
		return go;
	}

	// The floating "-n"/"+n" beside the life bar.
	public static RectTransform DanioTexto()
	{
		GameObject go = Host.Prefab(ObjUI("DanioTexto"));
		go.AddComponent<Text>();
		go.AddComponent<Shadow>();
		go.AddComponent<textoDanioMio>();
		return (RectTransform)go.transform;
	}

	// A body on the enemies' tag and layer, with its collider.
	public static GameObject Cuerpo(string nombre, float radio)
	{
		GameObject go = Prefab(nombre);
		go.tag = "enemigos";
		go.layer = 13;
		go.AddComponent<SpriteRenderer>().sprite = new Sprite();
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<CircleCollider2D>().radius = radio;
		return go;
	}

	// The trigger ahead of an enemy that senses walls, towers and other enemies.
	public static GameObject Airbag(Transform padre)
	{
		GameObject go = Obj("airbag", padre);
		CircleCollider2D c = go.AddComponent<CircleCollider2D>();
		c.radius = 0.05f;
		c.isTrigger = true;
		go.AddComponent<airbager>();
		return go;
	}

	// An enemy's health bar and the drops of its death.
	public static enemyVida Vida(string nombre, Transform padre, bool visible)
	{
		Canvas c = Lienzo(nombre, padre, visible);
		enemyVida v = c.gameObject.AddComponent<enemyVida>();
		v.vidaSlider = ObjUI("barraVida", c.transform).AddComponent<Slider>();
		v.prefabPocion = pocion;
		v.prefabMana = orbe;
		v.prefabMoneda = monedaPeq;
		v.prefabMoneda2 = moneda;
		return v;
	}

	// What every chasing enemy has: body, collider, health bar "CanvasVida", obstacle airbag,
	// detector, off-screen arrow and the state machine starting in chase (patrol disabled).
	public static GameObject Enemigo(string nombre, float radio)
	{
		GameObject go = Cuerpo(nombre, radio);
		Animator anim = go.AddComponent<Animator>();
		GameObject airbag = Airbag(go.transform);

		GameObject det = Obj("detector", go.transform);
		CircleCollider2D cd = det.AddComponent<CircleCollider2D>();
		cd.radius = 5f;
		cd.isTrigger = true;
		detector detector = det.AddComponent<detector>();

		enemyVida vida = Vida("CanvasVida", go.transform, false);
		vida.prefabExplo = explo;

		Image flecha = Imagen("aviso", go.transform);
		flecha.enabled = false;
		avisos av = go.AddComponent<avisos>();
		av.imagen = flecha.rectTransform;
		av.nuevoSprite = new Sprite(); av.nuevoSprite2 = new Sprite(); av.nuevoSprite3 = new Sprite();
		av.nuevoSprite4 = new Sprite(); av.nuevoSprite5 = new Sprite();

		Persigue p = go.AddComponent<Persigue>();
		p.prefabPolvo = polvo;
		p.prefabPolvoNieve = polvoNieve;
		p.prefabSangre = sangre;
		p.prefabStun = stun;
		p.vida = vida;
		p.airbag = airbag;
		p.avisosHUD = flecha.gameObject;
		p.avisosScript = av;
		go.AddComponent<Patrulla>().enabled = false;
		maquinaEstados m = go.AddComponent<maquinaEstados>();
		m.anim = anim;
		m.vida = vida;
		m.detector = detector;
		m.estadoInicial = p;
		return go;
	}

	// Goblins: melee, with the sword kinds raising a shield before the swing.
	public static GameObject Goblin(string nombre)
	{
		GameObject go = Enemigo(nombre, 0.08f);
		Persigue p = go.GetComponent<Persigue>();
		GameObject golpe = Prefab("ataqueGob");
		golpe.AddComponent<ataqueGob>().prefabChispas = chispas;
		p.prefabEspadazo = golpe;
		p.prefabEscudo = Efecto("escudoGob");
		return go;
	}
}
