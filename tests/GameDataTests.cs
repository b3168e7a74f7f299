/*
 * Checks that GameData's coins and weapon records read and write through PlayerPrefs, and that
 * gui_button reports a tap only when it is pressed and released inside its rect while enabled.
 * PlayerPrefs is cleared before each GameData test, and each button test builds its own button.
 */
using UnityEngine;
using Xunit;

// The game keeps static state (PlayerPrefs, AdsManager), so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameDataTests
{
	public GameDataTests()
	{
		PlayerPrefs.DeleteAll();
	}

	[Fact]
	public void BalanceAddsDeltas()
	{
		Assert.Equal(0, GameData.getCoins());
		GameData.settCoins(500);
		GameData.settCoins(-150);
		// The deltas add up: 0 + 500 - 150 = 350.
		Assert.Equal(350, GameData.getCoins());
	}

	[Fact]
	public void M1911IsOwnedByDefaultAndNothingElse()
	{
		// Nothing is saved, so the m1911 is owned through UnlockedWeapon's default while the M4 is
		// not.
		Assert.True(GameData.UnlockedWeapon(GameData.MI911));
		Assert.False(GameData.UnlockedWeapon(GameData.M4));
	}

	[Fact]
	public void BuyWeaponUnlocksAndSavesTheLevel()
	{
		GameData.buyWeapon(GameData.AK47, 3);
		Assert.True(GameData.UnlockedWeapon(GameData.AK47));
		Assert.Equal(3, GameData.WeaponLevel(GameData.AK47));
	}
}

public class GuiButtonTests : gui_button.ButtonClickEventListner
{
	private string clicked;

	void gui_button.ButtonClickEventListner.onClick(string buttonName)
	{
		clicked = buttonName;
	}

	private void Tap(gui_button button, float x, float y)
	{
		// This converts the top-left y into the bottom-up y that checkInputTouches reads back. For
		// example, y 600 becomes 720 - 600 = 120.
		Input.mousePosition = new Vector3(x, Screen.height - y, 0);
		Input.mouseButtonHeld = true;
		button.checkInputTouches();
		Input.mouseButtonHeld = false;
		button.checkInputTouches();
	}

	[Fact]
	public void TapInsideCallsOnClickWithItsName()
	{
		// At 1280x720, scaleRect leaves the rect as it is, covering x 18 to 109 and y 556 to 644,
		// so the tap at (60, 600) falls inside it.
		Tap(new gui_button(null, null, new Rect(18, 556, 91, 88), "btn_back", this, true), 60, 600);
		Assert.Equal("btn_back", clicked);
	}

	[Fact]
	public void DisabledOrOutsideTapDoesNotClick()
	{
		gui_button button = new gui_button(null, null, new Rect(18, 556, 91, 88), "btn_back", this, true);
		// A tap at x 200 falls outside the rect. Once the button is disabled, checkInputTouches
		// returns before reading input, so neither tap sets clicked.
		Tap(button, 200, 600);
		button.isDisabled = true;
		Tap(button, 60, 600);
		Assert.Null(clicked);
	}
}
