// Stand-in for Unity Ads: no ad network is reachable here, so no ad is ready until the host or a test says one is.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		/// <summary>
		/// Set by the host or a test when an ad is ready to show.
		/// </summary>
		public static bool ready = false;

		public static bool IsReady(){
			return ready;
		}

		public static void Show(){
			Console.WriteLine("Unity Ads: ad shown");
		}
	}
}
