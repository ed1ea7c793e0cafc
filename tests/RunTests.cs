/*
 * Each fact starts a run from the menu with tap START and drives it with touch, release, frames,
 * wait and hit commands. The facts check scoring, platform lanes, bonuses, deaths and reloads,
 * pause and sound.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The run, pause and sound, and the rules of platforms, bonuses and deaths.</summary>
public class RunTests : Game {

	/// <summary>
	/// The player's PlayerSC, read for its dead flag and its tiwa count.
	/// </summary>
	static PlayerSC Player() { return GameObject.Find("Player").GetComponent<PlayerSC>(); }

	[Fact]
	public void Touches_jump_score_and_save_the_best_a_coin_adds_one_and_a_hazard_kills() {
		// Pers 4 gives the player the mob_4 sprite and a mass of 1.2.
		Saved("LANG string EN", "Pers int 4");
		Boot();
		Run("tap START");
		Assert.Equal(1.2f, GameObject.Find("Player").GetComponent<Rigidbody2D>().mass);
		Assert.Equal("mob_4", GameObject.Find("Player").GetComponent<SpriteRenderer>().sprite.name);
		Jump(3);
		Assert.Equal("- 3 -", Text("score"));
		Assert.Equal(3, Int("MAX"));
		Assert.NotEqual(string.Empty, PlayerPrefs.GetString("TIMAS"));
		// The camera rises 1.7 per stage above 2.6: at stage 3 that is 7.7, compared to three
		// decimal places.
		Assert.Equal(3 * 1.7f + 2.6f, At("Main Camera").y, 3);
		// Jumps one stage at a time, up to stage 29, until a coin_ object tagged COINS exists.
		for (int stage = 4; stage < 30 && !GameObject.FindGameObjectsWithTag("COINS").Any(o => o.name.StartsWith("coin_")); stage++) Jump(stage);
		Run("hit " + GameObject.FindGameObjectsWithTag("COINS").First(o => o.name.StartsWith("coin_")).name);
		Assert.Equal(1, Int("COINS"));
		Assert.Equal("x 1", Text("coint"));
		int loads = Engine.loads;
		Run("hit " + Hazard());
		Assert.True(Player().dead);
		// The death reload falls between 3.4 and 3.6 seconds: none after 3.4, one after 0.2 more.
		Run("wait 3.4");
		Assert.Equal(loads, Engine.loads);
		Run("wait 0.2");
		Assert.Equal(loads + 1, Engine.loads);
		Assert.Equal("Level1", Engine.scene);
	}

	[Fact]
	public void Platforms_never_share_a_lane_with_the_one_before() {
		Saved("LANG string EN");
		Boot();
		Run("tap START");
		Jump(12);
		// Maps x to a lane: below -0.5 is lane 0, above 0.5 is lane 2, else lane 1; x = -1 gives
		// lane 0.
		int lane(int i) { float x = At("Plat_" + i).x; return x < -0.5f ? 0 : x > 0.5f ? 2 : 1; }
		// Compares Plat_9 with Plat_10 and so on, up to Plat_18 with Plat_19.
		for (int i = 9; i < 19; i++) Assert.NotEqual(lane(i), lane(i + 1));
	}

	[Fact]
	public void Ice_adds_frames_to_tiwa_and_the_size_bonus_grows_the_ball_and_knocks_hazards_away() {
		Saved("LANG string EN");
		Boot();
		Run("tap START");
		Jump(17);
		// Bonus_24 moves by itself, so its x differs after three frames.
		float x = At("Bonus_24").x;
		Run("frames 3");
		Assert.NotEqual(x, At("Bonus_24").x);
		Run("hit Bonus_24");
		Assert.True(Player().tiwa > 490);
		Jump(28);
		// After Bonus_35 and ten frames the ball is wider than 1.5. A hazard hit then leaves the
		// player alive and disables the hazard's MobSC, and 150 frames later the scale is back to
		// 1.
		Run("hit Bonus_35", "frames 10");
		Assert.True(GameObject.Find("Player").transform.localScale.x > 1.5f);
		string hazard = Hazard();
		Run("hit " + hazard);
		Assert.False(Player().dead);
		Assert.False(GameObject.Find(hazard).GetComponent<MobSC>().enabled);
		Run("frames 150");
		Assert.Equal(1f, GameObject.Find("Player").transform.localScale.x);
	}

	[Fact]
	public void Every_fifth_run_shows_the_video_before_the_reload_unless_premium() {
		// With loser 4 this death shows the video. MAX 1000 keeps the run short of a new best, so
		// the record invitation cannot hold the reload.
		Saved("LANG string EN", "loser int 4", "MAX int 1000");
		Boot();
		Run("tap START", "hit Water");
		Assert.Contains("Ads: showing zone video_ingame", Run("wait 3.4"));
		int loads = Engine.loads;
		// The reload comes 0.2 seconds after the ad reports finished; with PREM no Ads line is
		// printed and the reload still comes.
		Run("ad finished", "wait 0.2");
		Assert.Equal(loads + 1, Engine.loads);
		Saved("LANG string EN", "loser int 9", "MAX int 1000", "PREM int 1");
		Boot();
		Run("tap START");
		loads = Engine.loads;
		Run("hit Water");
		Assert.DoesNotContain("Ads:", Run("wait 3.6"));
		Assert.Equal(loads + 1, Engine.loads);
	}

	[Fact]
	public void The_pause_corner_and_the_background_stop_time_and_the_back_button_leaves() {
		Saved("LANG string EN");
		Boot();
		// A touch at 530 950 is the pause corner: timeScale 0, PAUSED and back_btn shown,
		// apple_btn absent.
		Run("tap START", "touch 530 950");
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("PAUSED", Text("PAU"));
		Assert.NotNull(GameObject.Find("back_btn"));
		Assert.Null(GameObject.Find("apple_btn"));
		// A second touch and release there resumes at timeScale 1 and clears the text.
		Run("release", "touch 530 950", "release");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(string.Empty, Text("PAU"));
		Assert.Null(GameObject.Find("back_btn"));
		// Going to the background pauses as well, and back_btn then leads to the Menu.
		Run("background");
		Assert.Equal(0f, Time.timeScale);
		Run("tap back_btn");
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void The_sound_button_turns_sound_off_and_on_and_uses_the_muted_ad_zone() {
		Saved("LANG string EN", "loser int 4", "MAX int 1000");
		Boot();
		Run("tap START", "tap sound_btn");
		Assert.Equal(1, Int("DisSound"));
		Assert.Equal("sound_off", GameObject.Find("sound_btn").GetComponent<SpriteRenderer>().sprite.name);
		// With DisSound 1 no "(sound" line is printed during the jump and the death, and the ad
		// uses the _mute zone.
		Assert.DoesNotContain("(sound", Run("touch 270 400", "frames 12", "release", "hit Water"));
		Assert.Contains("Ads: showing zone video_ingame_mute", Run("wait 3.4"));
		Run("ad failed", "wait 0.2");
		// DisSound persists into the next Boot, so the button still shows sound_off until tapped
		// again.
		Boot();
		Run("tap START");
		Assert.Equal("sound_off", GameObject.Find("sound_btn").GetComponent<SpriteRenderer>().sprite.name);
		Run("tap sound_btn");
		Assert.Equal(0, Int("DisSound"));
		Assert.Equal("sound_on", GameObject.Find("sound_btn").GetComponent<SpriteRenderer>().sprite.name);
		Assert.Contains("(sound jump)", Run("touch 270 400", "release"));
	}
}
