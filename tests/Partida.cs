// Test helper: a fresh game in its own save folder, started at a scene and played by typed commands.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public sealed class Partida
{
	public readonly string carpeta = Path.Combine(Path.GetTempPath(), "partida-" + Guid.NewGuid().ToString("N"));

	public Partida(string escena = null)
	{
		Juego.Preparar(carpeta);
		UnityEngine.Random.InitState(1);
		if (escena != null) Host.Start(escena);
	}

	public string Hacer(params string[] comandos)
	{
		string salida = "";
		foreach (string c in comandos) salida += Consola.Ejecutar(c);
		return salida;
	}

	// What the game prints while these commands run.
	public string Salida(params string[] comandos)
	{
		TextWriter antes = Console.Out;
		StringWriter salida = new StringWriter();
		Console.SetOut(salida);
		try { Hacer(comandos); }
		finally { Console.SetOut(antes); }
		return salida.ToString();
	}

	public static T De<T>(string objeto) { return Host.Buscar(objeto).GetComponent<T>(); }

	// Every object of the scene with that name.
	public static GameObject[] Todos(string nombre) { return Host.Objetos().Where(go => go.name == nombre).ToArray(); }
}
