/*
 * Each fact writes the saved values with Saved, starts the game with Boot, drives it with Run,
 * then reads the scene, PlayerPrefs, TextMesh texts and positions. The facts cover the language
 * scene, the menu, the daily coin bonus and the rate prompt. The bonus is paid when DATE is an
 * earlier day. It pays 100 coins, or 300 with PREM, and nothing on a first start or a second start
 * on the same day.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>Boot, the language choice and the menu, and the daily bonus they rest on.</summary>
public class BootTests : Game {

	[Fact]
	public void A_saved_language_notifies_pays_the_new_day_and_opens_the_menu() {
		// DATE names a past day, so this Boot pays the bonus: 5 saved coins plus 100 gives the 105
		// checked below.
		Saved("LANG string EN", "DATE string 2000-01-01", "COINS int 5");
		string log = Boot();
		Assert.Contains("OpenIAB: mapSku lot4", log);
		Assert.Contains("Notifier.sendNotification(", log);
		Assert.Contains(", Get +100 coins every day, go to play!, ", log);
		Assert.Equal("Menu", Engine.scene);
		Assert.Equal(105, Int("COINS"));
		Assert.Equal(1, Int("OZENKO"));
		Assert.Equal("You got +100 free coins today", Text("+50"));
		Assert.Equal(-3f, At("SLOY").z);
		Assert.Equal(-3.5f, At("posa").z);
	}

	[Fact]
	public void The_daily_bonus_is_paid_once_a_day_and_not_on_the_first_start() {
		// No DATE is saved, so this start pays nothing and stores today's date in yyyy-MM-dd form.
		Saved("LANG string EN");
		Boot();
		Assert.Equal(0, Int("COINS"));
		Assert.Equal(DateTime.Now.ToString("yyyy-MM-dd"), PlayerPrefs.GetString("DATE"));
		// PREM 1 raises the bonus to 300. The third Boot falls on the same day, so COINS stays 300
		// and the +50 text is empty.
		Saved("LANG string EN", "PREM int 1", "DATE string 2000-01-01");
		Boot();
		Assert.Equal(300, Int("COINS"));
		Assert.Equal("You got +300 free coins today", Text("+50"));
		Boot();
		Assert.Equal(300, Int("COINS"));
		Assert.Equal(string.Empty, Text("+50"));
	}

	[Fact]
	public void The_rate_prompt_comes_back_a_later_day_after_Later_and_never_after_No_or_Yes() {
		// Rewinds DATE and saves it, so the next Boot counts as a new day.
		void NewDay() { PlayerPrefs.SetString("DATE", "2000-01-01"); PlayerPrefs.Save(); }
		Saved("LANG string EN", "DATE string 2000-01-01");
		Boot();
		Assert.Equal("Wanna rate app?", Text("Osenko"));
		Run("tap Later");
		Assert.Equal(0, Int("OZENKO"));
		// After Later, posa moves to y -100. A new day brings it back at z -3.5. After No, OZENKO
		// is 2 and posa stays at y -100.
		Assert.Equal(-100f, At("posa").y);
		NewDay();
		Boot();
		Assert.Equal(-3.5f, At("posa").z);
		Run("tap No");
		Assert.Equal(2, Int("OZENKO"));
		NewDay();
		Boot();
		Assert.Equal(-100f, At("posa").y);
		// OZENKO 1 with no DATE still shows the prompt; Yes prints the store link and sets OZENKO
		// to 2.
		Saved("LANG string EN", "OZENKO int 1");
		Boot();
		Assert.Contains("OpenURL: https://play.google.com/store/apps/details?id=", Run("tap Yes"));
		Assert.Equal(2, Int("OZENKO"));
		Assert.Equal(-100f, At("posa").y);
	}

	[Fact]
	public void A_language_tap_saves_it_fills_the_texts_and_the_flag_leads_back() {
		// No Saved call, so the temporary prefs file is empty, no LANG is found and the game opens
		// on the Lang scene.
		Boot();
		Assert.Equal("Lang", Engine.scene);
		Run("tap RU");
		Assert.Equal("Menu", Engine.scene);
		Assert.Equal("RU", PlayerPrefs.GetString("LANG"));
		Assert.Equal("СТАРТ", Text("START"));
		Assert.Equal("flag_RU", GameObject.Find("flag").GetComponent<SpriteRenderer>().sprite.name);
		Run("tap flag");
		Assert.Equal("Lang", Engine.scene);
	}

	[Fact]
	public void Menu_buttons_open_their_scenes_and_premium_hides_the_ads() {
		Saved("LANG string EN");
		Boot();
		// Each row pairs a menu button with the scene its tap loads; Load("Menu") returns before
		// the next tap.
		string[,] buttons = { { "START", "Level1" }, { "SHOP", "Shop" }, { "LeaderBoard", "MyDash" }, { "Reklama", "Reklama" },
			{ "Get many coins", "Video" }, { "Premium", "Donate" } };
		for (int i = 0; i < buttons.GetLength(0); i++) {
			Run("tap " + buttons[i, 0]);
			Assert.Equal(buttons[i, 1], Engine.scene);
			Load("Menu");
		}
		Assert.NotNull(GameObject.Find("AdMobPlugin"));
		// With PREM 1 the menu drops the AdMobPlugin object and relabels the Premium text.
		Saved("LANG string EN", "PREM int 1");
		Boot();
		Assert.Null(GameObject.Find("AdMobPlugin"));
		Assert.Equal("Premium Version", Text("Premium"));
	}
}
