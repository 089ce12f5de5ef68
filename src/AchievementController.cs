/*
 * A static front for achievement calls: Start stores the component as the shared instance and
 * caches the PlayServicesHandler on the same GameObject. Each static method then forwards its
 * arguments to that handler, so callers need no reference to the component. The string constants
 * are the ids that callers pass into the unlock methods.
 */
using UnityEngine;

public class AchievementController : MonoBehaviour {
	/// <summary>
	/// Ids for UnlockAchievement; each value is forwarded unchanged as the handler's id argument.
	/// </summary>
	public const string AchievementFirstEnemy = "ACHIEVEMENT_ID_FIRST_ENEMY";
	public const string AchievementBoss = "ACHIEVEMENT_ID_BOSS";
	public const string AchievementBomb = "ACHIEVEMENT_ID_BOMB";
	public const string AchievementCoins = "ACHIEVEMENT_ID_COINS";
	public const string AchievementEP1 = "ACHIEVEMENT_ID_EP1";
	public const string AchievementEP2 = "ACHIEVEMENT_ID_EP2";
	public const string AchievementEP3 = "ACHIEVEMENT_ID_EP3";
	public const string AchievementEP4 = "ACHIEVEMENT_ID_EP4";
	public const string AchievementEP5 = "ACHIEVEMENT_ID_EP5";
	public const string AchievementNoHit = "ACHIEVEMENT_ID_NO_HIT";

	/// <summary>
	/// Ids meant for UnlockIncrementalAchievement, which passes both the id and a step count to the
	/// handler.
	/// </summary>
	public const string Incremental25Enemies= "ACHIEVEMENT_ID_25_ENEMIES";
	public const string Incremental100Enemies= "ACHIEVEMENT_ID_100_ENEMIES";
	public const string Incremental250Enemies= "ACHIEVEMENT_ID_250_ENEMIES";
	public const string Incremental500Enemies= "ACHIEVEMENT_ID_500_ENEMIES";
	public const string Incremental1000Enemies= "ACHIEVEMENT_ID_1000_ENEMIES";

	public const string IncrementalNoHit5= "ACHIEVEMENT_ID_NO_HIT_5";
	public const string IncrementalNoHit10= "ACHIEVEMENT_ID_NO_HIT_10";
	public const string IncrementalNoHit25= "ACHIEVEMENT_ID_NO_HIT_25";


	private PlayServicesHandler handler;
	/// <summary>
	/// Assigned only in Start, and the last Start to run wins; every static method dereferences it,
	/// so no call may come before a Start has run.
	/// </summary>
	private static AchievementController instance;

	void Start () {
		instance = this;
		handler = GetComponent<PlayServicesHandler> ();
	}

	public static void SignIn()
	{
		instance.handler.SignInToServices ();
	}

	public static void UnlockAchievement(string id )
	{
		instance.handler.unlockAchievement(id);
	}
	
	/// <summary>
	/// count is passed through unchanged to incrementAchievement, with no range check here.
	/// </summary>
	public static void UnlockIncrementalAchievement(string id, int count)
	{
		instance.handler.incrementAchievement(id, count);
	}

	public static void DisplayAchievement() 
	{
		instance.handler.displayAchievement ();
	}
 
	/// <summary>
	/// Returns whatever the handler reports, with no caching on this side.
	/// </summary>
	public static bool IsLoggedIn()
	{
		return instance.handler.isSignedIn ();
	}

}
