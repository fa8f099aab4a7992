// Stand-in for the Unity engine: WWW, a real HTTP GET with HttpClient, finishing in the background.
// HttpClient reads the http_proxy setting once per process, before its first request. A device without internet
// (Application.internetReachability NotReachable, a host setting) cannot reach the server: the request fails.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW
	{
		/// <summary>
		/// Unity's WWW has no timeout, but here a request gives up after 10 seconds.
		/// </summary>
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		internal static readonly List<WWW> pending = new List<WWW>();
		readonly Task task;
		string body, failure;

		public WWW(string url)
		{
			task = Fetch(url);
			lock (pending) pending.Add(this);
		}
		async Task Fetch(string address)
		{
			try
			{
				if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("Cannot resolve destination host");
				using (HttpResponseMessage response = await client.GetAsync(address).ConfigureAwait(false))
				{
					body = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
					if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e) { failure = e.Message; body = ""; }
		}

		public bool isDone { get { return task.IsCompleted; } }
		public string text { get { return isDone ? body : ""; } }
		public string error { get { return isDone ? failure : null; } }
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }

		/// <summary>Downloads finish between frames: the frame loop waits for those in flight (at most the client's timeout).</summary>
		internal static void WaitPending()
		{
			WWW[] all;
			lock (pending) { all = pending.ToArray(); pending.Clear(); }
			foreach (WWW w in all) w.task.Wait();
		}
	}
}
