/*
 * Score tests start a ScoreServer process on a free loopback port, post scores over HTTP with an
 * MD5 hash of name, score and key, and read what the main menu's HighScores text shows. Each test
 * instance picks its own port, and Dispose kills any server and restores console output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

public class ScoreTests : Play, IDisposable {
	static readonly HttpClient client = new HttpClient();
	readonly int port = FreePort();
	Process server;

	/// <summary>
	/// Binding port 0 makes the OS pick a free port, and the listener is stopped so the server can
	/// take it.
	/// </summary>
	static int FreePort() {
		TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		int port = ((IPEndPoint)listener.LocalEndpoint).Port;
		listener.Stop();
		return port;
	}

	HttpStatusCode Post(string name, int score, string hash) {
		string url = $"http://127.0.0.1:{port}/addscore.php?name={name}&score={score}&hash={hash}";
		return client.GetAsync(url).Result.StatusCode;
	}

	static string MenuScores(Func<string, bool> shown) {
		Load("MainMenu");
		Run("1");
		Assert.Equal("Loading Scores", Text("HighScores"));
		// Scores arrive asynchronously, so frames keep running until the predicate accepts the
		// text or 20 seconds of wall-clock time pass.
		Stopwatch clock = Stopwatch.StartNew();
		while (!shown(Text("HighScores")) && clock.Elapsed.TotalSeconds < 20)
			Run("1 Boost=1");
		return Text("HighScores");
	}

	[Fact]
	public void MenuShowsThePostedScoresHighestFirst() {
		server = Process.Start(new ProcessStartInfo("dotnet", $"{AppContext.BaseDirectory}ScoreServer.dll {port}") { RedirectStandardOutput = true });
		// Reading one line of output waits until the server prints before anything is posted.
		server.StandardOutput.ReadLine();
		Assert.Equal(HttpStatusCode.OK, Post("alice", 120, StaticUtilities.Md5Sum("alice120YOUR_SECRET_KEY")));
		Assert.Equal(HttpStatusCode.OK, Post("bob", 300, StaticUtilities.Md5Sum("bob300YOUR_SECRET_KEY")));
		// A hash made without the key is refused, so eve never shows up in the list.
		Assert.Equal(HttpStatusCode.Forbidden, Post("eve", 999, StaticUtilities.Md5Sum("eve999")));
		Levels.scoreServer = $"http://127.0.0.1:{port}/";
		Assert.Equal("bob 300\nalice 120", MenuScores(text => text != "Loading Scores"));
	}

	[Fact]
	public void MenuPrintsTheErrorWhenTheServerIsDown() {
		// No server is started here, so the port has no listener and the menu writes its error to
		// the console, which the StringWriter captures.
		Levels.scoreServer = $"http://127.0.0.1:{port}/";
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		MenuScores(text => output.ToString().Contains("There was an error getting the high score: "));
		Assert.Contains("There was an error getting the high score: ", output.ToString());
	}

	[Fact]
	public void Md5SumGivesThirtyTwoLowercaseHexDigits() {
		Assert.Equal("900150983cd24fb0d6963f7d28e17f72", StaticUtilities.Md5Sum("abc"));
	}

	/// <summary>
	/// Console output goes to a fresh auto-flushing standard output writer, undoing the redirect
	/// made in the error test.
	/// </summary>
	public void Dispose() {
		server?.Kill();
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
	}
}
