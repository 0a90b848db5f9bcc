using UnityEngine;
using System;
using System.IO;
using System.Xml.Serialization;

/// <summary>
/// The save game: every field is written to one XML file in Application.persistentDataPath.
/// Nothing loads by itself; the scene's first script calls Cargar.
/// </summary>
public class SaveLoads : MonoBehaviour {

	public int[] level; //mundos 0..3: -1 cerrado, 0 abierto, 1..3 dificultades superadas; level[9] = 1 sin anuncios
	public int[] levelJugado; //dificultad mas alta jugada por mundo, -1 ninguna
	public int[] armadura; //pieza de cada mundo (casco, peto, brazos, piernas): -1 ninguna, 0..2 nivel
	public int[] estadoSkills; //nivel de cada skill, 0 sin comprar
	public int dificultad;
	public int dinero;
	public int dineroTotal;
	public int exp;
	public int enemiMuertos;
	public int vidaMax;
	public float velocidad;
	public bool musica;
	public bool sonido;
	public bool tutorial;
	public bool menuNieveles;
	public DateTime horaReward;

	string Archivo () {
		return Path.Combine (Application.persistentDataPath, "datosGuardados.xml");
	}

	public void Guardar () {
		DatosGuardados datos = new DatosGuardados ();
		// The arrays are handed over as they are, not copied, and Poner does the same on load.
		datos.level = level;
		datos.levelJugado = levelJugado;
		datos.armadura = armadura;
		datos.estadoSkills = estadoSkills;
		datos.dificultad = dificultad;
		datos.dinero = dinero;
		datos.dineroTotal = dineroTotal;
		datos.exp = exp;
		datos.enemiMuertos = enemiMuertos;
		datos.vidaMax = vidaMax;
		datos.velocidad = velocidad;
		datos.musica = musica;
		datos.sonido = sonido;
		datos.tutorial = tutorial;
		datos.menuNieveles = menuNieveles;
		datos.horaReward = horaReward;
		// File.Create empties any earlier save before the new XML is written.
		using (FileStream archivo = File.Create (Archivo ())) {
			new XmlSerializer (typeof(DatosGuardados)).Serialize (archivo, datos);
		}
	}

	/// <summary>
	/// With no save file the fields take the values of a new game.
	/// </summary>
	public void Cargar () {
		DatosGuardados datos = new DatosGuardados ();
		// XmlSerializer keeps a field's initial value when the file lacks its element, so a save
		// from before a field existed loads it with the new-game value.
		if (File.Exists (Archivo ())) {
			using (FileStream archivo = File.OpenRead (Archivo ())) {
				datos = (DatosGuardados)new XmlSerializer (typeof(DatosGuardados)).Deserialize (archivo);
			}
		}
		Poner (datos);
	}

	public void BorrarDatos () {
		File.Delete (Archivo ());
		// The fields go back to new-game values, but no file exists again until Guardar runs.
		Poner (new DatosGuardados ());
	}

	void Poner (DatosGuardados datos) {
		level = datos.level;
		levelJugado = datos.levelJugado;
		armadura = datos.armadura;
		estadoSkills = datos.estadoSkills;
		dificultad = datos.dificultad;
		dinero = datos.dinero;
		dineroTotal = datos.dineroTotal;
		exp = datos.exp;
		enemiMuertos = datos.enemiMuertos;
		vidaMax = datos.vidaMax;
		velocidad = datos.velocidad;
		musica = datos.musica;
		sonido = datos.sonido;
		tutorial = datos.tutorial;
		menuNieveles = datos.menuNieveles;
		horaReward = datos.horaReward;
	}
}

/// <summary>
/// What the save file holds; its initial values are those of a new game.
/// </summary>
[Serializable]
public class DatosGuardados {
	/// <summary>
	/// Ten entries: worlds 0..3, with index 9 the no-ads flag.
	/// </summary>
	public int[] level = { 0, -1, -1, -1, -1, -1, -1, -1, -1, 0 };
	public int[] levelJugado = { -1, -1, -1, -1 };
	public int[] armadura = { -1, -1, -1, -1 };
	/// <summary>
	/// One level per skill slot, 0skill..14skill.
	/// </summary>
	public int[] estadoSkills = new int[15];
	public int dificultad;
	public int dinero;
	public int dineroTotal;
	public int exp;
	public int enemiMuertos;
	public int vidaMax = 100;
	public float velocidad = 40;
	public bool musica = true;
	public bool sonido = true;
	public bool tutorial;
	public bool menuNieveles;
	public DateTime horaReward = new DateTime (2000, 1, 1); //antes de 2010: ninguna recompensa cogida
}
