/*
 * Keeps the coin count on a Text label and writes each change back to SaveLoads. Start loads the
 * current and lifetime totals, Update redraws the label each frame, subeDinero adds coins, flashes
 * the label and reports coin achievements through Social, and bajaDinero spends coins.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SocialPlatforms;
using UnityEngine.SocialPlatforms.GameCenter;

public class dinero : MonoBehaviour {
	public int dineroActual;
	public int dineroTotal;
	public int dineroTemp;
	Text textoMonedas;
	public SaveLoads guardado;
	public bancoSonidos bancoS;
	// Use this for initialization
	void Start () {
		dineroTotal = guardado.dineroTotal;
		textoMonedas = GetComponent<Text> ();
		dineroActual = guardado.dinero;
	}
	
	// Update is called once per frame
	void Update () {
		textoMonedas.text = dineroActual + string.Empty;
	}
	/// <summary>
	/// The sound bank is looked up again on every call.
	/// </summary>
	public void subeDinero(int monedas) {
		bancoS = (bancoSonidos)GameObject.Find ("BancoSonidos").GetComponent (typeof(bancoSonidos));
		bancoS.PlaySonidoMon ();
		dineroActual += monedas;
		dineroTotal += monedas;
		dineroTemp += monedas;
		guardado.dinero = dineroActual;
		guardado.dineroTotal = dineroTotal;
		StartCoroutine(cambiaColor());
		// Only the highest threshold reached is checked on each call, so a total of 1200 reports
		// just the 1000 achievement.
		if (dineroTotal >= 5000) {
			if (Social.localUser.authenticated) {
				Social.LoadAchievements (achievements => {
					if (achievements.Length > 0) {
						foreach(IAchievement achievement in achievements) {
							// Progress is reported only for an achievement that is found in the
							// loaded list and is not yet completed.
							if (achievement.id == "ACHIEVEMENT_ID_MONEY_5000" && !achievement.completed){
								Social.ReportProgress ("ACHIEVEMENT_ID_MONEY_5000", 100, success => {});
							}
						}
					}
				});
			}
		} else if (dineroTotal >= 1000) {
			if (Social.localUser.authenticated) {
				Social.LoadAchievements (achievements => {
					if (achievements.Length > 0) {
						foreach(IAchievement achievement in achievements) {
							if (achievement.id == "ACHIEVEMENT_ID_MONEY_1000" && !achievement.completed){
								Social.ReportProgress ("ACHIEVEMENT_ID_MONEY_1000", 100, success => {});
							}
						}
					}
				});
			}
		} else if (dineroTotal >= 100) {
			if (Social.localUser.authenticated) {
				Social.LoadAchievements (achievements => {
					if (achievements.Length > 0) {
						foreach(IAchievement achievement in achievements) {
							if (achievement.id == "ACHIEVEMENT_ID_MONEY_100" && !achievement.completed){
								Social.ReportProgress ("ACHIEVEMENT_ID_MONEY_100", 100, success => {});
							}
						}
					}
				});
			}
		}
	}
	
	/// <summary>
	/// Shows the label at size 33 in yellow for 0.1 s, then restores it to size 28 in white.
	/// </summary>
	public IEnumerator cambiaColor () {
		textoMonedas.fontSize = 33;
		textoMonedas.color = new Color(1f, 1f, 0f, 1f);
		yield return new WaitForSeconds(0.1f);
			textoMonedas.fontSize = 28;
			textoMonedas.color = new Color(1f, 1f, 1f, 1f);
			
	}
	/// <summary>
	/// Lowers only the current amount, so dineroTotal, and with it the achievement checks, never
	/// goes down.
	/// </summary>
	public void bajaDinero(int monedas) {
		dineroActual -= monedas;
		guardado.dinero = dineroActual;
	}
}
