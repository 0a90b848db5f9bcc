using UnityEngine;
using UnityEngine.UI;

namespace SmartLocalization.Editor
{
	/// <summary>
	/// Localized text Component.
	/// Attach this script to a UI Text component to make the texts localized.
	/// This automatically changes the text of the text object to the value of the key for that language.
	/// </summary>
	[RequireComponent(typeof(UnityEngine.UI.Text))]
	public class LocalizedText : MonoBehaviour
	{
		private Text textObject;
		public string localizedKey = "INSERT_KEY_HERE";

		#region Unity Methods

		/// <summary>
		/// Start this instance.
		/// Subscribes to language changes and localizes the text.
		/// </summary>
		private void Start()
		{
			textObject = GetComponent<UnityEngine.UI.Text>();
			LanguageManager thisLanguageManager = LanguageManager.Instance;
			// Subscribes, then applies once now, so the label is correct from the first frame and
			// not only after a later language switch.
			thisLanguageManager.OnChangeLanguage += OnChangeLanguage;
			OnChangeLanguage(thisLanguageManager);
		}

		/// <summary>
		/// Raises the destroy event.
		/// Unsubscribe to event.
		/// </summary>
		private void OnDestroy()
		{
			// Avoids reaching for Instance when no manager exists, such as during shutdown.
			if(LanguageManager.HasInstance)
			{
				LanguageManager.Instance.OnChangeLanguage -= OnChangeLanguage;
			}
		}

		#endregion

		#region Private Methods
		/// <summary>
		/// Localizes the UI Text object to the correct text.
		/// </summary>
		/// <param name="thisLanguageManager">Language manager instance.</param>
		private void OnChangeLanguage(LanguageManager thisLanguageManager)
		{
			textObject.text = LanguageManager.Instance.GetTextValue(localizedKey);
		}
		#endregion
	}
}
