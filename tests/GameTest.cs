using System;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// Each test starts from an empty scene and the game's static state as a fresh start has it.
public abstract class GameTest
{
	protected GameTest()
	{
		Host.ClearScene();
		Reset(typeof(AssemblyCSharp.Scorecard), "INSTANCE", null);
		Reset(typeof(FuelManager), "instance", null);
		Reset(typeof(FuelManager), "fuelValue", 0f);
		Constant.EnemyDeathCount = 0;
		Constant.GroundEnemyCount = 0;
		Constant.CURRENT_LVL = 1;
		Constant.CURRENT_EP = 1;
		Constant.isSurvival = false;
		Constant.isPausedVar = false;
		Constant.GAME_TIMESCALE = 1;
	}

	static void Reset(Type type, string field, object value)
	{
		type.GetField(field, BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, value);
	}

	protected static T Add<T>(string name = "Object") where T : Component
	{
		return new GameObject(name).AddComponent<T>();
	}
}
