/*
 * Whether the level is being played or paused (loading screen, pause menu, death).
 */
public enum GameState {
	Play,
	Pause
}
