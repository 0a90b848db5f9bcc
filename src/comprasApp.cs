using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.Purchasing;
using UnityEngine.SceneManagement;

/// <summary>
/// Gold packs bought from the app store (Unity IAP). There is one in the menu and one in each level;
/// a paid pack goes to the save and to the gold shown on screen.
/// </summary>
public class comprasApp : MonoBehaviour, IStoreListener {

	public static comprasApp Instance { get; set; }
	public static string producto50 = "oro50";
	public static string producto100 = "oro100";
	public static string producto200 = "oro200";
	public Text precio50, precio100, precio200;
	IStoreController tienda;

	void Awake () {
		Instance = this;
	}

	void Start () {
		ConfigurationBuilder builder = ConfigurationBuilder.Instance (StandardPurchasingModule.Instance ());
		builder.AddProduct (producto50, ProductType.Consumable);
		builder.AddProduct (producto100, ProductType.Consumable);
		builder.AddProduct (producto200, ProductType.Consumable);
		UnityPurchasing.Initialize (this, builder);
	}

	public void Buy50Gold () {
		Comprar (producto50);
	}

	public void Buy100Gold () {
		Comprar (producto100);
	}

	public void Buy200Gold () {
		Comprar (producto200);
	}

	void Comprar (string producto) {
		if (tienda == null) {
			Debug.Log ("Tienda no iniciada: " + producto);
			return;
		}
		tienda.InitiatePurchase (producto);
	}

	public IEnumerator CalculatePrices () {
		while (tienda == null) {
			yield return null;
		}
		CalculatePrices2 ();
	}

	public void CalculatePrices2 () {
		if (tienda == null) {
			return;
		}
		precio50.text = tienda.products.WithID (producto50).metadata.localizedPriceString;
		precio100.text = tienda.products.WithID (producto100).metadata.localizedPriceString;
		precio200.text = tienda.products.WithID (producto200).metadata.localizedPriceString;
	}

	public void OnInitialized (IStoreController controller, IExtensionProvider extensions) {
		tienda = controller;
	}

	public void OnInitializeFailed (InitializationFailureReason error) {
		Debug.Log ("Tienda no disponible: " + error);
	}

	public PurchaseProcessingResult ProcessPurchase (PurchaseEventArgs args) {
		string producto = args.purchasedProduct.definition.id;
		if (producto == producto50) {
			SumarOro (50);
		} else if (producto == producto100) {
			SumarOro (100);
		} else if (producto == producto200) {
			SumarOro (200);
		}
		return PurchaseProcessingResult.Complete;
	}

	public void OnPurchaseFailed (Product product, PurchaseFailureReason failureReason) {
		Debug.Log ("Compra fallida: " + product.definition.id + " " + failureReason);
	}

	/// <summary>
	/// In a level the coin counter holds the gold and copies it to the save at each coin, so the
	/// pack is added there too.
	/// </summary>
	void SumarOro (int oro) {
		if (SceneManager.GetActiveScene ().name == "menu") {
			SaveLoads guardado = (SaveLoads)GameObject.Find ("HUDMenu").GetComponent (typeof(SaveLoads));
			guardado.dinero += oro;
			guardado.Guardar ();
			GameObject.Find ("OroActual1").GetComponent<Text> ().text = guardado.dinero.ToString ();
		} else {
			SaveLoads guardado = (SaveLoads)GameObject.Find ("Generador").GetComponent (typeof(SaveLoads));
			dinero scriptDinero = (dinero)GameObject.Find ("textoDinero").GetComponent (typeof(dinero));
			scriptDinero.dineroActual += oro;
			guardado.dinero = scriptDinero.dineroActual;
			guardado.Guardar ();
		}
	}
}
