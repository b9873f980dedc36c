// Stand-in for the engine's analytics service (not the service): logs each event and keeps what
// was sent, so a caller can read it back.
using System.Collections.Generic;

namespace UnityEngine.Analytics
{
	public enum AnalyticsResult
	{
		Ok
	}

	public static class Analytics
	{
		public static readonly List<KeyValuePair<string, IDictionary<string, object>>> sent = new List<KeyValuePair<string, IDictionary<string, object>>>();

		public static AnalyticsResult CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			sent.Add(new KeyValuePair<string, IDictionary<string, object>>(customEventName, eventData));
			Debug.Log("Analytics " + customEventName + " " + string.Join(", ", eventData));
			return AnalyticsResult.Ok;
		}
	}
}
