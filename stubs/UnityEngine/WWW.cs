// Stand-in for the Unity engine: WWW, a real HTTP GET, written from the scripts' calls.
using System;
using System.Net;
using System.Net.Http;
using System.Threading.Tasks;

namespace UnityEngine;

public class WWW {
	static readonly HttpClient client = new HttpClient();
	readonly Task download;
	public string error, text;

	public WWW(string url) { download = Get(url); }
	public bool isDone { get { return download.IsCompleted; } }
	public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

	async Task Get(string url) {
		try {
			HttpResponseMessage response = await client.GetAsync(url);
			text = await response.Content.ReadAsStringAsync();
			if (!response.IsSuccessStatusCode)
				error = (int)response.StatusCode + " " + response.ReasonPhrase;
		} catch (Exception e) {
			error = e.Message;
		}
	}
}
