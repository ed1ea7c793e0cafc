/*
 * Each fact runs a LeaderboardServer on a loopback port chosen per instance and points Boot at it,
 * so the game's record posts and table reads reach that server. The facts check the name
 * registration, the name checks, the loss of connection and the record invitation after a death.
 */
using System.Collections.Generic;
using System.Net.Http;
using UnityEngine;
using Xunit;

/// <summary>The record post and the leaderboard, against the server stand-in on a free loopback port.</summary>
public class LeaderboardTests : Game {
	/// <summary>
	/// The port is chosen before the server is made, so the server and every Boot(port) in this
	/// instance use the same one.
	/// </summary>
	readonly int port = FreePort();
	readonly LeaderboardServer server;

	public LeaderboardTests() { server = new LeaderboardServer(port); }

	/// <summary>
	/// Stops the server first, then runs the base check that no exception was printed.
	/// </summary>
	public override void Dispose() {
		server.Stop();
		base.Dispose();
	}

	/// <summary>
	/// Reads one of the row's four texts by index 0 to 3, as the assertions use them: 0 rank, 1
	/// name, 2 best, 3 time.
	/// </summary>
	static string Row(string name, int field) {
		PosSC row = GameObject.Find(name).GetComponent<PosSC>();
		return new[] { row.txt0, row.txt1, row.txt2, row.txt3 }[field].text;
	}

	[Fact]
	public void A_first_visit_takes_a_name_draws_the_table_and_pays_the_registration_once() {
		Saved("LANG string EN", "MAX int 40", "TIMAS string 12.5", "COINS int 10");
		Boot(port);
		Run("tap LeaderBoard", "frames 1");
		Assert.Equal(0f, At("reg").z);
		Assert.StartsWith("Enter name", Text("info"));
		Run("type bob", "tap reg");
		// The saved MAX 40 and TIMAS 12.5 fill the row, and the typed bob is shown as Bob.
		Assert.Equal(new[] { "1", "Bob", "40", "12.5" }, new[] { Row("posa_my", 0), Row("posa_my", 1), Row("posa_my", 2), Row("posa_my", 3) });
		Assert.Equal("Bob", Row("posa(Clone)", 1));
		Assert.Equal(-100f, At("reg").z);
		// 10 saved coins plus 300 for registering; after the reload COINS stays 310, so it is paid
		// once.
		Assert.Equal(310, Int("COINS"));
		Load("MyDash");
		Run("frames 1");
		Assert.Equal("Bob", Row("posa_my", 1));
		Assert.Equal(310, Int("COINS"));
	}

	[Fact]
	public void A_name_another_holds_or_an_invalid_one_is_refused_and_asked_again() {
		// Registers Bob under another id straight on the server, so the game's bob clashes with
		// it.
		using (var client = new HttpClient())
			client.PostAsync("http://127.0.0.1:" + port + "/set_rec.php", new FormUrlEncodedContent(new Dictionary<string, string> {
				{ "id", "another" }, { "user", "Bob" }, { "record", "50" } })).Wait();
		Saved("LANG string EN");
		Boot(port);
		Run("tap LeaderBoard", "frames 1", "type bob", "tap reg");
		Assert.Equal("Name already exists", Text("info"));
		// The three \b erase bob, then "a b" with its space is refused; ann is accepted next and
		// ranks 2 behind that other Bob's 50.
		Run("wait 1.2", "type \\b\\b\\ba b", "tap reg");
		Assert.Equal("Name not valid", Text("info"));
		Run("wait 1.2", "type \\b\\b\\bann", "tap reg");
		Assert.Equal("Ann", Row("posa_my", 1));
		Assert.Equal("2", Row("posa_my", 0));
	}

	[Fact]
	public void Without_the_server_it_asks_to_reconnect_and_tries_again() {
		// With the server stopped before Boot, the table cannot load and five seconds bring
		// exactly one reload of MyDash.
		server.Stop();
		Saved("LANG string EN");
		Boot(port);
		Run("tap LeaderBoard", "frames 1");
		Assert.Equal("Reconnect internet connection...", Text("info"));
		int loads = Engine.loads;
		Run("wait 5");
		Assert.Equal(loads + 1, Engine.loads);
		Assert.Equal("MyDash", Engine.scene);
	}

	[Fact]
	public void A_new_best_of_30_is_posted_at_death_and_the_invitation_holds_the_reload() {
		Saved("LANG string EN", "MAX int 29");
		Boot(port);
		Run("tap START");
		Jump(30);
		Assert.Contains("REG", Run("hit Water", "frames 1"));
		Assert.Equal(0f, At("SLOY").x);
		Assert.Equal("New record 30! Go to the global\ntop and get +300 coins now", Text("text00"));
		int loads = Engine.loads;
		// Unlike a plain death, the invitation holds the reload past 4 seconds until to_dash is
		// tapped.
		Run("wait 4");
		Assert.Equal(loads, Engine.loads);
		Run("tap to_dash");
		Assert.Equal("MyDash", Engine.scene);
	}
}
