// Stand-in for the Flurry analytics SDK: records the calls, sends nothing.
using System.Collections.Generic;

namespace Analytics
{
	public static class FlurryAndroid
	{
		/// <summary>What the game logged, for the host to read.</summary>
		public static readonly List<string> calls = new List<string>();
		public static void SetLogEnabled(bool enabled) { calls.Add("SetLogEnabled " + enabled); }
		public static void Init(string apiKey) { calls.Add("Init " + apiKey); }
		public static void OnStartSession() { calls.Add("OnStartSession"); }
		public static void LogEvent(string eventName) { calls.Add("LogEvent " + eventName); }
	}
}
