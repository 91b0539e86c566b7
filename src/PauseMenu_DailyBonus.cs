/*
 * Each time the pause menu opens, counts the completed goals in DailyGoalManager.Instance. The
 * completed sprite shows only when every goal is done; otherwise the default sprite shows. The
 * label always shows the fixed bonus of 500.
 */
using UnityEngine;

public class PauseMenu_DailyBonus : MonoBehaviour {

	public UILabel BonusText;

    public UISprite DefaultTexture, CompletedTexture;

    void Awake()
    {
        PauseMenu_OpenButton.onOpenPauseMenu += SetBonusDisplay;
    }

    void OnDestroy()
    {
        PauseMenu_OpenButton.onOpenPauseMenu -= SetBonusDisplay;
    }

    void SetBonusDisplay()
    {
        int completed = 0;
        for (int i = 0; i < DailyGoalManager.Instance.Goals.Length; i++)
        {   
            if (DailyGoalManager.Instance.Goals[i].Completed == true)
            {
                completed++;
            }
        }

        int bonus = 500;

        // "n0" adds group separators and no decimals in the current culture: 500 reads "+500",
        // 1500 would read "+1,500" in an English culture.
        BonusText.text = "+" + string.Format("{0:n0}", bonus);

        // With an empty goal array, 0 >= 0 holds and the completed sprite shows.
        if (completed >= DailyGoalManager.Instance.Goals.Length)
        {
            CompletedTexture.enabled = true;
            DefaultTexture.enabled = false;
        }
        else
        {
            CompletedTexture.enabled = false;
            DefaultTexture.enabled = true;
        }
    }
}
