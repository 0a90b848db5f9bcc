using UnityEngine;
using UnityEngine.UI;
using SmartLocalization;

/// <summary>
/// The pause menu's skill book. On "comprar" it holds the selected skill, the book's labels and the
/// equip button; on each slot ("0skill".."14skill", the skill number before "skill") its prices and
/// cover. The instance that botones holds as scriptLanguage also translates the options, shop and
/// profile panels.
/// </summary>
public class botonSkills : MonoBehaviour {

	public int skill = -1; //skill elegida en el libro, -1 ninguna
	public int[] precios; //casilla: precio de cada nivel; su longitud es el nivel maximo
	public GameObject tapadera; //casilla: tapa la skill mientras no este comprada
	public Text textoNombre, textoNivel, textoPrecio; //comprar: textos de la skill elegida
	public Image botonEquipar; //comprar: boton del libro para equipar la skill elegida
	public Image iconoEquipada; //comprar: icono del primer boton de skill del HUD
	public Sprite[] iconos; //comprar: iconos de las skills activas 0..4
	public Text opciones, salir, reiniciar, musica, sonido, seguroSalir, seguroReiniciar; //panel de opciones
	public Text tienda, oro; //panel de tienda
	public Text perfil, armadura, oroTotal, enemigos, vida, nivel; //panel de perfil
	SaveLoads guardado;

	void Start () {
		guardado = (SaveLoads)GameObject.Find ("Generador").GetComponent (typeof(SaveLoads));
	}

	public void CambiarSkill (int s) {
		botonSkills comprar = (botonSkills)GameObject.Find ("comprar").GetComponent (typeof(botonSkills));
		comprar.skill = s;
		comprar.MostrarSkill ();
	}

	/// <summary>
	/// Name, level and price of the selected skill; the equip button shows for a bought active skill.
	/// </summary>
	void MostrarSkill () {
		LanguageManager idioma = LanguageManager.Instance;
		int[] preciosSkill = Casilla (skill).precios;
		int nivelSkill = guardado.estadoSkills [skill];
		textoNombre.text = idioma.GetTextValue ("SmartLocalization.skill" + skill);
		textoNivel.text = idioma.GetTextValue ("SmartLocalization.level") + " " + nivelSkill + "/" + preciosSkill.Length;
		if (nivelSkill < preciosSkill.Length) {
			textoPrecio.text = preciosSkill [nivelSkill].ToString ();
		} else {
			textoPrecio.text = idioma.GetTextValue ("SmartLocalization.max");
		}
		botonEquipar.enabled = skill <= 4 && nivelSkill >= 1;
	}

	botonSkills Casilla (int s) {
		return (botonSkills)GameObject.Find (s + "skill").GetComponent (typeof(botonSkills));
	}

	public void CargarTapaderas () {
		int num = int.Parse (name.Substring (0, name.IndexOf ("skill")));
		tapadera.SetActive (guardado.estadoSkills [num] == 0);
	}

	/// <summary>
	/// Buy button: one level more of the selected skill if it is below its top level and the gold
	/// is enough.
	/// </summary>
	public void PulsaComprar () {
		if (skill < 0) {
			return;
		}
		int[] preciosSkill = Casilla (skill).precios;
		int nivelSkill = guardado.estadoSkills [skill];
		dinero scriptDinero = (dinero)GameObject.Find ("textoDinero").GetComponent (typeof(dinero));
		if (nivelSkill >= preciosSkill.Length || scriptDinero.dineroActual < preciosSkill [nivelSkill]) {
			return;
		}
		scriptDinero.bajaDinero (preciosSkill [nivelSkill]);
		guardado.estadoSkills [skill] = nivelSkill + 1;
		if (skill == 10) {
			miVida scriptVida = (miVida)GameObject.Find ("corazones").GetComponent (typeof(miVida));
			scriptVida.subidaSkill ();
		}
		guardado.Guardar ();
		for (int i = 0; i < 15; i++) {
			if (i <= 4 || i >= 10) {
				Casilla (i).CargarTapaderas ();
			}
		}
		MostrarSkill ();
	}

	/// <summary>
	/// Equip button: puts the selected active skill on the first HUD skill button.
	/// </summary>
	public void PulsaEquipar () {
		if (skill < 0 || skill > 4 || guardado.estadoSkills [skill] < 1) {
			return;
		}
		botonRodela boton = (botonRodela)GameObject.Find ("botonSkill0").GetComponent (typeof(botonRodela));
		boton.skill = skill;
		iconoEquipada.sprite = iconos [skill];
		iconoEquipada.enabled = true;
	}

	public void textoSalir () {
		Poner (opciones, "SmartLocalization.Settings");
		Poner (salir, "SmartLocalization.exit");
		Poner (reiniciar, "SmartLocalization.restart");
		Poner (musica, "SmartLocalization.music");
		Poner (sonido, "SmartLocalization.sound");
		Poner (seguroSalir, "SmartLocalization.youSure1");
		Poner (seguroReiniciar, "SmartLocalization.youSure2");
	}

	public void textoTienda () {
		Poner (tienda, "SmartLocalization.Shop");
		Poner (oro, "SmartLocalization.yourGold");
	}

	public void textosPerfil () {
		Poner (perfil, "SmartLocalization.Profile");
		Poner (armadura, "SmartLocalization.armor");
		Poner (oroTotal, "SmartLocalization.totalGold");
		Poner (enemigos, "SmartLocalization.kills");
		Poner (vida, "SmartLocalization.life");
		Poner (nivel, "SmartLocalization.level");
	}

	/// <summary>
	/// Labels that a scene leaves unassigned are skipped.
	/// </summary>
	void Poner (Text etiqueta, string clave) {
		if (etiqueta != null) {
			etiqueta.text = LanguageManager.Instance.GetTextValue (clave);
		}
	}
}
