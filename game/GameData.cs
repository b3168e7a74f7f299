using UnityEngine;

/// <summary>
/// The player's saved data, kept in PlayerPrefs: coins, unlocked weapons and their levels, ammo and
/// medkits.
/// </summary>
public static class GameData
{
	public const string M4 = "M4";
	public const string MI911 = "MI911";
	public const string KATANA = "KATANA";
	public const string KNIFE = "KNIFE";
	public const string SINPER_AK47 = "SINPER_AK47";
	public const string AK47 = "AK47";
	public const string SHOTGUN = "SHOTGUN";
	public const string MP5 = "MP5";
	public const string ARMOR = "ARMOR";
	public const string MEDI_KIT = "MEDI_KIT";
	private const string COINS = "COINS";

	public static bool isSound = true;
	public static int healthItem;

	public static int getCoins()
	{
		return PlayerPrefs.GetInt(COINS, 0);
	}

	/// <summary>
	/// Adds delta to the balance; a purchase passes minus its price.
	/// </summary>
	public static void settCoins(int delta)
	{
		PlayerPrefs.SetInt(COINS, getCoins() + delta);
	}

	/// <summary>
	/// The m1911 is the starting pistol, owned when nothing is saved.
	/// </summary>
	public static bool UnlockedWeapon(string key)
	{
		return PlayerPrefs.GetInt(key + "_UNLOCKED", key == MI911 ? 1 : 0) == 1;
	}

	public static int WeaponLevel(string key)
	{
		return PlayerPrefs.GetInt(key + "_LEVEL", 0);
	}

	/// <summary>
	/// Unlocks the weapon and saves its level.
	/// </summary>
	public static void buyWeapon(string key, int level)
	{
		PlayerPrefs.SetInt(key + "_UNLOCKED", 1);
		PlayerPrefs.SetInt(key + "_LEVEL", level);
	}

	public static int getAmmo(string key)
	{
		return PlayerPrefs.GetInt(key + "_AMMO", 0);
	}

	/// <summary>
	/// Adds amount to the saved ammo. The third argument, passed by the m1911 page alone, adds nothing.
	/// </summary>
	public static void setAmmo(string key, int amount, int ignored = 0)
	{
		PlayerPrefs.SetInt(key + "_AMMO", getAmmo(key) + amount);
	}

	/// <summary>
	/// Reads the saved medkit count into healthItem.
	/// </summary>
	public static void getMediKit(string key)
	{
		healthItem = PlayerPrefs.GetInt(key, 0);
	}

	public static void setMediKit(string key, int count)
	{
		PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) + count);
	}
}
