/*
 * Holds the game's shared tuning values and mutable global state in one static class: tags, enums,
 * prices, damage values, the level-to-scene map and flags that other scripts read and write
 * directly. It derives enemy and boss health curves from its min and max fields, turns kills and
 * boss health into coins and then cash, and rates a run with stars. It keeps a soft pause through
 * GAME_TIMESCALE and legacy Animation speeds, and _sync and PauseRoutine let coroutines wait until
 * play resumes. It also holds helpers for music, a cached sound manager, a counting text animation
 * and a shield count stored through PreferenceManager.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;
using Soomla.Store.Example;
using DTO;

public static class Constant {

	
	public static StoreUIManager.StoreHeliType CachedSelectedHeli;
	public static bool CachedHasBeenThroughGameplayTutorial;

	public static bool isAmazonBuild = false;

	public class TAGS{
		public static string BULLET_FACTORY = "BULLET_FACTORY";
		public static string ENEMY_SPAWNER = "EnemySpawner";
		public static string PLAYER = "Player";
		public static string ENEMY = "enemy";
		public static string tutorialHandler = "Tutorial";

	}

	public class CostAndPricing
	{
		public static  int EPISODE_UNLOCK_COST_CASH = 1000;
	

	}

	public static bool IsShowingOneTimeOffer = false;
	public static bool IsShowingPause = false;

	public static bool playWithOneTimeChopperOffer = false;

	public enum BOOL_STATE{
		OFF,
		ON
	}

	public enum CurrentView
	{
		MAIN,
		WEAPON,
		UPGRADES
	}



	public enum Theater{
		AIR,
		LAND,
		SEA
	}

	public enum EnemyType{
		Simple,
		Tracker
	}

	public enum EnemyLocation
	{ GROUND, AIR, SEA }

	//MAKE SURE ENUM VALUES ARE IN SYNCH WITH LIST
	public enum EnemyMovePattern{
		TopToDown,		// 0
		TopToDownPlane,	// 1
		TopToDownStopCenter,	// 2
		LeftToRight,	// 3
		RightToLeft,	// 4
		LeftToRightStopCenter,	// 5
		RightToLeftStopCenter,	// 6
		DiagonalLeft,	// 7
		DiagonalRight, 	// 8
		DiagonalLeftCurveOut,	// 9
		DiagonalRightCurveOut,	// 10
		ZigzagLeft,		// 11

		ZigzagRight,	// 12
		LShapeLeft,		// 13
		LShapeRight,		// 14
		Box,		// 15

		TopInLeftOut,	// 16
		TopInRightOut,	// 17
		TopInStayLeftPullOut,	// 18
		TopInStayRightPullOut,	// 19
		TopInWavePullOut,	// 20


		TopLeftWave1,	// 21
		TopLeftInBox,	// 22
		TopLeftInStopMove,	// 23
		LeftTopInRightOutPlane,	// 24
		RightTopInLeftOutPlane,	// 25
		TopInLeftRightHover,	// 26
		Teleport1,		// 27
		CircleHover,	// 28
		TopBottomZigZag,	// 29
		LeftToRightRotor	// 30
	}

	/// <summary>
	/// Two rows of four string columns, read by position, so the order of rows and columns is the
	/// layout.
	/// </summary>
	public static string[ , ] bulletData = new string[ , ] 
	{
		{"1","20","bullet","1"},
		{"2","40","bomb","2"}


	};
	/// <summary>
	/// Each entry maps an integer id to an object repeating that id with speed, damage, sprite name
	/// and pattern fields, in the form parseJsonToBulletsData reads.
	/// </summary>
	public static string bullets = "{0:{id:0,Speed:10,demage:10,spriteName:\"bomb\",pattern:0},1:{id:1,Speed:10,demage:10,spriteName:\"jet\",pattern:1},2:{id:2,Speed:10,demage:10,spriteName:\"bomb\",pattern:2},3:{id:3,Speed:10,demage:10,spriteName:\"bomb\",pattern:0},4:{id:4,Speed:10,demage:10,spriteName:\"bomb\",pattern:0}}";

	public static string units = "{0:{id:0,name:\"apache\",theater:0,Speed:10,health:100,dafaultBullet:1}{1:{id:0,name:\"apache\",theater:0,Speed:10,health:100,dafaultBullet:1}{2:{id:0,name:\"apache\",theater:0,Speed:10,health:100,dafaultBullet:1}{3:{id:0,name:\"apache\",theater:0,Speed:10,health:100,dafaultBullet:1}{4:{id:0,name:\"apache\",theater:0,Speed:10,health:100,dafaultBullet:1}}";


	/// <summary>
	/// Pairs a global level number with a scene name and an index within that scene.
	/// </summary>
	public class LevelInfo
	{
		public int LevelNumber{get;set;}
		public string SceneName{get;set;}
		public int LevelInScene{get;set;}
	}

	/// <summary>
	/// Keys match LevelNumber, from 1 to 30. Levels 13 to 30 all share the Level1 scene and differ
	/// only by LevelInScene, and slots repeat; slot 3 serves levels 13, 28 and 30. The indexer
	/// throws KeyNotFoundException for any other key.
	/// </summary>
	public static IDictionary<int, LevelInfo> Levelmapping = new Dictionary<int, LevelInfo> 
	{
		{1, new LevelInfo {LevelNumber = 1, SceneName = "Level1", LevelInScene = 0}} ,
		{2, new LevelInfo {LevelNumber = 2, SceneName = "Level2", LevelInScene = 1}},
		{3, new LevelInfo {LevelNumber = 3, SceneName = "Level3", LevelInScene = 2}},
		{4, new LevelInfo {LevelNumber = 4, SceneName = "Level4", LevelInScene = 3}},
		{5, new LevelInfo {LevelNumber = 5, SceneName = "Level5", LevelInScene = 4}},
		{6, new LevelInfo {LevelNumber = 6, SceneName = "Level6", LevelInScene = 1}},
		{7, new LevelInfo {LevelNumber = 7, SceneName = "Level7", LevelInScene = 2}},
		{8, new LevelInfo {LevelNumber = 8, SceneName = "Level8", LevelInScene = 0}},
		{9, new LevelInfo {LevelNumber = 9, SceneName = "Level9", LevelInScene = 3}},
		{10, new LevelInfo {LevelNumber = 10, SceneName = "Level10", LevelInScene = 4}},
		{11, new LevelInfo {LevelNumber = 11, SceneName = "Level11", LevelInScene = 5}},
		{12, new LevelInfo {LevelNumber = 12, SceneName = "Level12", LevelInScene = 1}},
		{13, new LevelInfo {LevelNumber = 13, SceneName = "Level1", LevelInScene = 3}},
		{14, new LevelInfo {LevelNumber = 14, SceneName = "Level1", LevelInScene = 4}},
		{15, new LevelInfo {LevelNumber = 15, SceneName = "Level1", LevelInScene = 5}},
		{16, new LevelInfo {LevelNumber = 16, SceneName = "Level1", LevelInScene = 1}},
		{17, new LevelInfo {LevelNumber = 17, SceneName = "Level1", LevelInScene = 6}},
		{18, new LevelInfo {LevelNumber = 18, SceneName = "Level1", LevelInScene = 7}},
		{19, new LevelInfo {LevelNumber = 19, SceneName = "Level1", LevelInScene = 8}},
		{20, new LevelInfo {LevelNumber = 20, SceneName = "Level1", LevelInScene = 2}},
		{21, new LevelInfo {LevelNumber = 21, SceneName = "Level1", LevelInScene = 6}},
		{22, new LevelInfo {LevelNumber = 22, SceneName = "Level1", LevelInScene = 7}},
		{23, new LevelInfo {LevelNumber = 23, SceneName = "Level1", LevelInScene = 8}},
		{24, new LevelInfo {LevelNumber = 24, SceneName = "Level1", LevelInScene = 2}},
		{25, new LevelInfo {LevelNumber = 25, SceneName = "Level1", LevelInScene = 9}},
		{26, new LevelInfo {LevelNumber = 26, SceneName = "Level1", LevelInScene = 10}},
		{27, new LevelInfo {LevelNumber = 27, SceneName = "Level1", LevelInScene = 11}},
		{28, new LevelInfo {LevelNumber = 28, SceneName = "Level1", LevelInScene = 3}},
		{29, new LevelInfo {LevelNumber = 29, SceneName = "Level1", LevelInScene = 9}},
		{30, new LevelInfo {LevelNumber = 30, SceneName = "Level1", LevelInScene = 3}}


	};



	public static float SCREEN_WIDTH = 800.0f;
	public static float SCREEN_HEIGHT = 480.0f;
	public static int RATE_US_CASH_REWARD = 30;
	public static int FB_LIKE_CASH_REWARD = 30;
	
	public static bool IS_LEVEL_COMPLETE_SCREEN_ACTIVE = false;
	public static bool IS_TUTORIAL_ACTIVE = false;
	public static bool IS_CURRENTLY_PLAYING_TUTORIAL = false;

	public static string PACKAGE_NAME = "com.example.copterbattle";
	/// <summary>
	/// Both URLs are built once, when the type initializes. This works only because PACKAGE_NAME is
	/// declared above them, and a later change to PACKAGE_NAME does not update them.
	/// </summary>
	public static string APP_URL = "market://details?id=" + PACKAGE_NAME;
	public static string TARGER_APP_URL = "market://details?id=" + PACKAGE_NAME;



	
	
	//Current MAIN
	public static  CurrentView selectedView = CurrentView.MAIN;
	public static bool showWeaponMenuInArsenal = false;

	//Boss Level
	public static bool IS_BOSS_LEVEL = false;
	
	
	public static bool isGiftReceived = false;

	public enum DAILY_GIFT
	{
		COIN,
		CASH,
		BOMB,
		SHEILD,
		NONE
	}

	//Pick Up Types
	public enum PICK_UP
	{
		Bullet_Count,
		Rocket1,
		TrackerGun,
		Rocket2,
		LazerTracker,
		Lazer,

		Wingmen,
		TwinLaser,


		Coins,
		Health,
		Shield,
		Bomb,
		Cash,
		NONE
	};
	
	public static int TOTAL_ENVIRONMENT = 5;
	
	public static string TAG_GROUND = "ground";
	public static string TAG_SEA = "sea";
	public static string TAG_CARRIER = "carrier";
	public static string TAG_TOWER = "tower";
	public static string TAG_PLAYER = "Player";
	public static string T_ENV_LOCATOR = "EnvLocator";
	
	public static float MIN_ENEMY_HEALTH = 35;
	public static float MAX_ENEMY_HEALTH = 1400;
	public static int TOTAL_LEVELS = 30;

	/// <summary>
	/// This is the growth factor per level for enemy health: (1400 / 35)^(1/30) = 40^(1/30), about
	/// 1.131. Static initializers run in text order, so MIN_ENEMY_HEALTH, MAX_ENEMY_HEALTH and
	/// TOTAL_LEVELS must stay above this line or they would read as zero.
	/// </summary>
	public static float ENEMY_HEALTH_STEP = Mathf.Pow((MAX_ENEMY_HEALTH/MIN_ENEMY_HEALTH), 1.0f/(TOTAL_LEVELS));
	
	//Bullet Trace
	public enum Bullet_Pattern {STRAIGHT , CIRCULAR, FOLLOW, SPIRAL, WAVE, CLUSTER, LASER, OCCILATING, FOLLOWSHOT_3D, AIM_AND_SHOOT};
	


	//BUllet Types
	public enum Bullets { DEFAULT_BULLET, MISSIEL, LASER} ;
	
	public enum BulletDamageIntensity { Low, Medium, High, Extreme}
	
	public enum BulletSprite{ Rocket, YellowBullet, LaserShotGreen, LaserShotRed, Laser, Boss_BackMidFireBall, 
		Boss_FrontFireball, Boss_FrontMidFireball, Boss_BarrelFireball, Fire1, Fire2,
		Fire3, Fire4, Boss5Lazer, LazerLongChain, BossLazerScaled, Laser2, Boss9Fire1,
		Boss9Fire2, Boss9Fire3,Boss9Fire4, SpawnerFire, TeleporterFire, Boss10Fire1,
		Boss10Fire2, Boss4FireLaser };
	
	//Bomb Types
	public enum Bomb_Type
	{ RADIUS, STRAIGHT, LRTD}


	//Boss Types
	public enum BosssGateType
	{ Left, Right, Center}

	/// <summary>
	/// CollisionParentScript compares these ids with its PartId to decide whether a hit is its own.
	/// </summary>
	public enum Boss3Parts
	{ LeftClaw,RightClaw,Tail}
	
	//Slot Equimenet
	public enum SlotEquiment { MISSILE1=1, MISSILE2, MISSILE3, MISSILE4, BOMB1, BOMB2, BOMB3, BOMB4}
	
	//Player Planes
	public enum PlayerPlane { Heli1 = 1, Heli2, Heli3, Heli4}


	//Player  Secondray Weapon
	public enum Player_Secondary_Weapon_Type {RocketI = 1,TrackerGun  = 2, RocketII = 3, LazerTracker = 4, FlameThrower = 5, Lazer = 6, Bomb = 7, 
											Shield = 8, Wingmen = 9, TwinLaser = 10 ,None = 11, CoinBomb = 12, DiamondShot = 13, 
											GreenWave = 14, LaserBurst = 15, LaserWall = 16, FireBullers = 17, LaserPallets = 18, LighteningStrike = 19, SuperLaser = 20};
	public const int Rocket1_Damage = 10;
	public const int Rocket2_Damage = 35;
	public const int TrackerGun_Damage = 50;
	public const int Lazer_Damage = 1300; 
	public const int LazerTracker_Damage = 230;
	public const int LazerPallet_Damage = 32;
	public const int FlameThrower_Damage = 350;
	public const int Twin_Lazer_Damage = 400;
	public const int Lazer_Wall_Damage = 450;
	public const int Lazer_Burst_Damage = 1100;
	public const int DiamondShot_Damage = 125;
	public const int GreenWave_Damage = 350;
	public const int Player_Clones_Damage = 20;
	public static float SUICIDER_HIT_DAMAGE = 30;
	public static float NORMALENEMY_HIT_DAMAGE = 5;
	public static float BOMB_DAMAGE = 50;
	
	public enum GroupQuantity
	{ Three, Four, Five, Six}
	
	public static int CURRENT_EP = 1;
	public static int CURRENT_LVL = 1;
	public static int LEVEL_PER_EPISODE = 10;
	public static int CURRENT_LVL_SURVIVAL = 1;
	public static float BOSS_MIN_HEALTH = 100;
	public const int FuelRefillCost = 1000;
	public static float BOSS_MAX_HEALTH = 1100;
	/// <summary>
	/// With the current values this is (1100 - 100) / 10 = 100 health per level. Like
	/// ENEMY_HEALTH_STEP, it relies on the fields above it being initialized first.
	/// </summary>
	public static float BOSS_HEALTH_STEP = ((BOSS_MAX_HEALTH - BOSS_MIN_HEALTH)/LEVEL_PER_EPISODE);
	public static float BOSS_STOPTIME = 8;
	
	public const string TAG_BGMUSIC = "BGMusic";
	public const string TAG_SOUNDMANAGER = "SoundManager";
	
	//Player Shield
	public static float MAX_PLAYER_SHEILD = 30;
	
	//Player Sheild Types
	public enum Player_Sheild_Type { Shield1, Shield2, Shield3, Shield4 }
	public static Player_Sheild_Type selectSheild = Player_Sheild_Type.Shield3;
	public static int SELECTED_SECONDARY_WEAPON = 0;
	public static Player_Secondary_Weapon_Type secondaryWeaponType = Player_Secondary_Weapon_Type.None;
	
	//Performance
	public static int BestPerformancePercentage = 80; // 3 Stars
	public static int MediumPerformancePercentage = 60; // 2 Stars
	
	public static bool isPausedVar = false;

	//Game Time Management
	public static float GAME_TIMESCALE = 1f;

	public static float GroundEnemyCount = 0f;
	public static float EnemyDeathCount = 0f;
	public static float enemyDeathStreek = 0f;


	public static float enemySurvivalScore = 0f;
	public static float bossSurvivalScore = 0f;
	public static float BossHealth = 0f;

	public static int   BossKilledCount = 0;

	public static bool isSurvival = false;

	public static bool IsSeaLevel
	{
		get{ return true; }
	}
	
	//Enemy Location
	public enum Enemy_Type{
		AIR,
		GROUND,
		SEA
	}
	
	//Sounds
	public enum Sounds{
		PLAYERHIT,
		PLAYERSHIELDHIT,

		PLAYERDIE,

		PLAYERDROPBOMB,

		PLAYERPICKUPSOUND,

		BOSSEXPLODE,
		BOSSHIT,

		FIRELAZER,

		BULLETSEND,

		FIRE1,
		FIRE2,
		FIRE3,
		FIRE4,

		ENEMYDIE,
		ENEMYHELIDIE,

		NEWHIGHSCORE,

		MISSILEEXPLOSION,

		LEVELCOMPLETE,
		LEVELFAIL,
		COUNTER,

		SHIPACCELERATION
	
	}
	
	//Player Upgrades
	public enum Upgrades
	{ Attack=1, FireSpeed, Health, Speed, Regeneration, None}


	public static float CoinsPerHealth = 1.0f;
	public static float cashPerCoins = 0.03f;
	
	public static bool AdsRemoved = false;
	
	//Auto Start Level
	public static int TEMP_EPI = 1;
	public static int TEMP_LVL = 1;

	public static bool ShowStoreOnMain = false;
	public static bool ShowLevelsOnMain = false;

	public static Dictionary<string,string > InApp_PriceList = new Dictionary<string, string>();


	/// <summary>
	/// The coroutine runs on the given behaviour, so it stops if that behaviour's object is
	/// disabled or destroyed.
	/// </summary>
	public static void AnimateText(MonoBehaviour mono, TextMesh txt, int from, int to, float time)
	{
		mono.StartCoroutine(animateTextCoroutine(txt, from, to, time));
	}
	
	
	/// <summary>
	/// Moves the value at a constant rate so the count takes about time seconds, showing the
	/// truncated value each frame and then the exact target at the end. For example, 0 to 100 over
	/// 2 seconds gives a speed of 50, so a 0.02 s frame adds 1. When from equals to, speed is 0,
	/// the else loop never runs and only the final text is written.
	/// </summary>
	private static IEnumerator animateTextCoroutine(TextMesh txt, float from, float to, float time)
	{
		float speed = (to - from) / time;
		if (speed > 0) 
		{
			while (from < to) 
			{
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		else {
			while (from > to) 
			{
				from += speed * Time.deltaTime;
				yield return null;
				txt.text = ((int)from).ToString();
			}
		}
		txt.text = ((int)to).ToString();
		
	}

	/// <summary>
	/// Returns radians in the range -π to π, measured from startVect toward destVect. For example,
	/// start (0,0) and dest (0,1) give π/2.
	/// </summary>
	public static float getAngle(Vector2 destVect, Vector2 startVect)
	{
		float xDiff = destVect.x - startVect.x;
		float yDiff = destVect.y - startVect.y;
		return Mathf.Atan2( yDiff, xDiff);
	}
	
	
	/// <summary>
	/// Sprite indices do not follow enum order. A BulletSprite member without a case falls to the
	/// default of 1, the same index as Rocket, so add a case whenever the enum grows.
	/// </summary>
	public static int getBulletSpriteId(BulletSprite mBulletSprite)
	{
		switch(mBulletSprite)
		{
		case BulletSprite.Rocket:
			return 1;
		case BulletSprite.YellowBullet:
			return 7;
		case BulletSprite.LaserShotGreen:
			return 9;
		case BulletSprite.LaserShotRed:
			return 8;
		case BulletSprite.Laser:
			return 10;
		case BulletSprite.Boss_BackMidFireBall:
			return 14;
		case BulletSprite.Boss_FrontFireball:
			return 13;
		case BulletSprite.Boss_FrontMidFireball:
			return 12;
		case BulletSprite.Boss_BarrelFireball:
			return 11;
		case BulletSprite.Fire1:
			return 18;
		case BulletSprite.Fire2:
			return 19;
		case BulletSprite.Fire3:
			return 16;
		case BulletSprite.Fire4:
			return 17;
		case BulletSprite.Boss5Lazer:
			return 26;
		case BulletSprite.LazerLongChain:
			return 28;
		case BulletSprite.BossLazerScaled:
			return 0;
		case BulletSprite.Laser2:
			return 29;
		case BulletSprite.Boss9Fire1:
			return 31;
		case BulletSprite.Boss9Fire2:
			return 30;
		case BulletSprite.Boss9Fire3:
			return 32;
		case BulletSprite.Boss9Fire4:
			return 33;
		case BulletSprite.SpawnerFire:
			return 34;
		case BulletSprite.TeleporterFire:
			return 35;
		case BulletSprite.Boss10Fire1:
			return 36;
		case BulletSprite.Boss10Fire2:
			return 37;
		case BulletSprite.Boss4FireLaser:
			return 45;
		default:
			return 1;
		}
	}
	
	/// <summary>
	/// The multiplier doubles at each intensity step: 1, 2, 4, 8.
	/// </summary>
	public static int getBulletDamage(BulletDamageIntensity mBulletDamage)
	{
		switch(mBulletDamage)
		{
		case BulletDamageIntensity.Low:
			return 1;
		case BulletDamageIntensity.Medium:
			return 2;
		case BulletDamageIntensity.High:
			return 4;
		case BulletDamageIntensity.Extreme:
			return 8;
		default:
			return 1;
		}
	}
	
	

	/// <summary>
	/// Json.NET turns each property name into an int key. Text that is not valid JSON, or keys that
	/// are not integers, make the call throw.
	/// </summary>
	public static Dictionary<int,DTO.BulletMetaInfo> parseJsonToBulletsData(string json)
	{
		return Newtonsoft.Json.JsonConvert.DeserializeObject<Dictionary<int,DTO.BulletMetaInfo>>(json);
		
	}
	
	
	/// <summary>
	/// The count is derived as bought minus consumed. The setter stores consumed = bought - value
	/// so that the getter then returns value. For example, with 5 bought, setting 2 stores 3
	/// consumed.
	/// </summary>
	public static int SHEILD_INVETORY_COUNT
	{
		get{
			return PreferenceManager.GetWeaponBought(Player_Secondary_Weapon_Type.Shield) - PreferenceManager.GetWeaponConsumed(Player_Secondary_Weapon_Type.Shield);
		}
		
		set{
			int c = PreferenceManager.GetWeaponBought(Player_Secondary_Weapon_Type.Shield) - value;	
			Debug.Log(c.ToString());
			PreferenceManager.SetWeaponConsumed(Player_Secondary_Weapon_Type.Shield, c);
		}
	}
	
	
	//EnemyHealth calculation
	public static float getEnemyHealth(int pLevelNumber)
	{
		return MIN_ENEMY_HEALTH * (Mathf.Pow(ENEMY_HEALTH_STEP,pLevelNumber-1));
	}
	
	/// <summary>
	/// A linear curve: 100 + 100 × level with the current values, so level 1 gives 200 and level 10
	/// gives 1100.
	/// </summary>
	public static float getBossHealth(int pLevelNumber)
	{
		return BOSS_MIN_HEALTH + (BOSS_HEALTH_STEP*(pLevelNumber));
	}
	
	
	//Plane Utilities
	public static int getPlaneUnlockPrice(PlayerPlane plane)
	{
		switch(plane)
		{
		case PlayerPlane.Heli2:
			return 1000;
		case PlayerPlane.Heli3:
			return 2500;
		case PlayerPlane.Heli4:
			return 5000;
		default:
			return 0;
		}
	}

	//For Sync with background layer 
	public static Coroutine _sync(MonoBehaviour onBehaviour)
	{
		if(GAME_TIMESCALE == 1.0f){
			return null;
		}

		if(!onBehaviour.gameObject.activeSelf){
			return null;
		}

		return 	onBehaviour.StartCoroutine(PauseRoutine());
	}

	/// <summary>
	/// Polls once per physics step until GAME_TIMESCALE is back to exactly 1, then waits for the
	/// end of that frame.
	/// </summary>
	public static IEnumerator PauseRoutine()
	{
		while(GAME_TIMESCALE != 1.0f){
			yield return new WaitForFixedUpdate();

		}

		yield return new WaitForEndOfFrame();

	}
	
	public static bool isPaused()
	{
		return isPausedVar;
	}
	
	/// <summary>
	/// This pause sets only GAME_TIMESCALE, not Time.timeScale, so scripts must check it
	/// themselves. It also freezes every legacy Animation state that FindObjectsOfType finds. A
	/// second call while paused changes nothing and still returns true.
	/// </summary>
	public static bool pauseGame()
	{
		if(isPausedVar == false)
		{
			isPausedVar = true;
			GAME_TIMESCALE = 0.0f;
			
			Animation[] allAnimations = GameObject.FindObjectsOfType(typeof(Animation)) as Animation[];
			
			foreach(Animation a in allAnimations)
			{
				foreach (AnimationState state in a)
				{
					state.speed = 0.0f;
				}
			}
			
			
		}
		return isPausedVar;
	}
	
	/// <summary>
	/// Sets every found animation state to speed 1, whatever its speed was before the pause.
	/// Returns false after a resume, and also when the game was not paused.
	/// </summary>
	public static bool resumeGame()
	{
		if(isPausedVar == true)
		{
			isPausedVar = false;
			GAME_TIMESCALE = 1.0f;
			
			Animation[] allAnimations = GameObject.FindObjectsOfType(typeof(Animation)) as Animation[];
			
			foreach(Animation a in allAnimations)
			{
				foreach (AnimationState state in a)
				{
					state.speed = 1.0f;
				}
			}
			
		}
		
		return isPausedVar;
	}
	
	
	
	/// <summary>
	/// Boss health converts at the same CoinsPerHealth rate. For example, 10 kills at enemy health
	/// 35 plus a boss with 200 health give 350 + 200 = 550 coins.
	/// </summary>
	public static float getCoinsWon(float enemyKilled, int level, float bossHealth)
	{
		// The health level passed is (episode - 1) * 10 + level; episode 2 level 3 gives health
		// level 13.
		float coinWon = enemyKilled * getEnemyHealth((CURRENT_EP-1)*LEVEL_PER_EPISODE + level) * CoinsPerHealth;
		float bossCoin = bossHealth * CoinsPerHealth;
		return coinWon+bossCoin;
	}
	
	/// <summary>
	/// At a cashPerCoins of 0.03, 1000 coins give 30 cash.
	/// </summary>
	public static float getCashWon(float coinsWon)
	{
		return coinsWon *cashPerCoins;
	}
	
	
	/// <summary>
	/// Survival mode reports its running score. Other modes report the kill count, truncated to an
	/// int.
	/// </summary>
	public static int getScore()
	{
		if(isSurvival){
			return (int)enemySurvivalScore;
		}
		return (int)EnemyDeathCount;
	}

	public static int getBestScore(){
		return PreferenceManager.getBestScore();
	}

	/// <summary>
	/// In survival, each boss killed adds 100 to the boss survival score. Otherwise the score is
	/// 5000 per episode, so episode 2 gives 10000.
	/// </summary>
	public static int getBossScore(){
		
		if(isSurvival){
			return (int)((bossSurvivalScore) +  BossKilledCount * 100);
		}

		return (5000) * CURRENT_EP;
	}
	
	
	
	public static int getPlayerHealth()
	{
		return PreferenceManager.getUpgradedHealth();
	}
	
	/// <summary>
	/// Kills as a percentage of GroundEnemyCount: 8 of 10 gives 80 and 3 stars, 6 of 10 gives 2
	/// stars, and anything lower gives 1. With GroundEnemyCount at 0, float division gives infinity
	/// when kills exist, which earns 3 stars, or NaN when there are none, which fails every
	/// comparison and gives 1.
	/// </summary>
	public static int getStars()
	{
		float performance = (EnemyDeathCount/GroundEnemyCount)*100;
		if(performance >= BestPerformancePercentage)
			return 3;
		else if(performance >= MediumPerformancePercentage)
			return 2;
		else
			return 1;
	}
	
	public static bool isMusicEnabled
	{
		get{ return PlayerPreferenceManager.IsMusicOn();}
	}
	
	public static bool isSoundEnabled
	{
		get{return PlayerPreferenceManager.IsSoundOn();}
	}
	
	/// <summary>
	/// Returns without doing anything when no object has the BGMusic tag.
	/// </summary>
	public static void handleSound()
	{
		GameObject bgMusic = GameObject.FindGameObjectWithTag(TAG_BGMUSIC);
		if(bgMusic == null){
			return;
		}
		
		// Music plays when isMusicEnabled is true and pauses when it is false.
		if(isMusicEnabled)
		{
			bgMusic.audio.Play();
		}
		else
		{
			bgMusic.audio.Pause();
		}
	}

	/// <summary>
	/// true pauses the music and false resumes it. The isPlaying check keeps Play from restarting a
	/// track that is already running.
	/// </summary>
	public static void pauseMenuMusic(bool flag)
	{
		GameObject bgMusic = GameObject.FindGameObjectWithTag(TAG_BGMUSIC);
		if(bgMusic == null){
			return;

		}
		
		if(flag)
		{
			if(bgMusic.audio.isPlaying)
				bgMusic.audio.Pause();
		}
		else
		{
			if(!bgMusic.audio.isPlaying)
				bgMusic.audio.Play();
		}
	}
	
	
	private static SoundManagerScript soundManager;
	
	/// <summary>
	/// The result is looked up once and cached. Unity's null check treats a destroyed component as
	/// null, so a destroyed manager is looked up again on the next call.
	/// </summary>
	public static SoundManagerScript getSoundManager()
	{
		if(soundManager == null)
		{
			soundManager = GameObject.FindGameObjectWithTag(TAG_SOUNDMANAGER).GetComponent<SoundManagerScript>();
		}
		
		return soundManager;
	}
}
