// The start: does Unity's part for the game. Loads the scene named on the command line (default
// "intro") and plays the player's typed input, one command a line (see Consola).
using System;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		Juego.Preparar(Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".juego"));
		Host.Start(args.Length > 0 ? args[0] : "intro");
		string linea;
		while ((linea = Console.ReadLine()) != null)
			Console.Write(Consola.Ejecutar(linea));
		Console.WriteLine("Exceptions: " + Host.Errors);
		return 0;
	}
}
