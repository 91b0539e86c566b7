/*
 * One daily goal: reach Target of a level figure (handbag kills, distance travelled or score) for
 * Reward. Update reads the figure from LevelStats; once reached, the goal stays completed. The
 * goal is saved in PlayerPrefs under its key.
 */
using UnityEngine;

public class DailyGoal {

	public enum GoalType {
		HandbagKills,
		Distance,
		Score
	}

	static readonly string[] Descriptions = { "Kill {0} enemies with the handbag", "Travel {0} meters", "Score {0:n0} points" };
	static readonly int[] BaseTargets = { 5, 500, 5000 };

	public GoalType Type;
	public int Target;
	public int Reward;
	public bool Completed;
	public float Progress;

	readonly string _key;

	public string Description {
		get { return string.Format(Descriptions[(int)Type], Target); }
	}

	public DailyGoal (string key) {
		_key = key;
		string[] saved = PlayerPrefs.GetString(key).Split(';');
		if (saved.Length == 4) {
			Type = (GoalType)int.Parse(saved[0]);
			Target = int.Parse(saved[1]);
			Reward = int.Parse(saved[2]);
			Completed = saved[3] == "1";
		}
		else {
			int size = Random.Range(1, 4);
			Type = (GoalType)Random.Range(0, 3);
			Target = BaseTargets[(int)Type] * size;
			Reward = 250 * size;
			Save();
		}
		Progress = Completed ? 1 : 0;
	}

	public void Update () {
		if (Completed)
			return;

		float figure = Type == GoalType.HandbagKills ? LevelStats.EnemiesKilledWithHandbag
			: Type == GoalType.Distance ? LevelStats.DistanceTravelled : LevelStats.Score;
		Progress = Mathf.Clamp01(figure / Target);
		if (Progress >= 1) {
			Completed = true;
			Save();
		}
	}

	void Save () {
		PlayerPrefs.SetString(_key, (int)Type + ";" + Target + ";" + Reward + ";" + (Completed ? 1 : 0));
		PlayerPrefs.Save();
	}
}
