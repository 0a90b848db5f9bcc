// The game as the player's device holds it: its scenes in build order (those only the command line
// starts come last) and the save folder.
using System.IO;
using System.Reflection;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public static class Juego
{
	public static void Preparar(string carpetaGuardado)
	{
		Host.Reset();
		Directory.CreateDirectory(carpetaGuardado);
		Application.persistentDataPath = carpetaGuardado;
		// The accounts the device answers with: the store's prices (unpaid), the video's end and the
		// player's achievements, none yet earned.
		UnityPurchasing.Paga = false;
		UnityPurchasing.Precios[comprasApp.producto50] = "0.99 $";
		UnityPurchasing.Precios[comprasApp.producto100] = "1.79 $";
		UnityPurchasing.Precios[comprasApp.producto200] = "2.99 $";
		Advertisement.resultado = ShowResult.Finished;
		Social.logros.Clear();
		foreach (FieldInfo f in typeof(GPGSIds).GetFields()) Social.logros[(string)f.GetValue(null)] = 0;
		foreach (int oro in new[] { 100, 1000, 5000 }) Social.logros["ACHIEVEMENT_ID_MONEY_" + oro] = 0;
		Host.AddScene("intro", EscenaIntro.Construir);
		Host.AddScene("menu", EscenaMenu.Construir);
		Host.AddScene("tutorial", EscenaTutorial.Construir);
		for (int i = 1; i <= 4; i++) Host.AddScene("pantalla" + i, EscenaNivel.Construir);
		Host.AddScene("menu2", EscenaMenu.ConstruirMenu2);
		Host.AddScene("menuOpc", EscenaMenu.ConstruirMenuOpc);
		Host.AddScene("cargador", EscenaCargador.Construir);
	}
}
