/*
 * Stores game values in PlayerPrefs: weapon counts keyed by the weapon type's int, best score,
 * upgraded health, fuel and the time the game closed. Unset counts, best score and fuel read as 0,
 * and unset upgraded health as 100. The close time is saved as the string of DateTime.ToBinary and
 * read back with FromBinary, which keeps whether it was local time.
 */
using UnityEngine;
using System;

/// <summary>
/// Saved game values over PlayerPrefs.
/// </summary>
public static class PreferenceManager {

	private const string WEAPON_BOUGHT = "WeaponBought";
	private const string WEAPON_CONSUMED = "WeaponConsumed";
	private const string BEST_SCORE = "BestScore";
	private const string UPGRADED_HEALTH = "UpgradedHealth";
	private const string GAME_CLOSE_TIME = "GameCloseTime";
	private const string FUEL_VALUE = "FuelValue";

	public static int GetWeaponBought(Constant.Player_Secondary_Weapon_Type type)
	{
		// A type whose int is 2 reads the key WeaponBought2.
		return PlayerPrefs.GetInt(WEAPON_BOUGHT + (int)type, 0);
	}

	public static int GetWeaponConsumed(Constant.Player_Secondary_Weapon_Type type)
	{
		return PlayerPrefs.GetInt(WEAPON_CONSUMED + (int)type, 0);
	}

	public static void SetWeaponConsumed(Constant.Player_Secondary_Weapon_Type type, int count)
	{
		PlayerPrefs.SetInt(WEAPON_CONSUMED + (int)type, count);
	}

	public static int getBestScore()
	{
		return PlayerPrefs.GetInt(BEST_SCORE, 0);
	}

	public static int getUpgradedHealth()
	{
		return PlayerPrefs.GetInt(UPGRADED_HEALTH, 100);
	}

	public static void setGameCloseTime()
	{
		PlayerPrefs.SetString(GAME_CLOSE_TIME, DateTime.Now.ToBinary().ToString());
	}

	// DateTime.MinValue until a close time was saved.
	public static DateTime getGameCloseTime()
	{
		if(!PlayerPrefs.HasKey(GAME_CLOSE_TIME))
			return DateTime.MinValue;
		// A saved string that is not a whole number makes long.Parse throw.
		return DateTime.FromBinary(long.Parse(PlayerPrefs.GetString(GAME_CLOSE_TIME)));
	}

	public static void setFuelValue(float value)
	{
		PlayerPrefs.SetFloat(FUEL_VALUE, value);
	}

	public static float getFuelValue()
	{
		return PlayerPrefs.GetFloat(FUEL_VALUE, 0);
	}
}
