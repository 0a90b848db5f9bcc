using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Mana HUD: shows BarraMana filled orbs, at most maxMana.
/// </summary>
public class miMana : MonoBehaviour {

	public int BarraMana; //mana que lleva
	public int maxMana; //capacidad
	public Image[] orbes; //orbes llenos, en orden

	void Update () {
		for (int i = 0; i < orbes.Length; i++) {
			orbes [i].enabled = i < BarraMana && i < maxMana;
		}
	}
}
