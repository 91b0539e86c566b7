// Hits, the hit indicator, armor and its effects, death, revive, game over and the objective marker.
using System;
using UnityEngine;
using Xunit;

public class HealthTests {

	static PlayerHealth Health { get { return PlayerHealth.Instance; } }

	/// <summary>
	/// Looks the enemy up by name on each use; once it is gone or inactive, GameObject.Find gives
	/// null and this throws.
	/// </summary>
	static Transform Enemy { get { return GameObject.Find("Enemy").transform; } }

	/// <summary>
	/// The armor pref is written after Host.Load has cleared PlayerPrefs and before the level
	/// loads; the enemy is then moved to z = 50, and the exact health and armor figures in these
	/// tests rely on it landing no hits from there.
	/// </summary>
	static void PlayWith (string armor, Action prefs = null) {
		Host.Play(prefs: () => {
			if (armor != null) PlayerPrefs.SetString("armor_slot_armor", armor);
			if (prefs != null) prefs();
		});
		Enemy.position = new Vector3(0, 0, 50);
	}

	[Fact]
	public void EnemyHitsShowTheIndicatorOfTheirSide () {
		Host.Play();
		int hits = 0;
		Health.HitEvent += () => hits++;
		UISprite left = Host.Find<UISprite>("Left"), right = Host.Find<UISprite>("Right"), bottom = Host.Find<UISprite>("Bottom");
		// 1.1 s is 55 frames, enough for one enemy shot, which takes health from 100 to 95.
		Host.Seconds(1.1f);
		Assert.Equal(1, hits);
		Assert.Equal(95, Health.CurHealth);
		Assert.Equal(-5, Health.LastHitAmount);
		Assert.Same(GameObject.Find("Enemy").GetComponent<EnemyWeapon>(), Health.AttackerWeapon);
		Assert.Equal(-8f, Health.HitDirection.z, 3);
		// A hit from straight ahead, 8 units along z, lights none of the side or bottom
		// indicators.
		Assert.False(left.enabled || right.enabled || bottom.enabled);

		// With the enemy at x = -5 the next hit comes from the left; that indicator is lit and
		// goes out again within 0.6 s.
		Enemy.position = new Vector3(-5, 0, 0);
		Host.Seconds(1);
		Assert.Equal(2, hits);
		Assert.True(left.enabled);
		Assert.False(right.enabled || bottom.enabled);
		Host.Seconds(0.6f);
		Assert.False(left.enabled);
		Host.NoErrors();
	}

	[Fact]
	public void ArmorTakesHitsFirstAndRechargesWithItsEffect () {
		PlayWith("DamageArmor");
		GameObject player = Host.Player;
		PlayerArmor armor = Health.Armor;
		Assert.Same(player.transform, armor.transform.parent);
		// About five seconds into play the armor's effect is on: a 2.5 damage modifier on both the
		// gun and the melee weapon, and the armor texture on the first renderer.
		Host.Seconds(5.1f);
		GunController gun = player.GetComponentsInChildren<GunController>()[0];
		Assert.Equal(2.5f, gun.DamageModifier);
		Assert.Equal(2.5f, player.GetComponentsInChildren<Weapon_Melee>()[0].DamageModifier);
		Assert.Equal("ArmorTexture", player.GetComponentsInChildren<Renderer>()[0].sharedMaterial.GetTexture("_MainTex").name);

		// The 20 points of armor soak the first 20 of the 30 damage, so health loses only the
		// remaining 10 and ends at 90; empty armor also drops the modifier back to 1 and plays the
		// armor's sound.
		Health.AdjustCurrentHealth(-30);
		Assert.Equal(0, armor.CurArmor);
		Assert.Equal(90, Health.CurHealth);
		Assert.Equal(0f, Host.Find<UISlider>("ArmorBar").sliderValue);
		Assert.Equal(1f, gun.DamageModifier);
		Assert.True(armor.audio.isPlaying);

		// Recharge waits about five seconds after the armor empties: the modifier is still 1 after
		// 4.9 s, and after 5.1 s the armor is back at 20 with its bar full and the effect on.
		Host.Seconds(4.9f);
		Assert.Equal(1f, gun.DamageModifier);
		Host.Seconds(0.2f);
		Assert.Equal(20, armor.CurArmor);
		Assert.Equal(1f, Host.Find<UISlider>("ArmorBar").sliderValue);
		Assert.Equal(2.5f, gun.DamageModifier);
		Host.NoErrors();
	}

	[Fact]
	public void ReflectArmorTurnsEachHitBackOnTheAttacker () {
		PlayWith("ReflectArmor");
		Host.Seconds(5.1f);
		EnemyWeapon weapon = GameObject.Find("Enemy").GetComponent<EnemyWeapon>();
		// A 3-damage shot takes the armor from 20 to 17, and the enemy's health is checked at 70
		// afterward.
		weapon.damage = 3;
		weapon.Shoot(Health);
		Assert.Equal(70, GameObject.Find("Enemy").GetComponent<EnemyHealth>().CurHealth);
		Assert.Equal(17, Health.Armor.CurArmor);
		Host.NoErrors();
	}

	[Fact]
	public void SpeedArmorBoostsTheMotorUntilDepleted () {
		PlayWith("SpeedArmor");
		TP_Motor motor = Host.Player.GetComponent<TP_Motor>();
		Host.Seconds(5.1f);
		// The speed armor sets the motor's modifier to 10; a 20-point hit empties the armor and
		// the modifier falls to 0.
		Assert.Equal(10f, motor.SpeedModifier);
		Health.AdjustCurrentHealth(-20);
		Assert.Equal(0f, motor.SpeedModifier);
		Host.NoErrors();
	}

	[Fact]
	public void DeathHandsOverToTheDeathCameraAndGameOver () {
		PlayWith(null);
		int deaths = 0;
		Health.onDeath += () => deaths++;
		Camera main = Camera.main;
		Vector3 camPosition = main.transform.position;
		Health.AdjustCurrentHealth(-100);
		// A second hit after death must not raise onDeath again, so the count stays at 1.
		Health.AdjustCurrentHealth(-10);
		Assert.Equal(1, deaths);
		Assert.Equal(GameState.Pause, PlayerManager.State);
		Assert.True(Host.Find<UILabel>("YouDied").enabled);
		Assert.Equal("You died", Host.Find<UILabel>("YouDied").text);
		Assert.False(main.enabled || main.GetComponent<AudioListener>().enabled);
		Camera death = Host.Find<Camera>("DeathCamera");
		Assert.True(death.enabled && death.GetComponent<AudioListener>().enabled);
		// The death camera takes over at the main camera's z, and one frame later it faces along
		// +z.
		Assert.Equal(camPosition.z, death.transform.position.z);
		Assert.True(GameObject.Find("Ragdoll").GetComponent<Animation>().enabled);
		Assert.Null(GameObject.FindWithTag("Player"));
		Assert.Null(GameObject.Find("HUD"));
		Assert.Null(GameObject.Find("PauseButton"));
		Assert.NotNull(GameObject.Find("GameOver"));
		Host.Frames(1);
		Assert.True(death.transform.forward.z > 0.9f);
		Host.NoErrors();
	}

	[Fact]
	public void ReviveIsPricedByCountAndRestoresThePlayer () {
		PlayWith("DamageArmor", () => {
			PlayerPrefs.SetInt("revive_equiped", 1);
			PlayerPrefs.SetInt("total_score", 500);
		});
		Host.Seconds(1.1f);
		// With a revive equipped, the 200-point hit brings a revive offer instead of game over:
		// the first revive is free and the counter starts at 5.
		Health.AdjustCurrentHealth(-200);
		// The enemy is placed 8 units ahead; after the revive and one frame it has been removed.
		Enemy.position = new Vector3(0, 0, 8);
		Assert.Null(GameObject.Find("GameOver"));
		Assert.Equal("0", Host.Find<UILabel>("PriceText").text);
		Assert.Equal("5", Host.Find<UILabel>("ReviveTimeCounter").text);
		Assert.False(Host.Find<UISprite>("NotEnoughCash").enabled);

		Host.Send("ReviveButton", "OnClick");
		Assert.Equal(500, PlayerPrefs.GetInt("total_score"));
		Assert.Equal(GameState.Play, PlayerManager.State);
		Assert.Equal(100, Health.CurHealth);
		Assert.True(Camera.main == Host.Find<Camera>("Main Camera"));
		Assert.NotNull(GameObject.Find("HUD"));
		Assert.NotNull(GameObject.Find("PauseButton"));
		Host.Frames(1);
		Assert.Null(GameObject.Find("Enemy"));
		Assert.Equal(Health.Armor.MaxArmor, Health.Armor.CurArmor);

		Health.AdjustCurrentHealth(-200);
		// The price rises with each revive, 0 then 200 then 800; paying 200 of the 500 leaves 300,
		// so the third cannot be bought, the button is gone and the not-enough-cash sign shows.
		Assert.Equal("200", Host.Find<UILabel>("PriceText").text);
		Assert.NotNull(GameObject.Find("ReviveButton"));
		Host.Send("ReviveButton", "OnClick");
		Assert.Equal(300, PlayerPrefs.GetInt("total_score"));
		Health.AdjustCurrentHealth(-200);
		Assert.Equal("800", Host.Find<UILabel>("PriceText").text);
		Assert.Null(GameObject.Find("ReviveButton"));
		Assert.True(Host.Find<UISprite>("NotEnoughCash").enabled);
		Assert.Equal("Not enough cash", Host.Find<UILabel>("NotEnoughCashText").text);

		// Game over follows the third death after about six seconds: absent at 5.9 s, present at
		// 6.1 s.
		Host.Seconds(5.9f);
		Assert.Null(GameObject.Find("GameOver"));
		Host.Seconds(0.2f);
		Assert.NotNull(GameObject.Find("GameOver"));
		Host.NoErrors();
	}

	[Fact]
	public void LeavingGameOverAddsTheLevelScoreToTheTotal () {
		PlayWith(null, () => PlayerPrefs.SetInt("total_score", 1000));
		// The level's 300 points show on game over and are added to the saved 1000 when the press
		// at (600, 140) leaves for the main menu, giving 1300.
		LevelStats.Score = 300;
		Health.AdjustCurrentHealth(-100);
		Host.Frames(1);
		Assert.Equal("300", Host.Find<UILabel>("GameOverScoreText").text);
		Engine.MousePosition = new Vector3(600, 140, 0);
		Engine.MouseButton(0, true);
		Host.Frames(1);
		Assert.Equal(Scenes.MainMenu, Application.loadedLevel);
		Assert.Equal(1300, PlayerPrefs.GetInt("total_score"));
		Host.NoErrors();
	}

	[Fact]
	public void ObjectiveMarkerSitsOverTheObjectiveOrOnAnEdge () {
		// Twice the root's manual height: the edges lie at half of 2560 pixels times 0.5.
		Host.Play(prefs: () => { Screen.width = 2560; Screen.height = 1440; });
		TargetObjectiveHealth objective = Host.Find<TargetObjectiveHealth>("Objective");
		Transform marker = Host.Find<Transform>("Marker");
		Host.Frames(1);
		// The objective starts ahead and right of centre, so the marker sits inside the edges; it
		// is green at full health and red once health is 20, both at alpha 0.25.
		Assert.InRange(marker.localPosition.x, 1f, 300f);
		Assert.Equal(new Color(0, 1, 0, 0.25f), Host.Find<UISprite>("Marker").color);

		objective.CurHealth = 20;
		// With the objective behind, the marker is pinned to an edge: x = 5 puts it at +640, x =
		// -5 at -640.
		objective.transform.position = new Vector3(5, 0, -20);
		Host.Frames(1);
		Assert.Equal(640f, marker.localPosition.x);
		Assert.Equal(new Color(1, 0, 0, 0.25f), Host.Find<UISprite>("Marker").color);
		objective.transform.position = new Vector3(-5, 0, -20);
		Host.Frames(1);
		Assert.Equal(-640f, marker.localPosition.x);
		Host.NoErrors();
	}
}
