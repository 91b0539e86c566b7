/*
 * Offers a paid revive after death, but only when the "revive_equiped" preference exists;
 * otherwise the component disables itself and is not registered as PlayerHealth's ReviveScript.
 * ShowReviveMenu hides the in-game anchors and prices the revive. It also starts a countdown
 * coroutine that ends in game over unless a button is pressed first. OnPlayerRevive spends money
 * from the "total_score" preference, restores the player, camera, health and armor, and kills or
 * heals living enemies. OnCancelRevive goes straight to game over, and both stop the countdown
 * with StopAllCoroutines.
 */
using UnityEngine;
using System.Collections;

public class HUD_RevivePlayer : MonoBehaviour {

    public HUD_IngameButton RevivePlayerButton;
    public HUD_IngameButton CancelReviveButton;
    public UILabel PriceText;
    public UILabel ReviveTimeCounter;
    public UISprite Background;
    public UISprite NotEnoughCash;
    public UILabel NatInafKesh;

    public float ReviveTime = 5;
    public int RevivePrice = 200;
    private int reviveCount;
    /// <summary>
    /// Number of revives bought in this component's lifetime; it drives the price.
    /// </summary>
    public int ReviveCount { get { return reviveCount; } }

    private int _actualRevivePrice;

    private int totalMoney;
    private WeaponSelection weaponSelection;

    void Awake()
    {
        if (!weaponSelection)
        {
            weaponSelection = GameObject.FindWithTag("Player").GetComponent<WeaponSelection>();
        }
    }

	// Use this for initialization
	void Start () 
    {
        reviveCount = 0;
        HideReviveMenu();

        RevivePlayerButton.onClick += OnPlayerRevive;
        CancelReviveButton.onClick += OnCancelRevive;

        //get score
        if (PlayerPrefs.HasKey("total_score"))
        {
            // Money is read once here and afterwards only changed by revive purchases.
            totalMoney = PlayerPrefs.GetInt("total_score");
        }
        else
        {
            totalMoney = 0;
        }

        //check if equipment 
        if (PlayerPrefs.HasKey("revive_equiped"))
        {
            PlayerHealth.Instance.ReviveScript = this;
        }
        else
        {
            // Without the equipped key the component disables itself and never becomes
            // PlayerHealth's ReviveScript.
            enabled = false;
        }
	}

    void OnDestroy()
    {
        RevivePlayerButton.onClick -= OnPlayerRevive;
        CancelReviveButton.onClick -= OnCancelRevive;
    }

    public void ShowReviveMenu()
    {
        //Disable ingame elements
        foreach (HUD_IngameAnchor a in HUD_IngameAnchor.anchorList)
        {
            a.DisableAnchor();
        }

        PlayerHealth.Instance.YouDied.enabled = false;

        Background.enabled = true;
        CancelReviveButton.enabled = true;
        // The price grows with the square of revives already used: with RevivePrice 200 it is 0
        // for the first, 200 for the second, 800 for the third and 1800 for the fourth.
        _actualRevivePrice = RevivePrice * (reviveCount * reviveCount);
        PriceText.text = _actualRevivePrice.ToString();
        PriceText.enabled = true;
        ReviveTimeCounter.enabled = true;

        // The countdown runs whether or not the player can afford the revive.
        StartCoroutine(HideMenuAfterDelay());

        // Cancel is always offered; the revive button appears only when the price is affordable,
        // otherwise the not-enough-cash sprite and NatInafKesh label show.
        if (_actualRevivePrice <= totalMoney)
        {
            RevivePlayerButton.gameObject.SetActive(true);
            CancelReviveButton.gameObject.SetActive(true);

            NotEnoughCash.enabled = false;
            NatInafKesh.enabled = false;
        }
        else
        {
            RevivePlayerButton.gameObject.SetActive(false);
            CancelReviveButton.gameObject.SetActive(true);

            NotEnoughCash.enabled = true;
            NatInafKesh.enabled = true;
        }
    }

    public void HideReviveMenu()
    {
        Background.enabled = false;
        RevivePlayerButton.gameObject.SetActive(false);
        NotEnoughCash.enabled = false;
        NatInafKesh.enabled = false;
        CancelReviveButton.gameObject.SetActive(false);

        PriceText.enabled = false;
        ReviveTimeCounter.enabled = false;
    }

    IEnumerator HideMenuAfterDelay()
    {
        float  secondsLeft = ReviveTime;
        // With ReviveTime 5 the counter shows 5, 4, 3, 2, 1, 0, waiting one second after each, so
        // game over follows about six seconds after the menu opens.
        while (secondsLeft >= 0)
        {
            ReviveTimeCounter.text = ((int)secondsLeft).ToString();
            yield return new WaitForSeconds(1);
            secondsLeft--;
        }

        HideReviveMenu();
        PlayerHealth.Instance.EnterGameOver();
    }

    void OnPlayerRevive()
    {
        // Stops the countdown so it cannot send the revived player into game over.
        StopAllCoroutines();

        totalMoney -= _actualRevivePrice;
        // Saving at once keeps the deducted money even if the game quits before the level ends.
        PlayerPrefs.SetInt("total_score", totalMoney);
        PlayerPrefs.Save();

        // The count rises after payment, so the next price uses the new count.
        reviveCount++;

        HideReviveMenu();
        PlayerManager.State = GameState.Play;

        PlayerHealth.Instance.YouDied.enabled = false;
        PlayerHealth.Instance.Ragdoll.gameObject.SetActive(false);
        PlayerHealth.Instance.Ragdoll.enabled = false;
        // Hands view and audio back from the death camera to the main camera.
        PlayerHealth.Instance.MainCam.enabled = true;
        PlayerHealth.Instance.deathCamera.DisableCamera();
        PlayerHealth.Instance.MainCam.GetComponent<AudioListener>().enabled = true;
        PlayerHealth.Instance.AdjustCurrentHealth(PlayerHealth.Instance.maxHealth);
        PlayerHealth.Instance.Armor.AdjustCurrentArmor(PlayerHealth.Instance.Armor.MaxArmor);
        PlayerHealth.Instance.Armor.Recharge();

        PlayerHealth.Instance.gameObject.SetActive(true);
        PlayerHealth.Instance.Armor.PlayArmorDepleted();

        // The player restarts with weapon slot 0 and gets an ammo pack at their position.
        weaponSelection.SelectWeapon(0);
        AmmoPickupController.Instance.SpawnRandomPack(PlayerHealth.Instance.transform.position);

        foreach (IEnemy e in EnemyManager.Instance.EnemyList)
        {
            // Only enemies still alive and past their spawn state are touched; during a boss event
            // they are healed to full instead of killed.
            if (e.HealthScript.CurHealth > 0 && e.ControllerScript.State != EnemyController.EnemyState.Spawn)
            {
                if (EnemySpawnManager.Instance.bossEvent)
                {
                    e.HealthScript.AdjustCurrentHealth(e.HealthScript.MaxHealth);
                }
                else
                    e.HealthScript.Kill();
            }
        }

        //Enable ingame elements
        foreach (HUD_IngameAnchor a in HUD_IngameAnchor.anchorList)
        {
            // Shows the anchors hidden by ShowReviveMenu and by the death handler again.
            a.EnableAnchor();
        }
    }

    void OnCancelRevive()
    {
        StopAllCoroutines();
        HideReviveMenu();
        PlayerHealth.Instance.EnterGameOver();
    }
}
