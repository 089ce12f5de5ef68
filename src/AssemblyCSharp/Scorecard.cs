/*
 * Holds the game's running score, XP, destruction score and gold in one instance, created on the
 * first GetInstance and shared by every caller. Each Add method adds to its counter with no
 * bounds. Only AddScore raises OnScoreChange, passing the new total: adding 2 to 3 passes 5.
 */
using System;

namespace AssemblyCSharp
{
	public class Scorecard
	{
		public static event Action<int> OnScoreChange;

		private static Scorecard INSTANCE;
		private int score;
		private int xp;
		private int destructionScore;
		private int gold;

		private Scorecard()
		{
		}
		public static Scorecard GetInstance()
		{
			if (INSTANCE == null)
			{
				INSTANCE = new Scorecard();
			}
			return INSTANCE;
		}

		public int GetScore()
		{
			return score;
		}

		public int GetXP()
		{
			return xp;
		}

		public int GetDestructionScore()
		{
			return destructionScore;
		}

		public int GetGold()
		{
			return gold;
		}

		public void AddScore(int value)
		{
			score += value;
			if (OnScoreChange != null)
			{
				OnScoreChange(score);
			}
		}

		public void AddXP(int value)
		{
			xp += value;
		}

		public void AddDestructionScore(int value)
		{
			destructionScore += value;
		}

		public void AddGold(int value)
		{
			gold += value;
		}
	}
}
