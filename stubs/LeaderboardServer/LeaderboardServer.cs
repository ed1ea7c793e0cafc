// Stand-in for the game's leaderboard server: answers POST .../set_rec.php on 127.0.0.1 at the given port,
// keeping its players in memory. Answers, worked out from the form (id, user, record, time):
//   REG   an id it doesn't know, with an empty user;
//   NOT   a user name that is not 1 to 12 of A-z, 0-9, -, _, @, *;
//   USED  a name another id holds;
//   else  the table, rows "place<name<record<time!", the best ten first and the asking player's own last.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Web;

public class LeaderboardServer {
	class Player {
		public string name, time;
		public int record;
	}

	readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	readonly List<Player> joined = new List<Player>();
	readonly HttpListener listener = new HttpListener();

	public static void Main(string[] args) {
		int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
		new LeaderboardServer(port);
		Console.WriteLine("Leaderboard stand-in: POST http://127.0.0.1:" + port + "/set_rec.php (Ctrl+C stops it)");
		System.Threading.Thread.Sleep(System.Threading.Timeout.Infinite);
	}

	public LeaderboardServer(int port) {
		listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
		listener.Start();
		listener.BeginGetContext(Serve, null);
	}

	public void Stop() { listener.Close(); }

	void Serve(IAsyncResult result) {
		HttpListenerContext context;
		try {
			context = listener.EndGetContext(result);
			listener.BeginGetContext(Serve, null);
		} catch (ObjectDisposedException) {
			return;
		} catch (HttpListenerException) {
			return;
		}
		string answer = string.Empty;
		if (context.Request.HttpMethod == "POST" && context.Request.Url.AbsolutePath.EndsWith("/set_rec.php"))
			using (var body = new StreamReader(context.Request.InputStream))
				lock (players) answer = Answer(HttpUtility.ParseQueryString(body.ReadToEnd()));
		else
			context.Response.StatusCode = 404;
		byte[] bytes = Encoding.UTF8.GetBytes(answer);
		context.Response.OutputStream.Write(bytes, 0, bytes.Length);
		context.Response.Close();
	}

	string Answer(System.Collections.Specialized.NameValueCollection form) {
		string id = form["id"] ?? string.Empty, user = form["user"] ?? string.Empty;
		players.TryGetValue(id, out Player me);
		if (user == string.Empty) {
			if (me == null) return "REG";
		} else {
			if (!Regex.IsMatch(user, "^[A-Za-z0-9_@*-]{1,12}$")) return "NOT";
			if (players.Any(p => p.Key != id && p.Value.name == user)) return "USED";
			if (me == null) {
				me = new Player { name = user, time = string.Empty };
				players[id] = me;
				joined.Add(me);
			}
		}
		int.TryParse(form["record"], out int record);
		if (record > me.record) {
			me.record = record;
			me.time = form["time"] ?? string.Empty;
		}
		List<Player> table = joined.OrderByDescending(p => p.record).ToList();
		var rows = new StringBuilder();
		foreach (Player p in table.Take(10).Append(me))
			rows.Append(table.IndexOf(p) + 1).Append('<').Append(p.name).Append('<').Append(p.record).Append('<').Append(p.time).Append('!');
		return rows.ToString();
	}
}
