// Stand-in for the ad service (UnityEngine.Advertisements): no ad is fetched or shown. Show prints the
// zone and holds the result until the host ends the video as Finished, Skipped or Failed.
using System;

namespace UnityEngine.Advertisements {

	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions {
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement {
		static Action<ShowResult> showing;
		/// <summary>The host sets it false when no ad is ready.</summary>
		public static bool ready = true;

		public static bool isSupported { get { return true; } }

		public static void Initialize(string appId, bool testMode) { Console.WriteLine("Ads: initialised"); }

		public static bool IsReady() { return ready; }

		public static void Show(string zoneId, ShowOptions options) {
			Console.WriteLine("Ads: showing zone " + (zoneId ?? "(default)"));
			showing = options.resultCallback;
		}

		/// <summary>The viewer ends the video; the script that showed it gets the result.</summary>
		public static void End(ShowResult result) {
			Action<ShowResult> callback = showing;
			showing = null;
			Console.WriteLine(callback == null ? "Ads: no video is showing" : "Ads: " + result);
			if (callback != null && !(callback.Target is Object o && !o)) Engine.Guard(() => callback(result));
		}
	}
}
