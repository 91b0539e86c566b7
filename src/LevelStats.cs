/*
 * Figures of the level being played, read by the pause menu, the game-over screen and the daily
 * goals. Reset sets them back to 0 when a level starts.
 */
public static class LevelStats {

	public static int Score;
	public static float DistanceTravelled;
	public static int EnemiesKilledWithHandbag;

	public static void Reset () {
		Score = 0;
		DistanceTravelled = 0;
		EnemiesKilledWithHandbag = 0;
	}
}
