// Stand-in for Unity's ad service (UnityEngine.Advertisements): not an ad network. An ad is ready
// unless the host says otherwise, and showing one reports it watched to the end, or the result a
// test sets.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback { get; set; }
	}

	public static class Advertisement
	{
		public static bool ready = true;
		public static ShowResult result = ShowResult.Finished;

		public static bool IsReady () { return ready; }

		public static void Show (string placementId, ShowOptions showOptions)
		{
			showOptions.resultCallback (result);
		}
	}
}
