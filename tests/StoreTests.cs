/*
 * Tests the store, video rewards, the timed Reklama reward and the share buttons through the Game
 * harness. Each test seeds saved values, boots, drives the UI with Run commands, then checks saved
 * ints, label texts and the SLOY position. Paid raises a successful billing answer by invoking the
 * OpenIAB event manager's private static event.
 */
using System;
using System.Reflection;
using System.Threading;
using OnePF;
using UnityEngine;
using Xunit;

/// <summary>Purchases, the rewarded video, Reklama, the ads button and sharing.</summary>
public class StoreTests : Game {

	// The billing service's paid answer, which only a test can give.
	static void Paid(string sku) {
		// Reflection is needed because the field is non-public. GetValue(null) reads the static
		// delegate, and the tests call Paid only after Boot.
		FieldInfo e = typeof(OpenIABEventManager).GetField("purchaseSucceededEvent", BindingFlags.Static | BindingFlags.NonPublic);
		((Action<Purchase>)e.GetValue(null))(new Purchase { Sku = sku });
	}

	[Fact]
	public void A_purchase_is_answered_unpaid_and_grants_nothing() {
		Saved("LANG string EN", "COINS int 7");
		Boot();
		Run("tap Premium");
		Assert.Equal("Buy premium", Text("lot0"));
		Assert.Equal("Buy 1000 coins", Text("lot1"));
		// Tapping lot1 and then lot0 with no paid answer logs a not-paid result for lot1.
		Assert.Contains("purchaseProduct lot1: not paid", Run("tap lot1", "tap lot0"));
		Assert.Equal(7, Int("COINS"));
		Assert.Equal(0, Int("PREM"));
		Assert.False(Global.prem);
		Assert.Equal(-100f, At("SLOY").y);
	}

	[Fact]
	public void A_paid_answer_grants_the_pack_or_premium() {
		Saved("LANG string EN", "COINS int 7");
		Boot();
		Run("tap Premium");
		Paid("lot2");
		// The 7 saved coins plus 5000 for lot2 give 5007, and the coint label shows the new total.
		Assert.Equal(5007, Int("COINS"));
		Assert.Equal("x 5007", Text("coint"));
		Paid("lot0");
		Assert.Equal(1, Int("PREM"));
		Assert.True(Global.prem);
		Run("tap lot0");
		Assert.Equal("You have premium", Text("lot0"));
	}

	[Fact]
	public void A_finished_video_pays_ten_coins() {
		Saved("LANG string EN");
		Boot();
		Assert.Contains("Ads: showing zone video", Run("tap Get many coins"));
		Assert.Equal("Loading video", Text("info"));
		Run("ad finished");
		Assert.Equal(10, Int("COINS"));
		Assert.Equal("Video completed  +10 coins", Text("info"));
		Assert.Equal(2.75f, At("SLOY").y);
	}

	[Fact]
	public void A_video_skipped_after_five_seconds_pays_five_and_sooner_or_failed_nothing() {
		Saved("LANG string EN");
		Boot();
		// A skip right after the video starts pays nothing and shows the failure text.
		Run("tap Get many coins", "ad skipped");
		Assert.Equal("Video failed to show (check internet connection!)", Text("info"));
		// Loading Video again resets the scene so that the next ad result is judged afresh.
		Load("Video");
		Run("ad failed");
		Assert.Equal("Video failed to show (check internet connection!)", Text("info"));
		Assert.Equal(0, Int("COINS"));
		Load("Video");
		// Sleeping 5.1 s of real time passes the five-second mark, so the skip then pays five
		// coins.
		Thread.Sleep(5100);
		Run("ad skipped");
		Assert.Equal("Video was skipped  +5 coins", Text("info"));
		Assert.Equal(5, Int("COINS"));
	}

	[Fact]
	public void Reklama_pays_two_coins_after_31_seconds() {
		Saved("LANG string EN", "COINS int 3");
		Boot();
		Run("tap Reklama");
		Assert.Equal("x 3 (Waiting video end)", Text("coint"));
		// After 30.9 s the balance is still 3. Another 0.2 s reaches 31.1 s, which pays 3 + 2 = 5.
		Run("wait 30.9");
		Assert.Equal(3, Int("COINS"));
		Run("wait 0.2");
		Assert.Equal(5, Int("COINS"));
		Assert.Equal(2.75f, At("SLOY").y);
	}

	[Fact]
	public void The_ads_button_is_interactable_only_while_an_ad_is_ready_and_logs_the_result() {
		Saved("LANG string EN");
		Assert.Contains("Ads: initialised", Boot());
		Assert.Contains("not interactable", Run("noad", "frames 1", "tap ads_btn"));
		// Setting the ready flag directly makes the button interactable after the next frame.
		UnityEngine.Advertisements.Advertisement.ready = true;
		Assert.Contains("Ads: showing zone (default)", Run("frames 1", "tap ads_btn"));
		Assert.Contains("Warning: Video was skipped.", Run("ad skipped"));
	}

	[Fact]
	public void Share_buttons_share_the_invitation_the_best_score_and_the_share_addresses() {
		Saved("LANG string EN", "MAX int 34");
		Boot();
		// The backreference \1 requires the shared text to repeat the invitation before the store
		// link.
		Assert.Matches(@"UnityAndroidTool\.share\((.+ \| Go to Play!), , \1 https://play\.google\.com/", Run("tap share"));
		Assert.Contains(" | My new record 34 !, ", Run("tap share_record"));
		Assert.Contains("OpenURL: http://www.facebook.com/sharer.php?u=", Run("tap share_fb"));
		Assert.Contains("OpenURL: http://m.vk.com/share.php?url=", Run("tap share_vk"));
	}
}
