// A plain stand-in for the game's highscore server, on 127.0.0.1 (port from the first argument, default 8080).
// GET .../addscoreN.php?name=&score=&hash= keeps the score on board N when hash is md5(name + score + key);
// GET .../displayN.php answers board N, a "name<TAB>score" line each, highest first. Kept in memory.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

public static class HighscoreServer {
	// The secret the scripts hold
	public static string secretKey = "mySecretKey";

	static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		Start(port);
		Console.WriteLine($"highscore server stand-in on http://127.0.0.1:{port}/");
		Thread.Sleep(Timeout.Infinite);
	}

	public static void Start(int port) {
		var scores = new List<(string board, string name, int score)>();
		var listener = new HttpListener();
		listener.Prefixes.Add($"http://127.0.0.1:{port}/");
		listener.Start();
		new Thread(() => {
			while (true) {
				var context = listener.GetContext();
				var query = context.Request.QueryString;
				var file = Regex.Match(context.Request.Url.AbsolutePath, @"/(addscore|display)(\d+)\.php$");
				string body = "", hash = Convert.ToHexStringLower(MD5.HashData(Encoding.UTF8.GetBytes(query["name"] + query["score"] + secretKey)));
				if (!file.Success)
					context.Response.StatusCode = 404;
				else {
					string board = file.Groups[2].Value;
					if (file.Groups[1].Value == "display")
						body = string.Concat(scores.Where(s => s.board == board).OrderByDescending(s => s.score).Select(s => $"{s.name}\t{s.score}\n"));
					else if (int.TryParse(query["score"], out int score) && query["hash"] == hash)
						scores.Add((board, query["name"], score));
					else
						context.Response.StatusCode = 403;
				}
				context.Response.OutputStream.Write(Encoding.UTF8.GetBytes(body));
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}
}
