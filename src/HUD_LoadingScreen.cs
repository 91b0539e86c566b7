/*
 * Holds the game paused behind a loading screen until the first mouse release on desktop or the
 * first touch start elsewhere. It then destroys itself, unloads unused assets and resumes play.
 * Each Update forces Pause and a zero time scale, so nothing else can resume the game while this
 * object exists.
 */
using UnityEngine;

public class HUD_LoadingScreen : MonoBehaviour {

    private bool debug_MouseEnabled;

	// Use this for initialization
	void Awake () 
    {
        // Frees assets no longer referenced as the loading screen appears.
        Resources.UnloadUnusedAssets();

        if (SystemInfo.deviceType == DeviceType.Desktop)
        {
            debug_MouseEnabled = true;
        }
        else
        {
            debug_MouseEnabled = false;
        }
	}

    void Update()
    {
        if (PlayerManager.State != GameState.Pause)
        {
            PlayerManager.State = GameState.Pause;
            Time.timeScale = 0f;
        }

        if (debug_MouseEnabled)
        {
            if (Input.GetMouseButtonUp(0))
            {
                Destroy(gameObject);
                Resources.UnloadUnusedAssets();

                PlayerManager.State = GameState.Play;
                Time.timeScale = 1f;
            }
        }
        else
        {
            Touch touch;
            for (int i = 0; i < Input.touchCount; i++)
            {
                touch = Input.GetTouch(i);

                // Destroy only takes effect at the end of the frame, so several touches beginning
                // in the same frame each repeat these steps with the same values.
                if (touch.phase == TouchPhase.Began)
                {
                    Destroy(gameObject);
                    Resources.UnloadUnusedAssets();

                    PlayerManager.State = GameState.Play;
                    Time.timeScale = 1f;
                }
            }
        }
    }
}
