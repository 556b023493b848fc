// Stand-in for the ad service: no ad is fetched or shown; Show only counts the ads asked for.
namespace UnityEngine.Advertisements {

	public static class Advertisement {

		public static int shown;

		public static void Show () {
			shown++;
		}
	}
}
