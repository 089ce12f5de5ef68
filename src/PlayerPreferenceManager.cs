/*
 * Reads and writes player settings and per-level and per-bomb values in PlayerPrefs. On/off
 * switches are stored as ints where 1 means on, and unset music, sound and notification read as
 * on. Keyed values append a number to a fixed key. Unset ones fall back to a default: not awarded,
 * BOMB1 or Constant.BOMB_DAMAGE.
 */
using UnityEngine;

/// <summary>
/// Player settings and per-level flags over PlayerPrefs.
/// </summary>
public static class PlayerPreferenceManager {

	private const string MUSIC = "Music";
	private const string SOUND = "Sound";
	private const string NOTIFICATION = "Notification";
	private const string AWARDED_GOLD = "HasAwardedGold";
	private const string SELECTED_BOMB = "SelectedBomb";
	private const string BOMB_ATTACK = "BombAttack";

	public static bool IsMusicOn()
	{
		return PlayerPrefs.GetInt(MUSIC, 1) == 1;
	}

	public static bool IsSoundOn()
	{
		return PlayerPrefs.GetInt(SOUND, 1) == 1;
	}

	public static bool IsNotificationOn()
	{
		return PlayerPrefs.GetInt(NOTIFICATION, 1) == 1;
	}

	public static bool GetHasAwardedGold(int level)
	{
		// Level 3 reads the key HasAwardedGold3.
		return PlayerPrefs.GetInt(AWARDED_GOLD + level, 0) == 1;
	}

	public static void SetHasAwardedGold(int level, bool flag)
	{
		PlayerPrefs.SetInt(AWARDED_GOLD + level, flag ? 1 : 0);
	}

	public static Constant.SlotEquiment GetSelectedBomb()
	{
		return (Constant.SlotEquiment)PlayerPrefs.GetInt(SELECTED_BOMB, (int)Constant.SlotEquiment.BOMB1);
	}

	public static float GetBombAttack(Constant.SlotEquiment bomb)
	{
		return PlayerPrefs.GetFloat(BOMB_ATTACK + (int)bomb, Constant.BOMB_DAMAGE);
	}
}
