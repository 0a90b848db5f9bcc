// Stand-in for Unity Ads (UnityEngine.Advertisements: Advertisement, ShowOptions, ShowResult): a
// rewarded video that is always ready and ends at once, with ShowResult.Finished unless a test sets
// Advertisement.resultado to another result.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		// How every video ends (tests may change it).
		public static ShowResult resultado = ShowResult.Finished;

		public static bool IsReady() { return true; }

		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Advertisement " + placementId + ": " + resultado);
			showOptions.resultCallback(resultado);
		}
	}
}
