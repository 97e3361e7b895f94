// Stand-in for the StartApp ad SDK: no ad network is reachable here, so it only writes what it would show.
using System;

namespace StartApp {

	public static class StartAppWrapper {
		public enum BannerType { AUTOMATIC }
		public enum BannerPosition { TOP }

		public static void init(){
			Console.WriteLine("StartApp: init");
		}

		// No ad network to load from; showAd writes what it would show.
		public static void loadAd(){
		}

		public static void addBanner(BannerType type, BannerPosition position){
			Console.WriteLine("StartApp: " + type + " banner at " + position);
		}

		public static void showAd(){
			Console.WriteLine("StartApp: full-screen ad shown");
		}
	}
}
