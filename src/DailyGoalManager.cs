/*
 * The daily goals, one per row of the goals popup, kept in PlayerPrefs so they last across levels.
 * Instance is created on first use; SetRandomGoal replaces a goal with a new random one.
 */
public class DailyGoalManager {

	public const int GoalCount = 3;

	static DailyGoalManager _instance;

	public static DailyGoalManager Instance {
		get {
			if (_instance == null) {
				_instance = new DailyGoalManager();
			}
			return _instance;
		}
	}

	public DailyGoal[] Goals;

	public DailyGoalManager () {
		Goals = new DailyGoal[GoalCount];
		for (int i = 0; i < Goals.Length; i++) {
			Goals[i] = new DailyGoal(Key(i));
		}
	}

	public void SetRandomGoal (int index) {
		UnityEngine.PlayerPrefs.SetString(Key(index), "");
		Goals[index] = new DailyGoal(Key(index));
	}

	static string Key (int index) {
		return "daily_goal_" + index;
	}
}
