// Stand-in for the ad service's client (UMPSDK.ADManager): no ads are shown; each call writes one
// line naming itself and its arguments.
using System;

namespace UMPSDK {

	public static class ADManager {

		static void Say (string call, params object [] args) {
			Console.WriteLine ("ADManager." + call + " (" + string.Join (", ", args) + ")");
		}

		public static void ShowBanner (int position) {
			Say ("ShowBanner", position);
		}

		public static void ShowNativeBanner_Large (int width, int height, int position, string name) {
			Say ("ShowNativeBanner_Large", width, height, position, name);
		}

		public static void ShowNativeBanner_Large2 (int width, int height, int position, string name) {
			Say ("ShowNativeBanner_Large2", width, height, position, name);
		}

		public static void HideNativeBanner (string name) {
			Say ("HideNativeBanner", name);
		}

		public static void ShowInterstitial () {
			Say ("ShowInterstitial");
		}

		public static void Paused () {
			Say ("Paused");
		}

		public static void BackPress () {
			Say ("BackPress");
		}
	}
}
