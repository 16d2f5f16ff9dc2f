// Stand-in for the game's high-score web server: addscore.php and displayScore.php on 127.0.0.1,
// scores kept in memory. Arguments: port (default 8080), secret key (default: the key HSController holds).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;

int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
string secretKey = args.Length > 1 ? args[1] : "YOUR_SECRET_KEY";
List<(string name, int score)> scores = new List<(string, int)>();
HttpListener listener = new HttpListener();
listener.Prefixes.Add($"http://127.0.0.1:{port}/");
listener.Start();
Console.WriteLine($"Score server listening on http://127.0.0.1:{port}/");
while (true) {
	HttpListenerContext context = listener.GetContext();
	var query = context.Request.QueryString;
	string path = context.Request.Url.AbsolutePath, body = "";
	if (path.EndsWith("/addscore.php")) {
		string hash = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(query["name"] + query["score"] + secretKey)));
		if (query["hash"] == hash && int.TryParse(query["score"], out int score))
			scores.Add((query["name"], score));
		else
			context.Response.StatusCode = 403;
	} else if (path.EndsWith("/displayScore.php")) {
		body = string.Join("\n", scores.OrderByDescending(s => s.score).Select(s => s.name + " " + s.score));
	} else {
		context.Response.StatusCode = 404;
	}
	byte[] bytes = Encoding.UTF8.GetBytes(body);
	context.Response.OutputStream.Write(bytes);
	context.Response.Close();
}
