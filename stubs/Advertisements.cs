// Stand-in for the Unity Ads service: no ad is fetched. Initialize makes it ready; Show prints the
// placement and reports the result to the callback: Finished, unless a test sets another.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement {
		static bool initialized;
		public static ShowResult result = ShowResult.Finished;

		public static void Initialize (string gameId) {
			initialized = true;
		}

		public static bool IsReady (string placementId) {
			return initialized;
		}

		public static void Show (string placementId, ShowOptions options = null) {
			Console.WriteLine ("Showing ad: " + placementId);
			options?.resultCallback?.Invoke (result);
		}

		internal static void Reset () {
			initialized = false;
			result = ShowResult.Finished;
		}
	}
}
