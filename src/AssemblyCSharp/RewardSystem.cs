/*
 * Turns Scorecard totals into end-of-mission rewards through one lazily created shared instance.
 * Cash adds mission and destruction score on a win but uses destruction score alone on a loss, and
 * gold is paid once per level, tracked in player preferences.
 */
using UnityEngine;

namespace AssemblyCSharp
{
	public class RewardSystem
	{
		private static RewardSystem INSTANCE;
	    private RewardSystem()
		{
		}
		public static RewardSystem GetInstance()
		{
			if (INSTANCE == null)
			{
				// Created on the first call and returned on every later call.
				INSTANCE = new RewardSystem();
			}
			return INSTANCE;
		}
		
		public int GetMissionScore(bool hasWon)
		{
			if (hasWon)
			{
				return Scorecard.GetInstance().GetScore();
			}
			return Scorecard.GetInstance().GetScore();
		}

		public int GetXPReward(bool hasWon)
		{
			int xp = Scorecard.GetInstance().GetXP();
			if (hasWon)
			{
				return xp + GetBossLevelXP();
			}
			return xp;
		}

		public int GetDestructionScore()
		{
			return Scorecard.GetInstance().GetDestructionScore();
		}

		public int GetGold()
		{
			return Scorecard.GetInstance().GetGold();
		}

		public int GetBossLevelXP()
		{
			return 0;
		}

		public int GetGoldReward(bool HasWon)
		{
			if (HasWon == false)
			{
				return 0;
			}
			if (PlayerPreferenceManager.GetHasAwardedGold(Constant.CURRENT_LVL))
			{
				return 0;
			}
			// Marking the level before returning makes a second call for it yield 0; with 50 gold
			// at level 3 the first call returns 53.
			PlayerPreferenceManager.SetHasAwardedGold(Constant.CURRENT_LVL, true);
			return GetGold() + Constant.CURRENT_LVL;
		}

		public int GetCashReward(bool hasWon)
		{
			int cashReward = 0;
			if (hasWon)
			{
				cashReward = GetMissionScore(true) + GetDestructionScore();
			}
			else
			{
				cashReward = GetDestructionScore();
			}
			
			return cashReward;
		}
	}
}
