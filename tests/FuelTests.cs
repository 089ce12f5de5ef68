/*
 * Exercises the fuel system through the test Host. FuelManager refills over frame time, is spent
 * per level, and is saved to PlayerPrefs on pause and quit. FuelButtonScript draws it,
 * FuelTester's on-screen buttons change it, and FuelPushServiceHandler reports it to an Android
 * service. Each test starts on the empty scene GameTest prepares, then drives frames and lifecycle
 * messages through Host. It reads back static FuelManager state, PlayerPrefs and the recorded
 * Android calls, so objects must exist before the frames meant to update them.
 */
using System;
using UnityEngine;
using Xunit;

public class FuelTests : GameTest
{
	/// <summary>
	/// Prefix of every Android call the push handler is expected to record; tests append the method
	/// name and its argument list.
	/// </summary>
	const string Svc = "com.velmevo.fuelPushManager.MainActivity.";

	/// <summary>
	/// Builds a manager whose full refill takes refill seconds, then runs one frame of played
	/// seconds, so fuel starts at played/refill of full; e.g. Fuel(128, 37.5f) leaves 90.5 s still
	/// to refill.
	/// </summary>
	static FuelManager Fuel(float refill, float played)
	{
		FuelManager f = Add<FuelManager>("Fuel");
		f.maxSecToRefillFuel = refill;
		Host.Frame(played);
		return f;
	}

	/// <summary>
	/// Each call makes a new tagged object, so calling it twice yields two competing handlers, as
	/// the later-scene test needs.
	/// </summary>
	static FuelPushServiceHandler Handler()
	{
		GameObject g = new GameObject("Push") { tag = "FuelServiceManager" };
		return g.AddComponent<FuelPushServiceHandler>();
	}

	[Fact]
	public void FuelRefillsIsUsedPerLevelAndIsSavedOnPauseAndQuit()
	{
		// With a 100 s refill from empty, 50 one-second frames give 50 units and leave 50 s, which
		// getTimeToFill reports in milliseconds as 50000.
		Fuel(100, 0);
		Host.Frames(50, 1);
		Assert.Equal(50f, FuelManager.FuelValue);
		Assert.True(FuelManager.HasEnoughFuelToPlay());
		Assert.Equal(50000, FuelManager.getTimeToFill());
		// UseFuel takes 10 units here (50 to 40), and the saved value is a 0..1 fraction, so 40 is
		// stored as 0.4.
		FuelManager.UseFuel();
		Assert.Equal(40f, FuelManager.FuelValue, 3);
		Assert.Equal(0.4f, PlayerPrefs.GetFloat("FuelValue"), 3);
		Host.Frame(10);
		Assert.Equal(50f, FuelManager.FuelValue, 3);
		Host.Broadcast("OnApplicationPause", true);
		Assert.Equal(0.5f, PreferenceManager.getFuelValue(), 3);
		Assert.True((DateTime.Now - PreferenceManager.getGameCloseTime()).TotalSeconds < 5);
		FuelManager.FillFuel();
		Assert.Equal(100f, FuelManager.FuelValue);
		Assert.Equal(0f, FuelManager.RemainingSeconds);
		// PlayerPrefs are wiped first so these checks pass only if quit itself writes both keys;
		// after FillFuel the saved fraction is a full 1.
		PlayerPrefs.DeleteAll();
		Host.Broadcast("OnApplicationQuit", null);
		Assert.Equal(1f, PreferenceManager.getFuelValue());
		Assert.True(PlayerPrefs.HasKey("GameCloseTime"));
	}

	[Theory]
	[InlineData(-1, 0.2)]
	[InlineData(30, 0.5)]
	[InlineData(1000, 1)]
	public void ResumeAddsOfflineTimeOnlyWhenCloseTimeSavedClampedAtFull(int ago, double expected)
	{
		// Fuel starts from a saved 0.2 and refills 1% per offline second. With ago -1 no close
		// time is written and it stays 0.2. With 30 s it becomes 0.5. With 1000 s it would reach
		// 10.2 but is clamped to 1.
		Fuel(100, 0);
		PlayerPrefs.SetFloat("FuelValue", 0.2f);
		if (ago >= 0)
			PlayerPrefs.SetString("GameCloseTime", DateTime.Now.AddSeconds(-ago).ToBinary().ToString());
		Host.Broadcast("OnApplicationPause", false);
		Assert.Equal(expected, FuelManager.FuelPercentage, 2);
		Assert.True(FuelManager.FuelPercentage <= 1);
	}

	[Fact]
	public void OnAndroidAwakeRestoresSavedFuelWithOfflineTime()
	{
		// Only the default refill time applies here; 60 offline seconds lifting 0.5 to 0.6 means
		// that default refills completely in 600 s.
		Host.SetPlatform(RuntimePlatform.Android);
		PlayerPrefs.SetFloat("FuelValue", 0.5f);
		PlayerPrefs.SetString("GameCloseTime", DateTime.Now.AddSeconds(-60).ToBinary().ToString());
		Add<FuelManager>("Fuel");
		Assert.Equal(0.6, FuelManager.FuelPercentage, 2);
	}

	[Fact]
	public void FuelClampsAtFullAndEmptyAndOneLevelExactlyIsNotEnough()
	{
		// Fuel is 25 of 100; equal to fuelPerLevel counts as not enough, so play needs strictly
		// more than one level's cost.
		FuelManager f = Fuel(100, 25);
		f.fuelPerLevel = 25;
		Assert.False(FuelManager.HasEnoughFuelToPlay());
		f.fuelPerLevel = 40;
		// Spending 40 from 25 clamps at 0 and leaves the full 100 s to refill; a 1 s frame then
		// gives 0.01, and a 500 s frame clamps at 1.
		FuelManager.UseFuel();
		Assert.Equal(0f, FuelManager.FuelPercentage);
		Assert.Equal(100f, FuelManager.RemainingSeconds);
		Host.Frame(1);
		Assert.Equal(0.01f, FuelManager.FuelPercentage, 4);
		Host.Frame(500);
		Assert.Equal(1f, FuelManager.FuelPercentage);
	}

	[Fact]
	public void ButtonShowsBarFractionCountAndCountdown()
	{
		// 4467 of 8192 s played: the bar's x scale becomes 4467/8192 with y and z kept. The count
		// 54.5 shows as 54, so it is truncated. The 3725 s left show as 1:2:5, hours, minutes and
		// seconds without zero padding.
		FuelManager f = Add<FuelManager>("Fuel");
		f.maxSecToRefillFuel = 8192;
		FuelButtonScript b = f.gameObject.AddComponent<FuelButtonScript>();
		b.bar = new GameObject("Bar").transform;
		b.bar.localScale = new Vector3(1, 2, 3);
		b.fuelText = Add<TextMesh>();
		b.timerText = Add<TextMesh>();
		Host.Frame(4467);
		Assert.Equal(new Vector3(4467f / 8192, 2, 3), b.bar.localScale);
		Assert.Equal("54/100", b.fuelText.text);
		Assert.Equal("1:2:5", b.timerText.text);
	}

	[Fact]
	public void TesterButtonsFillAndUseFuel()
	{
		// Fuel starts at 50%. The click at y 100 fills, the one at y 400 spends one level's 10%,
		// and the one at y 250 changes nothing; a zero-length frame after each lets the tester
		// react without adding refill time.
		Fuel(100, 50);
		Add<FuelTester>();
		Host.Click(100, 100);
		Host.Frame(0);
		Assert.Equal(1f, FuelManager.FuelPercentage);
		Host.Click(100, 400);
		Host.Frame(0);
		Assert.Equal(0.9f, FuelManager.FuelPercentage, 4);
		Host.Click(100, 250);
		Host.Frame(0);
		Assert.Equal(0.9f, FuelManager.FuelPercentage, 4);
	}

	[Fact]
	public void PushHandlerStopsServiceOnStartAndResumeAndSchedulesOnPauseAndQuit()
	{
		// Start sends StopService, and pause sends appExit whose first argument is the 90.5 s left
		// (128 − 37.5) in milliseconds.
		Host.SetPlatform(RuntimePlatform.Android);
		Fuel(128, 37.5f);
		Handler();
		Host.Frame(0);
		Assert.Equal(Svc + "StopService()", Host.androidCalls[^1]);
		Host.Broadcast("OnApplicationPause", true);
		Assert.Equal(Svc + "appExit(90500, 86400, -100, -100, -100, -100)", Host.androidCalls[^1]);
		// Calls are cleared so the resume check can see only the StopService sent on unpause.
		Host.androidCalls.Clear();
		Host.Broadcast("OnApplicationPause", false);
		Assert.Equal(Svc + "StopService()", Host.androidCalls[^1]);
		Host.Broadcast("OnApplicationQuit", null);
		Assert.StartsWith(Svc + "appExit(", Host.androidCalls[^1]);
	}

	[Theory]
	[InlineData(true, 1, 123, Svc + "appExit(-2000, 86400, -100, -100, -100, -100)")]
	[InlineData(true, 0, 10, null)]
	[InlineData(false, 1, 10, null)]
	public void PushHandlerPauseBranches(bool android, int notify, float played, string expected)
	{
		// Only Android with Notification set to 1 schedules anything; the setting off, or another
		// platform, must send no appExit at all.
		if (android)
			Host.SetPlatform(RuntimePlatform.Android);
		PlayerPrefs.SetInt("Notification", notify);
		Fuel(128, played);
		Handler();
		Host.Frame(0);
		// StopService on start depends only on the platform, not on the notification setting.
		Assert.Equal(android, Host.androidCalls.Contains(Svc + "StopService()"));
		Host.Broadcast("OnApplicationPause", true);
		Host.Broadcast("OnApplicationQuit", null);
		// Pause and quit both schedule, so an active case expects exactly two appExit calls.
		Assert.Equal(expected != null ? 2 : 0, Host.androidCalls.FindAll(c => c.Contains("appExit")).Count);
		if (expected != null)
			Assert.Contains(expected, Host.androidCalls);
	}

	[Fact]
	public void PushHandlerFromLaterSceneRemovesItselfFirstStays()
	{
		// The first handler survives a level load, while one created during loading of level 2
		// destroys itself; the null check uses Unity's destroyed-object equality.
		FuelPushServiceHandler first = Handler();
		Host.Frame(0);
		FuelPushServiceHandler second = null;
		Host.LoadLevel(2, () => second = Handler());
		Host.Frame(0);
		Assert.True(first != null);
		Assert.True(second == null);
	}
}
