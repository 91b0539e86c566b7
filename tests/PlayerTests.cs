// Loading screen, movement, look and aim, run from the level scene's own components.
using UnityEngine;
using Xunit;

public class PlayerTests {

	[Fact]
	public void LoadingScreenHoldsThePauseUntilATouchBegins () {
		// Loading with a handheld device type starts the level in the loading screen, with play
		// paused and time scale at 0.
		Host.Load(Scenes.Level, DeviceType.Handheld);
		Host.Frames(2);
		Assert.Equal(GameState.Pause, PlayerManager.State);
		Assert.Equal(0f, Time.timeScale);

		// A touch in the Moved phase leaves the game paused, so only a touch whose phase is Began
		// ends the loading screen.
		Engine.Touch(0, 100, 100, TouchPhase.Moved);
		Host.Frames(1);
		Assert.Equal(GameState.Pause, PlayerManager.State);

		Engine.Touch(0, 100, 100, TouchPhase.Began);
		Host.Frames(1);
		Assert.Equal(GameState.Play, PlayerManager.State);
		Assert.Equal(1f, Time.timeScale);
		Assert.Null(GameObject.Find("LoadingScreen"));
		Host.NoErrors();
	}

	[Fact]
	public void KeysMoveThePlayerAtTheForwardAndAimSpeeds () {
		Host.Play();
		Transform player = Host.Player.transform;
		// Holding Vertical at 1 for one second moves the player about 10 units along z, while
		// DistanceTravelled records only about 5, so each value is checked against its own range.
		Engine.Axes["Vertical"] = 1;
		Host.Seconds(1);
		Assert.InRange(player.position.z, 9.5f, 10.5f);
		Assert.InRange(player.position.x, -0.1f, 0.1f);
		Assert.InRange(LevelStats.DistanceTravelled, 4.8f, 5.1f);
		Assert.Equal(TP_Animator.Direction.Forward, player.GetComponent<TP_Animator>().MoveDirection);

		player.GetComponent<TP_Controller>().AimMode = true;
		float z = player.position.z, distance = LevelStats.DistanceTravelled;
		// Twenty-five frames of 0.04 seconds make one second; in aim mode the position advances
		// about 5 units.
		Host.Frames(25, 0.04f);
		Assert.InRange(player.position.z - z, 4.8f, 5.2f);
		// Half the aim speed of 5 over the second, whatever the frame time.
		Assert.InRange(LevelStats.DistanceTravelled - distance, 2.4f, 2.7f);

		// With both axes at −1 the animator reports LeftBackward.
		Engine.Axes["Vertical"] = -1;
		Engine.Axes["Horizontal"] = -1;
		Host.Frames(1);
		Assert.Equal(TP_Animator.Direction.LeftBackward, player.GetComponent<TP_Animator>().MoveDirection);
		// A vertical value of 0.05 is expected to read as Stationary, so the move direction
		// ignores very small axis values.
		Engine.Axes["Vertical"] = 0.05f;
		Engine.Axes["Horizontal"] = 0;
		Host.Frames(1);
		Assert.Equal(TP_Animator.Direction.Stationary, player.GetComponent<TP_Animator>().MoveDirection);
		Host.NoErrors();
	}

	[Fact]
	public void JoystickDragOnTheLeftHalfMovesThePlayer () {
		Host.Play(DeviceType.Handheld);
		Transform player = Host.Player.transform;
		// The joystick touch begins at x = 200 and is dragged 50 pixels to the right.
		Engine.Touch(1, 200, 200, TouchPhase.Began);
		Host.Frames(1);
		Engine.Touch(1, 250, 200, TouchPhase.Moved);
		Host.Seconds(1);
		// Half the radius to the right: half the strafe speed of 7.
		Assert.InRange(player.position.x, 3.2f, 3.6f);
		Assert.InRange(player.position.z, -0.1f, 0.1f);

		// Once the touch ends, the position must hold to three decimals over the next ten frames.
		Engine.Touch(1, 250, 200, TouchPhase.Ended);
		Host.Frames(2);
		float x = player.position.x;
		Host.Frames(10);
		Assert.Equal(x, player.position.x, 3);
		Host.NoErrors();
	}

	[Fact]
	public void SwipeTurnsTheCameraAndTheBodyAndTheCheckBoxInvertsPitch () {
		Host.Play(DeviceType.Handheld);
		Transform cam = Camera.main.transform;
		// The look touch begins at x = 1000 and then moves 6 pixels along x.
		Engine.Touch(2, 1000, 300, TouchPhase.Began);
		Host.Frames(1);
		Engine.Touch(2, 1006, 300, TouchPhase.Moved);
		Host.Frames(2);
		// 6 pixels × sensitivity 15 = 90 degrees of yaw, no pitch.
		Assert.Equal(90f, cam.localEulerAngles.y, 1);
		Assert.Equal(0f, cam.localEulerAngles.x, 1);
		// After a further second the player body has turned to the camera's 90 degrees of yaw.
		Host.Seconds(1);
		Assert.Equal(90f, Host.Player.transform.eulerAngles.y, 0);

		Engine.Touch(2, 1006, 310, TouchPhase.Moved);
		Host.Frames(2);
		// A localEulerAngles.x of 300 is how Unity writes a pitch of −60 degrees.
		Assert.Equal(300f, cam.localEulerAngles.x, 1);

		Host.Send("InvertCheckBox", "OnClick");
		Assert.True(Host.Find<SettingsMenu_CheckBox>("InvertCheckBox").CheckEnabled);
		// With inversion on, 4 more pixels in the same direction at sensitivity 15 give 60 degrees
		// the other way, taking −60 back to 0.
		Engine.Touch(2, 1006, 314, TouchPhase.Moved);
		Host.Frames(2);
		Assert.Equal(0f, cam.localEulerAngles.x, 1);
		Host.NoErrors();
	}

	[Fact]
	public void AimButtonReleaseAndRightMouseToggleAimMode () {
		Host.Play();
		TP_Controller controller = Host.Player.GetComponent<TP_Controller>();
		int events = 0;
		controller.OnAimButtonEvent += () => events++;

		// Aim mode toggles when the button is released, not when it is pressed.
		Host.Send("AimButton", "OnPress", true);
		Assert.False(controller.AimMode);
		Host.Send("AimButton", "OnPress", false);
		Assert.True(controller.AimMode);

		// Mouse button 1 turns aim mode off again, and the handler has counted two events in all.
		Engine.MouseButton(1, true);
		Host.Frames(1);
		Assert.False(controller.AimMode);
		Assert.Equal(2, events);
		Host.NoErrors();
	}
}
