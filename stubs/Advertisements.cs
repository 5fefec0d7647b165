// Stand-in for the ad service (UnityEngine.Advertisements): never ready unless a test's own call says so;
// each Show is recorded with its placement, and no ad is fetched or shown.
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		static bool ready;
		public static readonly List<string> shown = new List<string>();

		public static void SetReadyForTest(bool value) => ready = value;
		public static bool IsReady(string placementId = null) => ready;
		public static void Show(string placementId = null) => shown.Add(placementId ?? "video");
	}
}
