// The pause menu and daily goals in the level, and the main menu scene.
using UnityEngine;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Reads the manager's live array on each use, so once goals are replaced Goals[0] is the new
	/// goal.
	/// </summary>
	static DailyGoal[] Goals { get { return DailyGoalManager.Instance.Goals; } }

	/// <summary>
	/// Overwrites the goal's fields in place, so a test can pick its type, target, reward and
	/// completion.
	/// </summary>
	static void SetGoal (int i, DailyGoal.GoalType type, int target, int reward, bool completed) {
		Goals[i].Type = type;
		Goals[i].Target = target;
		Goals[i].Reward = reward;
		Goals[i].Completed = completed;
	}

	[Fact]
	public void PauseMenuOpensPausedAndClosesBackToPlay () {
		Host.Play();
		Host.Seconds(0.4f);
		Assert.Null(GameObject.Find("PauseMenu"));
		LevelStats.Score = 12345;
		for (int i = 0; i < Goals.Length; i++) SetGoal(i, DailyGoal.GoalType.Score, 100, 10, true);

		// Pausing stops time with timeScale 0, hides the pause button and the HUD, and shows the
		// score with a thousands separator.
		Host.Send("PauseButton", "OnClick");
		Assert.Equal(GameState.Pause, PlayerManager.State);
		Assert.Equal(0f, Time.timeScale);
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.Null(GameObject.Find("HUD"));
		Assert.Equal("12,345", Host.Find<GUIText>("PauseScoreText").text);
		// With every goal completed, the bonus label reads +500 and the completed sprite replaces
		// the default one.
		Assert.Equal("+500", Host.Find<UILabel>("BonusText").text);
		Assert.True(Host.Find<UISprite>("BonusCompleted").enabled);
		Assert.False(Host.Find<UISprite>("BonusDefault").enabled);
		Assert.Equal(Goals[0].Description, Host.Find<DailyGoal_Controller>("Goals").ObjectiveText[0].text);

		Host.Send("CloseButton", "OnClick");
		Assert.Equal(GameState.Play, PlayerManager.State);
		Assert.Equal(1f, Time.timeScale);
		Assert.NotNull(GameObject.Find("PauseButton"));
		Assert.NotNull(GameObject.Find("HUD"));
		// After closing, the pause menu is still found 0.2 s later and is gone after 0.4 s.
		Host.Seconds(0.2f);
		Assert.NotNull(GameObject.Find("PauseMenu"));
		Host.Seconds(0.2f);
		Assert.Null(GameObject.Find("PauseMenu"));

		SetGoal(1, DailyGoal.GoalType.Score, 20000, 10, false);
		// OnApplicationPause(true) sent to the pause button pauses just as a click does; goal 1 is
		// now unmet, so the bonus sprite is off.
		Host.Send("PauseButton", "OnApplicationPause", true);
		Assert.Equal(GameState.Pause, PlayerManager.State);
		Assert.False(Host.Find<UISprite>("BonusCompleted").enabled);

		Host.Send("CloseButton", "OnClick");
		// Raising the score to goal 1's target of 20000 between pauses turns the bonus on when the
		// menu opens again, so the goals are checked each time it opens.
		LevelStats.Score = 20000;
		Host.Send("PauseButton", "OnClick");
		Assert.True(Host.Find<UISprite>("BonusCompleted").enabled);
		Host.NoErrors();
	}

	[Fact]
	public void MainMenuButtonClosesThePauseMenuAndKillsThePlayer () {
		Host.Play();
		Host.Send("PauseButton", "OnClick");
		Host.Send("MainMenuButton", "OnClick");
		// Leaving for the main menu sets timeScale back to 1 at once; the player still lives at
		// 0.4 s, and by 0.6 s it is gone with health 0 and the game over screen up.
		Assert.Equal(1f, Time.timeScale);
		Host.Seconds(0.4f);
		Assert.Equal(GameState.Play, PlayerManager.State);
		Assert.NotNull(GameObject.FindWithTag("Player"));
		Host.Seconds(0.2f);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Equal(0, PlayerHealth.Instance.CurHealth);
		Assert.NotNull(GameObject.Find("GameOver"));
		Host.NoErrors();
	}

	[Fact]
	public void GoalsPopupShowsTheGoalsAndItsCloseButtonsHideIt () {
		Host.Play();
		SetGoal(0, DailyGoal.GoalType.HandbagKills, 4, 1250, false);
		SetGoal(1, DailyGoal.GoalType.Distance, 100, 250, false);
		// 4 of 4 handbag kills complete goal 0 and fill its bar; 50 of 100 distance fills goal 1's
		// bar half way, to 0.5.
		LevelStats.EnemiesKilledWithHandbag = 4;
		LevelStats.DistanceTravelled = 50;
		Host.Send("PauseButton", "OnClick");
		Host.Send("GoalsShow", "OnClick");
		Assert.NotNull(GameObject.Find("GoalsPopup"));
		Assert.Equal("Kill 4 enemies with the handbag", Host.Find<UILabel>("GoalsGoal0").text);
		Assert.Equal("1,250", Host.Find<UILabel>("GoalsReward0").text);
		Assert.True(Goals[0].Completed);
		Assert.Equal(1f, Host.Find<UISlider>("GoalsBar0").sliderValue);
		Assert.Equal(0.5f, Host.Find<UISlider>("GoalsBar1").sliderValue);

		Host.Send("GoalsClose", "OnClick");
		Assert.Null(GameObject.Find("GoalsPopup"));

		Host.Send("GoalsShow", "OnClick");
		// A mouse release at (1120, 620) also closes the popup and plays the button sound.
		Engine.MousePosition = new Vector3(1120, 620, 0);
		Engine.MouseButton(0, false);
		Host.Frames(1);
		Assert.Null(GameObject.Find("GoalsPopup"));
		Assert.True(Host.Find<AudioSource>("ButtonAudio").isPlaying);

		// A manager built from scratch sees the first goal's description, completion and reward,
		// so these changes outlive the live instance.
		DailyGoalManager reread = new DailyGoalManager();
		Assert.Equal(Goals[0].Description, reread.Goals[0].Description);
		Assert.True(reread.Goals[0].Completed);
		Assert.Equal(1250, reread.Goals[0].Reward);
		Host.NoErrors();
	}

	[Fact]
	public void GameOverGoalsPopupPaysCompletedGoalsAndReplacesThem () {
		Host.Play();
		SetGoal(0, DailyGoal.GoalType.HandbagKills, 2, 500, false);
		SetGoal(1, DailyGoal.GoalType.Score, 100000, 250, true);
		SetGoal(2, DailyGoal.GoalType.Score, 100000, 250, false);
		DailyGoal paid = Goals[0];
		LevelStats.EnemiesKilledWithHandbag = 2;
		// Goal 0 is met by the 2 handbag kills of this run and goal 1 was met already, so 500 +
		// 250 = 750 is paid; goal 2 stays unmet.
		PlayerHealth.Instance.AdjustCurrentHealth(-100);
		Host.Frames(1);
		Host.Send("GameOverGoalsShow", "OnClick");
		Host.Frames(1);
		Assert.Equal(750, GameOver_Score.Instance.goalsScore);
		UILabel earned = Host.Find<UILabel>("GameOverGoalsEarned");
		// Each paid goal counts up over about 2 s: the first from 0 to 2 s, the second from 2 to 4
		// s.
		Host.Seconds(1);
		// Half way through the first goal: half of its 500.
		Assert.InRange(int.Parse(earned.text), 240, 250);
		Host.Seconds(1.1f);
		// By 2.1 s the first paid goal has been replaced by a new unmet one, and the score shows
		// the 750.
		Assert.NotSame(paid, Goals[0]);
		Assert.False(Goals[0].Completed);
		Assert.Equal(Goals[0].Description, Host.Find<UILabel>("GameOverGoalsGoal0").text);
		Assert.Equal("750", Host.Find<UILabel>("GameOverScoreText").text);
		Host.Seconds(0.9f);
		// Half way through the second: 500 and half of its 250.
		Assert.InRange(int.Parse(earned.text), 615, 625);
		// The popup stays at least 2 more seconds and is gone within 2.1 s after that.
		Host.Seconds(2);
		Assert.NotNull(GameObject.Find("GameOverGoalsPopup"));
		Host.Seconds(2.1f);
		Assert.Null(GameObject.Find("GameOverGoalsPopup"));
		Host.NoErrors();
	}

	[Fact]
	public void MainMenuShowsScoreRankAndScreens () {
		// With PlayerPrefs cleared, the menu starts the total at 5,000 and saves it; the rank
		// shown for that total is 3.
		Host.Load(Scenes.MainMenu);
		Host.Frames(1);
		MainMenu_Manager menu = MainMenu_Manager.Instance;
		Assert.Equal("5,000", Host.Find<UILabel>("ScoreLabel").text);
		Assert.Equal(5000, PlayerPrefs.GetInt("total_score"));
		Assert.Equal(5000, menu.TotalScore);
		Assert.Equal("3", Host.Find<UILabel>("RankLabel").text);

		// ChangeTotalScore adds to the total and saves it: 5000 + 1500 = 6500.
		menu.ChangeTotalScore(1500);
		Assert.Equal("6,500", Host.Find<UILabel>("ScoreLabel").text);
		Assert.Equal(6500, PlayerPrefs.GetInt("total_score"));

		Camera preview = Host.Find<Camera>("PreviewCamera");
		// Program's send command calls ChangeState with the state's name; the shop hides the
		// preview camera and the lobby, and going back to the lobby brings both back.
		Program.Run("send MenuManager ChangeState Shop");
		Assert.False(preview.enabled);
		Assert.Null(GameObject.Find("Lobby"));
		Assert.NotNull(GameObject.Find("Shop"));
		Assert.Equal(MainMenu_Manager.MenuState.Shop, menu.ActiveScreen.state);
		Program.Run("send MenuManager ChangeState Lobby");
		Assert.True(preview.enabled);
		Assert.NotNull(GameObject.Find("Lobby"));
		Assert.Null(GameObject.Find("Shop"));
		Host.NoErrors();
	}

	[Fact]
	public void LevelButtonsLoadTheLevel () {
		Host.Load(Scenes.MainMenu);
		// A press at (10, 10) hits no level button; at (600, 340) it loads the level, where the
		// loading screen shows.
		Engine.MousePosition = new Vector3(10, 10, 0);
		Engine.MouseButton(0, true);
		Host.Frames(1);
		Assert.Equal(Scenes.MainMenu, Application.loadedLevel);
		Engine.MousePosition = new Vector3(600, 340, 0);
		Engine.MouseButton(0, true);
		Host.Frames(1);
		Assert.Equal(Scenes.Level, Application.loadedLevel);
		Assert.NotNull(GameObject.Find("LoadingScreen"));

		Host.Load(Scenes.MainMenu, DeviceType.Handheld);
		// On a handheld device, a touch that begins at the same point does the same.
		Engine.Touch(0, 600, 340, TouchPhase.Began);
		Host.Frames(1);
		Assert.Equal(Scenes.Level, Application.loadedLevel);

		Host.Load(Scenes.MainMenu);
		Host.Frames(1);
		// The Levels screen's Level1 button has loaded the level by the next frame.
		Program.Run("send MenuManager ChangeState Levels");
		Program.Run("send Level1 OnClick");
		Program.Run("frames 1");
		Assert.Equal(Scenes.Level, Application.loadedLevel);
		Host.NoErrors();
	}

	[Fact]
	public void QuitButtonSoundAndWideScreenShift () {
		Host.Load(Scenes.MainMenu);
		// At width 1280 the title and logo sit 88 pixels further right than at 1024 (88 against 0,
		// 108 against 20); the level is reloaded so the scene picks up the new width.
		Assert.Equal(88f, Host.Find<GUIText>("Title").pixelOffset.x);
		Assert.Equal(108f, Host.Find<GUITexture>("Logo").pixelInset.x);
		AudioClip clip = new AudioClip("click", 0.5f);
		MainMenu_ButtonAudio.Instance.PlayClip(clip);
		Assert.Same(clip, Host.Find<AudioSource>("ButtonAudio").clip);
		Assert.True(Host.Find<AudioSource>("ButtonAudio").isPlaying);
		Host.Frames(1);
		Assert.False(Engine.QuitRequested);
		// Holding Escape asks to quit within one frame, which Engine.QuitRequested records.
		Engine.Keys.Add(KeyCode.Escape);
		Host.Frames(1);
		Assert.True(Engine.QuitRequested);

		Screen.width = 1024;
		Engine.LoadLevel(Scenes.MainMenu);
		Assert.Equal(0f, Host.Find<GUIText>("Title").pixelOffset.x);
		Assert.Equal(20f, Host.Find<GUITexture>("Logo").pixelInset.x);
		Host.NoErrors();
	}

	[Fact]
	public void ShopInfoPopupShowsTheItemsLevelAndTheArrowPlays () {
		Host.Load(Scenes.MainMenu, prefs: () => PlayerPrefs.SetInt("Pistol_upgrade_level", 1));
		Host.Frames(1);
		MainMenu_Manager.Instance.ChangeState(MainMenu_Manager.MenuState.Shop);
		iTweenEvent arrow = Host.Find<iTweenEvent>("SwipeArrow");
		// Entering the shop plays the swipe arrow; its 1 s duration is over by 1.1 s, and entering
		// the shop again restarts it.
		Assert.True(arrow.playing);
		Assert.Null(GameObject.Find("ItemName"));

		Host.Send("Pistol", "OnClick");
		Host.Send("InfoButton", "OnClick");
		// Upgrade level 1 from prefs lights the pistol's level 1 sprite and not its level 0
		// sprite.
		Assert.True(Host.Find<UISprite>("PistolLevel1").enabled);
		Assert.False(Host.Find<UISprite>("PistolLevel0").enabled);
		Assert.Equal("Pistol", Host.Find<UILabel>("ItemName").text);
		Assert.Equal("A light gun that fires four rounds a second.", Host.Find<UILabel>("ItemDescription").text);
		Host.Send("InfoClose", "OnClick");
		Assert.Null(GameObject.Find("ItemName"));

		Host.Seconds(1.1f);
		Assert.False(arrow.playing);
		MainMenu_Manager.Instance.ChangeState(MainMenu_Manager.MenuState.Lobby);
		MainMenu_Manager.Instance.ChangeState(MainMenu_Manager.MenuState.Shop);
		Assert.True(arrow.playing);
		Host.NoErrors();
	}

	[Fact]
	public void BuyingAWeaponSlotTakesThePriceAndStaysUnlocked () {
		Host.Load(Scenes.MainMenu, prefs: () => PlayerPrefs.SetInt("total_score", 4999));
		Host.Frames(1);
		MainMenu_Manager.Instance.ChangeState(MainMenu_Manager.MenuState.Shop);
		Host.Send("WeaponSlot1", "OnClick");
		// At 4999 the purchase is refused: the total is unchanged, the buy panel stays open and
		// the slot stays locked; one more point makes 5000, which the purchase takes in full.
		Host.Send("Buy", "OnClick");
		Assert.Equal(4999, MainMenu_Manager.Instance.TotalScore);
		Assert.NotNull(GameObject.Find("BuyPanel"));
		Assert.False(Host.Find<MainMenu_WeaponSlot>("WeaponSlot1").Unlocked);

		MainMenu_Manager.Instance.ChangeTotalScore(1);
		Host.Send("Buy", "OnClick");
		Assert.Equal(0, MainMenu_Manager.Instance.TotalScore);
		Assert.Null(GameObject.Find("BuyPanel"));

		// After a reload the slot stays unlocked and the total stays 0 rather than going back to
		// the 5,000 start, and clicking the slot no longer opens the buy panel.
		Engine.LoadLevel(Scenes.MainMenu);
		Host.Frames(1);
		MainMenu_Manager.Instance.ChangeState(MainMenu_Manager.MenuState.Shop);
		Assert.True(Host.Find<MainMenu_WeaponSlot>("WeaponSlot1").Unlocked);
		Assert.Equal(0, PlayerPrefs.GetInt("total_score"));
		Host.Send("WeaponSlot1", "OnClick");
		Assert.Null(GameObject.Find("BuyPanel"));
		Host.NoErrors();
	}

	[Fact]
	public void RestoreButtonLogsTheStoresAnswer () {
		Host.Load(Scenes.MainMenu);
		// The store here always reports a failed restore, and the button logs its message.
		Host.Send("RestorePurchases", "OnClick");
		Assert.Contains("restore failed with message: no purchases to restore", Engine.Log);
		Host.NoErrors();
	}

	[Fact]
	public void SmsCreditAddsToTheSavedTotal () {
		Host.Load(Scenes.MainMenu, prefs: () => PlayerPrefs.SetInt("total_score", 100));
		// Adds an smscredit object to the loaded menu; one frame later the saved total is 100 +
		// 999999 = 1000099 and the score label shows it.
		Engine.Build(() => Scenes.Add<smscredit>("SmsCredit"));
		Host.Frames(1);
		Assert.Equal(1000099, PlayerPrefs.GetInt("total_score"));
		Assert.Equal("1,000,099", Host.Find<UILabel>("ScoreLabel").text);
		Host.NoErrors();
	}
}
