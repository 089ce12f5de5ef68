/*
 * Checks the game rules held in the static Constant class and the singletons around it. These are
 * achievements routed to PlayServicesHandler, rewards and gold from the Scorecard, the animated
 * score text, level and health tables, prices, bullet data, pause and resume, and sound settings.
 * Each test relies on GameTest resetting the Scorecard singleton and several Constant fields;
 * tests that set other statics restore them at the end.
 */
using System.Collections;
using System.Linq;
using AssemblyCSharp;
using UnityEngine;
using Xunit;
using C = Constant;

public class RulesTests : GameTest
{
	/// <summary>
	/// Set by Synced once Constant._sync lets its coroutine continue.
	/// </summary>
	bool synced;

	static AudioSource Tagged(string tag)
	{
		AudioSource a = Add<AudioSource>(tag);
		a.tag = tag;
		return a;
	}

	/// <summary>
	/// Adds to the Scorecard singleton GameTest has just cleared, so the values are this test's
	/// totals.
	/// </summary>
	static Scorecard Card(int score, int xp, int destruction, int gold)
	{
		Scorecard s = Scorecard.GetInstance();
		s.AddScore(score);
		s.AddXP(xp);
		s.AddDestructionScore(destruction);
		s.AddGold(gold);
		return s;
	}

	/// <summary>
	/// Yields whatever _sync returns, so the flag flips only when that wait ends.
	/// </summary>
	IEnumerator Synced(MonoBehaviour m)
	{
		yield return C._sync(m);
		synced = true;
	}

	[Fact]
	public void AchievementsGoToTheHandler()
	{
		// The static AchievementController calls reach the handler after one frame, and
		// incremental steps accumulate: 2 + 3 = 5.
		PlayServicesHandler h = Add<PlayServicesHandler>();
		h.gameObject.AddComponent<AchievementController>();
		Host.Frame(0.1f);
		Assert.False(AchievementController.IsLoggedIn());
		AchievementController.SignIn();
		AchievementController.UnlockAchievement(AchievementController.AchievementBoss);
		AchievementController.UnlockIncrementalAchievement(AchievementController.Incremental25Enemies, 2);
		AchievementController.UnlockIncrementalAchievement(AchievementController.Incremental25Enemies, 3);
		AchievementController.DisplayAchievement();
		Assert.True(AchievementController.IsLoggedIn());
		Assert.Equal(new[] { "ACHIEVEMENT_ID_BOSS" }, h.unlocked);
		Assert.Equal(5, h.steps["ACHIEVEMENT_ID_25_ENEMIES"]);
		Assert.Equal(1, h.timesDisplayed);
	}

	[Fact]
	public void RewardsComeFromScorecard()
	{
		// Score 10, XP 5, destruction 7. Mission score and XP ignore the flag. Cash is score plus
		// destruction (17) when true and destruction alone (7) when false.
		Card(10, 5, 7, 0);
		RewardSystem r = RewardSystem.GetInstance();
		Assert.Equal(new[] { 10, 10, 5, 5, 7, 17, 7 }, new[] { r.GetMissionScore(true), r.GetMissionScore(false),
			r.GetXPReward(true), r.GetXPReward(false), r.GetDestructionScore(), r.GetCashReward(true), r.GetCashReward(false) });
	}

	[Fact]
	public void GoldIsPaidOncePerLevelOnWin()
	{
		// A win pays gold plus the level number (100 + 3 = 103) and a loss pays nothing. A second
		// win of the same level pays nothing, and a new level pays again (104).
		Card(0, 0, 0, 100);
		RewardSystem r = RewardSystem.GetInstance();
		C.CURRENT_LVL = 3;
		Assert.Equal(0, r.GetGoldReward(false));
		Assert.Equal(103, r.GetGoldReward(true));
		Assert.Equal(0, r.GetGoldReward(true));
		C.CURRENT_LVL = 4;
		Assert.Equal(104, r.GetGoldReward(true));
	}

	[Fact]
	public void KillAnimatesScoreText()
	{
		// Hits of 4 then 10 on 10 health kill once, and the extra hit on the dead enemy does not
		// count again. The text then counts up over frames: 1 after the kill, then a value from 2
		// to 99 on the way to 100, and finally exactly 40001.
		ScoreCardManager m = Add<ScoreCardManager>();
		m.ScoreText = m.gameObject.AddComponent<TextMesh>();
		m.ScoreText.text = "0";
		HealthController e = Add<HealthController>();
		e.health = 10;
		Host.Frame(0.1f);
		e.getHitWithDamage(4);
		Assert.Equal(0, C.EnemyDeathCount);
		e.getHitWithDamage(10);
		e.getHitWithDamage(10);
		Host.Frames(7, 0.1f);
		Assert.Equal(1, C.EnemyDeathCount);
		Assert.Equal("1", m.ScoreText.text);
		Scorecard.GetInstance().AddScore(99);
		Host.Frames(2, 0.1f);
		int mid = int.Parse(m.ScoreText.text);
		Assert.InRange(mid, 2, 99);
		Host.Frames(4, 0.1f);
		Assert.Equal("100", m.ScoreText.text);
		Scorecard.GetInstance().AddScore(39900);
		Host.Frames(6, 0.1f);
		Scorecard.GetInstance().AddScore(1);
		Host.Frames(6, 0.1f);
		Assert.Equal("40001", m.ScoreText.text);
	}

	[Fact]
	public void LevelsAndHealthCurves()
	{
		// Levels up to 12 have their own scenes and later ones reuse Level1, level 13 being its
		// third. Enemy health is 35 at level 1, 35·√40 at 16 and 1400 at 31.
		Assert.Equal(30, C.Levelmapping.Count);
		foreach (var l in C.Levelmapping)
		{
			Assert.Equal(l.Key, l.Value.LevelNumber);
			Assert.Equal(l.Key <= 12 ? "Level" + l.Key : "Level1", l.Value.SceneName);
		}
		Assert.Equal(3, C.Levelmapping[13].LevelInScene);
		Assert.Equal(35f, C.getEnemyHealth(1), 3);
		Assert.Equal(35 * System.Math.Sqrt(40), C.getEnemyHealth(16), 1);
		Assert.Equal(1400f, C.getEnemyHealth(31), 1);
		Assert.Equal(new[] { 100f, 1100f, 1300f }, new[] { C.getBossHealth(0), C.getBossHealth(10), C.getBossHealth(12) });
	}

	[Fact]
	public void CoinsCashAndScores()
	{
		// With episode 2, getCoinsWon(3, 2, 50) equals 3 × getEnemyHealth(12) + 50, and 1000
		// passed to getCashWon gives 30.
		C.CURRENT_EP = 2;
		Assert.Equal(3 * C.getEnemyHealth(12) + 50, C.getCoinsWon(3, 2, 50), 2);
		Assert.Equal(30f, C.getCashWon(1000), 3);
		C.EnemyDeathCount = 4;
		C.enemySurvivalScore = 42.7f;
		C.bossSurvivalScore = 30;
		C.BossKilledCount = 2;
		// Outside survival, score is the kill count and boss score is 10000; in survival, score is
		// the truncated survival score (42.7 → 42) and boss score is 230.
		Assert.Equal(4, C.getScore());
		Assert.Equal(10000, C.getBossScore());
		C.isSurvival = true;
		Assert.Equal(42, C.getScore());
		Assert.Equal(230, C.getBossScore());
		// GameTest does not reset these statics, so they are zeroed here.
		C.enemySurvivalScore = C.bossSurvivalScore = C.BossKilledCount = 0;
	}

	[Theory]
	[InlineData(8, 10, 3)]
	[InlineData(6, 10, 2)]
	[InlineData(5, 10, 1)]
	[InlineData(0, 0, 1)]
	[InlineData(1, 0, 3)]
	public void StarsByKillShare(float kills, float enemies, int stars)
	{
		// A kill share of 0.8 gives 3 stars, 0.6 gives 2 and 0.5 gives 1; with no enemies, zero
		// kills give 1 and one kill gives 3.
		C.EnemyDeathCount = kills;
		C.GroundEnemyCount = enemies;
		Assert.Equal(stars, C.getStars());
	}

	[Fact]
	public void PricesBulletsHealthAndShield()
	{
		// Unknown enum values fall back to 1, as with sprite 99 and damage intensity 9, and damage
		// doubles per intensity. Shield count reads bought minus consumed, so each decrement
		// records another use in WeaponConsumed8.
		Assert.Equal(new[] { 0, 1000, 2500, 5000 }, new[] { C.PlayerPlane.Heli1, C.PlayerPlane.Heli2, C.PlayerPlane.Heli3, C.PlayerPlane.Heli4 }.Select(C.getPlaneUnlockPrice));
		Assert.Equal(new[] { 1, 7, 0, 45, 1 }, new[] { C.BulletSprite.Rocket, C.BulletSprite.YellowBullet, C.BulletSprite.BossLazerScaled, C.BulletSprite.Boss4FireLaser, (C.BulletSprite)99 }.Select(C.getBulletSpriteId));
		Assert.Equal(new[] { 1, 2, 4, 8, 1 }, new[] { 0, 1, 2, 3, 9 }.Select(i => C.getBulletDamage((C.BulletDamageIntensity)i)));
		Assert.Equal(100, C.getPlayerHealth());
		PlayerPrefs.SetInt("UpgradedHealth", 150);
		Assert.Equal(150, C.getPlayerHealth());
		PlayerPrefs.SetInt("WeaponBought8", 5);
		Assert.Equal(5, C.SHEILD_INVETORY_COUNT);
		C.SHEILD_INVETORY_COUNT = C.SHEILD_INVETORY_COUNT - 1;
		Assert.Equal(4, C.SHEILD_INVETORY_COUNT);
		C.SHEILD_INVETORY_COUNT = C.SHEILD_INVETORY_COUNT - 1;
		Assert.Equal(3, C.SHEILD_INVETORY_COUNT);
		Assert.Equal(2, PlayerPrefs.GetInt("WeaponConsumed8"));
	}

	[Fact]
	public void BulletDataParses()
	{
		// Parses the built-in bullets JSON into a dictionary keyed by each entry's id, 0 to 4.
		var d = C.parseJsonToBulletsData(C.bullets);
		Assert.Equal(new[] { 0, 1, 2, 3, 4 }, d.Keys.OrderBy(k => k));
		Assert.All(d, p => Assert.Equal(p.Key, p.Value.id));
		Assert.Equal("jet", d[1].spriteName);
		Assert.Equal(2, d[2].pattern);
		Assert.Equal(10, d[4].Speed);
		Assert.Equal(10, d[4].demage);
	}

	[Fact]
	public void PauseFreezesAnimationsAndSync()
	{
		// _sync returns null while unpaused. pauseGame returns true even when already paused and
		// zeroes time scale and every animation state's speed. A coroutine waiting on _sync stays
		// blocked through paused frames and resumes within two frames after resumeGame, which
		// returns false.
		Animation a = Add<Animation>();
		a.AddClip(new AnimationClip(), "x");
		a.AddClip(new AnimationClip(), "y");
		MonoBehaviour b = a.gameObject.AddComponent<TeleportScript>();
		Assert.Null(C._sync(b));
		Assert.True(C.pauseGame());
		Assert.True(C.pauseGame());
		Assert.True(C.isPaused());
		Assert.Equal(0f, C.GAME_TIMESCALE);
		Assert.All(a.Cast<AnimationState>(), s => Assert.Equal(0f, s.speed));
		b.StartCoroutine(Synced(b));
		Host.Frames(3, 0.1f);
		Assert.False(synced);
		Assert.False(C.resumeGame());
		Assert.Equal(1f, C.GAME_TIMESCALE);
		Assert.All(a.Cast<AnimationState>(), s => Assert.Equal(1f, s.speed));
		Host.Frames(2, 0.1f);
		Assert.True(synced);
	}

	[Fact]
	public void SoundAndMusicFollowSettings()
	{
		// Both managers are found by tag, and LEVELCOMPLETE plays clip 17. With Sound at 0,
		// playSound starts nothing. handleSound runs once before the music object exists.
		// Afterwards it starts the music, pauseMenuMusic pauses and resumes it, and with Music at
		// 0 handleSound stops it.
		SoundManagerScript s = Tagged(C.TAG_SOUNDMANAGER).gameObject.AddComponent<SoundManagerScript>();
		s.clips = new AudioClip[21].Select(_ => new AudioClip()).ToArray();
		C.getSoundManager().playSound(C.Sounds.LEVELCOMPLETE);
		Assert.Same(s.clips[17], s.audio.clip);
		Assert.True(s.audio.isPlaying);
		s.audio.Pause();
		PlayerPrefs.SetInt("Sound", 0);
		s.playSound(C.Sounds.PLAYERHIT);
		Assert.False(s.audio.isPlaying);
		C.pauseMenuMusic(true);
		C.handleSound();
		AudioSource m = Tagged(C.TAG_BGMUSIC);
		C.handleSound();
		Assert.True(m.isPlaying);
		C.pauseMenuMusic(true);
		Assert.False(m.isPlaying);
		C.pauseMenuMusic(false);
		Assert.True(m.isPlaying);
		PlayerPrefs.SetInt("Music", 0);
		C.handleSound();
		Assert.False(m.isPlaying);
	}
}
