// The example host: its input commands drive the game from the main menu into a level.
using UnityEngine;
using Xunit;

public class ExampleTests {

	/// <summary>
	/// Feeds each command to Program.Run in order, then returns the one-line state summary that the
	/// assertions search.
	/// </summary>
	static string Run (params string[] lines) {
		foreach (string line in lines) Program.Run(line);
		return Program.State();
	}

	[Fact]
	public void CommandsClickIntoTheLevelMoveFireAndGetHit () {
		Host.Load(Scenes.MainMenu);
		Assert.StartsWith("level=0 state=Play", Run("frames 1"));
		Assert.Contains("total=5000", Program.State());
		Assert.StartsWith("level=1", Run("mouse 600 340 down", "frames 1"));
		// Thirty frames of 0.02 s with the Vertical axis at 1 are expected to move the player 6
		// units along z, which is 10 units a second.
		Assert.Contains("player=(0.0, 0.0, 6.0)", Run("mouse 600 340 up", "frames 1", "axis Vertical 1", "frames 30", "axis Vertical 0"));

		string state = Run("frames 30", "mouse 600 340 down", "frames 50");
		Assert.Contains("weapon=Pistol(Clone)", state);
		Assert.DoesNotContain("ammo=30", state);
		Assert.DoesNotContain("enemies=[100]", state);
		Assert.DoesNotContain("health=100", state);
		// The quit command makes Program.Run return false.
		Assert.False(Program.Run("quit"));
		Host.NoErrors();
	}
}
