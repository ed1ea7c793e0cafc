/*
 * Each fact opens the shop from the menu, taps character tiles and the buy button, and reads the
 * Unlock and Pers prefs, the tile texts and positions. A character unlocks when the best reaches
 * its mark or when its coin price is paid.
 */
using UnityEngine;
using Xunit;

/// <summary>The character shop: unlocks by best and by coins, and the selection.</summary>
public class ShopTests : Game {

	/// <summary>
	/// The buy button counts as shown while its SpriteRenderer is enabled.
	/// </summary>
	static bool BuyShown() { return GameObject.Find("Button_buy").GetComponent<SpriteRenderer>().enabled; }

	[Fact]
	public void The_shop_unlocks_by_best_shows_a_locked_tile_and_selects_an_unlocked_one() {
		// A best of 100 unlocks tiles 0 and 1; tile 2 asks for a best of 200 or 1500 coins.
		Saved("LANG string EN", "COINS int 600", "MAX int 100");
		Boot();
		Run("tap SHOP");
		Assert.Equal("x 600", Text("coint"));
		Assert.Equal("Best 100", Text("record"));
		Assert.Equal(1, Int("Unlock0"));
		Assert.Equal(1, Int("Unlock1"));
		Assert.Equal(0, Int("Unlock2"));
		Run("tap pers2");
		Assert.Equal(new[] { "Unlock on", "Best 200", "(1500 coins)", "Unlock" }, new[] { Text("text0"), Text("text1"), Text("text2"), Text("text3") });
		Assert.True(BuyShown());
		Run("tap pers1", "frames 5");
		Assert.Equal(1, Int("Pers"));
		Assert.Equal("Unlocked", Text("text4"));
		Assert.False(BuyShown());
		// The selected tile rises above y 2; tapping it again leads to the Menu.
		Assert.True(At("pers1").y > 2f);
		Assert.Equal(2f, At("pers2").y);
		Run("tap pers1");
		Assert.Equal("Menu", Engine.scene);
	}

	[Fact]
	public void The_buy_button_pays_the_price_with_enough_coins_and_buys_nothing_with_too_few() {
		// 1499 coins is one short of the 1500 price, so nothing is paid or unlocked; with 1500 the
		// coins fall to 0.
		Saved("LANG string EN", "COINS int 1499");
		Boot();
		Run("tap SHOP", "tap pers2", "tap Button_buy");
		Assert.Equal(1499, Int("COINS"));
		Assert.Equal(0, Int("Unlock2"));
		Saved("LANG string EN", "COINS int 1500");
		Boot();
		Run("tap SHOP", "tap pers2", "tap Button_buy");
		Assert.Equal(0, Int("COINS"));
		Assert.Equal(1, Int("Unlock2"));
		Assert.Equal("Unlocked", Text("text4"));
		Assert.Equal("x 0", Text("coint"));
		Assert.False(BuyShown());
	}
}
