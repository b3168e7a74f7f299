/*
 * Opens the store and taps it the same way StoreHost does, then checks the printed frames and
 * sounds and the GameData saved by purchases. PlayerPrefs is cleared before each test, so whatever
 * a test saves before Open is what the store loads and shows.
 */
using UnityEngine;
using Xunit;

// The store opened and tapped exactly as the start (examples/StoreHost) does it.
public class StoreTests
{
	private store_uiScript store;

	public StoreTests()
	{
		PlayerPrefs.DeleteAll();
	}

	private string Open()
	{
		return Printed.By(() => store = StoreHost.OpenStore());
	}

	// What a tap prints: sounds, then the frame drawn after it.
	private string Tap(float x, float y)
	{
		return Printed.By(() => StoreHost.Tap(store, x, y));
	}

	/// <summary>
	/// These are tap points in top-left screen pixels. At 1280x720 they are also points of the
	/// 1280x720 layout, because scaleRect does not change them.
	/// </summary>
	private const float next = 1219, prev = 57, arrowY = 343, buyX = 721, ammoX = 861, buyY = 584;

	[Fact]
	public void OpeningLoadsTheSaveAndShowsWelcomeBannerAndInterstitial()
	{
		GameData.settCoins(1234);
		GameData.buyWeapon(GameData.SHOTGUN, 2);
		GameData.setAmmo(GameData.SHOTGUN, 42);
		PlayerPrefs.SetInt("AD_TO_SHOW", 1);
		string frame = Open();
		Assert.Contains("AdMob banner shown", frame);
		Assert.Contains("AdMob interstitial shown", frame);
		Assert.Contains("label \"$1234\"", frame);
		Assert.Contains("label \"Welcome to store\"", frame);
		// One page after the m1911 is the shotgun, which shows the saved level 2 and 42 rounds.
		frame = Tap(next, arrowY);
		Assert.Contains("label \"Upgrade LVL:2/5\"", frame);
		Assert.Contains("label \"CURRENT Ammo:42\"", frame);
	}

	[Fact]
	public void PagesWrapAndTabsStartAtPageOne()
	{
		Open();
		// Going back from the first page wraps to the sniper, and going forward wraps back to the
		// m1911. The taps at (990, 52) and (1102, 52) switch tabs, and each tab opens at its first
		// page.
		Assert.Contains("texture sniper_l_tx", Tap(prev, arrowY));
		Assert.Contains("texture m1911_tx", Tap(next, arrowY));
		Tap(990, 52);
		Assert.Contains("texture katana_l_tx", Tap(next, arrowY));
		Assert.Contains("texture knife_l_tx", Tap(next, arrowY));
		Tap(prev, arrowY);
		Assert.Contains("texture health_tx", Tap(1102, 52));
		Assert.Contains("texture armor_l_tx", Tap(prev, arrowY));
	}

	[Fact]
	public void UnlockThenUpgradeChecksCoinsAndMaxLevel()
	{
		GameData.settCoins(400);
		Open();
		Tap(next, arrowY);
		// Unlocking the shotgun costs 300, so the balance goes from 400 to 100. A second tap finds
		// too little cash and leaves level 1. At level 5 the upgrade is refused and the balance
		// stays at 100.
		string frame = Tap(buyX, buyY);
		Assert.Contains("sound pickupSound", frame);
		Assert.Contains("label \"Upgrade LVL:1/5\"", frame);
		Assert.Equal(1, GameData.WeaponLevel(GameData.SHOTGUN));
		Assert.Equal(100, GameData.getCoins());

		frame = Tap(buyX, buyY);
		Assert.Contains("sound fullSound", frame);
		Assert.Contains("label \"Not Enough Cash\"", frame);
		Assert.Equal(1, GameData.WeaponLevel(GameData.SHOTGUN));

		GameData.buyWeapon(GameData.SHOTGUN, 5);
		Open();
		Tap(next, arrowY);
		frame = Tap(buyX, buyY);
		Assert.Contains("label \"FULL\"", frame);
		Assert.Contains("label \"Upgraded to max lvl\"", frame);
		Assert.Equal(100, GameData.getCoins());
	}

	[Fact]
	public void M1911UpgradeIsSavedForTheNextOpening()
	{
		GameData.settCoins(100);
		Open();
		// The m1911 upgrade costs 75, leaving 25 of the 100. Reopening the store reads level 1
		// back from PlayerPrefs.
		Tap(buyX, buyY);
		string frame = Open();
		Assert.Contains("label \"Upgrade LVL:1/5\"", frame);
		Assert.Contains("label \"$25\"", frame);
		Assert.Equal(1, GameData.WeaponLevel(GameData.MI911));
	}

	[Fact]
	public void AmmoStopsAtTheCap()
	{
		GameData.settCoins(200);
		GameData.buyWeapon(GameData.SHOTGUN, 1);
		GameData.setAmmo(GameData.SHOTGUN, 200);
		Open();
		Tap(next, arrowY);
		// One ammo purchase adds 21 rounds for 100 coins, taking 200 rounds to 221 and 200 coins
		// to 100. The second tap is refused, so both values stay.
		Assert.Contains("label \"CURRENT Ammo:221\"", Tap(ammoX, buyY));
		Assert.Contains("label \"Max Ammo Purchased\"", Tap(ammoX, buyY));
		Assert.Equal(221, GameData.getAmmo(GameData.SHOTGUN));
		Assert.Equal(100, GameData.getCoins());
	}

	[Fact]
	public void MedkitIsOneATap()
	{
		GameData.settCoins(300);
		Open();
		Tap(1102, 52);
		// One medkit costs 110, so 300 coins become 190.
		Assert.Contains("label \"+1\"", Tap(buyX, buyY));
		GameData.getMediKit(GameData.MEDI_KIT);
		Assert.Equal(1, GameData.healthItem);
		Assert.Equal(190, GameData.getCoins());
	}

	[Fact]
	public void FreeCoinPanelOpensCancelsAndRereadsTheBalance()
	{
		Open();
		// The panel hides the store background until the tap at (736, 472) closes it.
		// HandelFreeCoin(false) is then sent directly to show that the balance is read again on
		// the next frame.
		string frame = Tap(778, 51);
		Assert.Contains("panel FreeCoinObj shown", frame);
		Assert.DoesNotContain("bg_tab1_tx", frame);
		Assert.Contains("texture bg_tab1_tx", Tap(736, 472));

		GameData.settCoins(500);
		store.gameObject.SendMessage("HandelFreeCoin", false);
		Assert.Contains("label \"$500\"", Printed.By(() => StoreHost.Frame(store)));
	}

	[Fact]
	public void BackAndPlayLoadTheirScenes()
	{
		Open();
		// OpenStore clears loadedLevelName, so the second check sees only the scene loaded by the
		// play tap.
		Tap(63, 600);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Open();
		Tap(1216, 600);
		Assert.Equal("Game", Application.loadedLevelName);
	}
}
