/*
 * Reaches the outside services from the menus and checks what the stubs print: the Facebook feed,
 * the store page, Play Games and the store purchase. Each check reads the printed output and the
 * saved settings after dying in a run or after sliding the menu to bring a button on screen.
 */
using Soomla.Store;
using Xunit;

/// <summary>The services reached from the menus: sharing, rating, the leaderboard and the store.</summary>
public class Servizi {

	[Fact]
	public void share_posts_the_score_and_the_record_and_rate_opens_the_store_page() {
		Gioco.menu((Keys.input, 1), (Keys.best, 500));
		Gioco.tap("PLAY");
		// With a best of 500 and no new record, the notice shows the stored best.
		Assert.Contains("Avviso at (0.5, 0.16, 0): BEST: 500", Gioco.muori() + Gioco.run("show"));
		string s = Gioco.tap("SHARE ON FACEBOOK");
		Assert.Contains("[facebook] feed: Death Run 3D | How long will you survive? | I just scored " + Menu_GUI.punteggio + ".\nMy record is 500.", s);
		// Slides the menu left so that RATE THIS GAME comes on screen.
		Gioco.drag(-300);
		Assert.Contains("[application] open https://play.google.com/store/apps/details?id=", Gioco.tap("RATE THIS GAME"));
		Gioco.drag(300);
		Gioco.tap("RETURN TO THE MENU");
		Assert.Contains("button PLAY at 400 240", Gioco.run("frames 12", "show"));
	}

	[Fact]
	public void achievements_show_and_the_leaderboard_gets_the_stored_best() {
		Gioco.menu((Keys.best, 321));
		Gioco.drag(-300);
		Assert.Contains("[play games] achievements shown", Gioco.tap("ACHIEVEMENTS"));
		// The leaderboard receives the stored best of 321, not a score from a run.
		Assert.Contains("[play games] leaderboard YOUR_LEADERBOARD_ID: 321", Gioco.tap("LEADERBOARD"));
	}

	[Fact]
	public void removing_the_ads_is_refused_unless_paid_and_once_paid_keeps_the_banner_hidden() {
		Gioco.menu((Keys.input, 1));
		Gioco.tap("PLAY");
		Assert.Contains("[ads] banner shown", Gioco.muori());
		Gioco.drag(-800);
		// Without PayNextPurchase the purchase fails: no_ads stays 0 and the button remains.
		Assert.Contains("[store] purchase of no_ads refused", Gioco.tap("Remove the ads"));
		Assert.Equal(0, Gioco.salvato(Keys.no_ads));
		Assert.Contains("button Remove the ads at", Gioco.run("show"));

		StoreInventory.PayNextPurchase();
		Assert.Contains("[ads] banner hidden", Gioco.tap("Remove the ads"));
		Assert.Equal(1, Gioco.salvato(Keys.no_ads));
		Assert.DoesNotContain("Remove the ads", Gioco.run("frames 1", "show"));
		Gioco.drag(300);
		Gioco.tap("PLAY AGAIN");
		Gioco.run("frames 40");
		// Once no_ads is saved, a second death shows no banner and ad_visible stays false.
		Assert.DoesNotContain("[ads] banner shown", Gioco.muori());
		Assert.False(Ad_Mob.ad_visible);
	}
}
