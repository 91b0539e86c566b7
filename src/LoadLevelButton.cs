/*
 * Loads the scene at index LevelToLoad when its GUITexture is clicked on desktop or touched
 * elsewhere, hit-testing the pointer against the texture each Update. On touch devices it also
 * tints the texture DownColor when a touch starts. The colour saved in Awake comes back when any
 * touch ends or is cancelled.
 */
using UnityEngine;

public class LoadLevelButton : MonoBehaviour 
{
	public int LevelToLoad;
	public Color DownColor;
	
	private Color originalColor;
	private GUITexture gui;
	public GUITexture GUI
	{
		get
		{
			return gui;
		}
		set
		{
			gui = value;
		}
	}

	private bool debug_MouseEnabled;
	
	// Use this for initialization
	void Awake () 
	{
		gui = GetComponent<GUITexture>();
		originalColor = gui.color;

		if (SystemInfo.deviceType == DeviceType.Desktop)
		{
			debug_MouseEnabled = true;
		}
		else
		{
			debug_MouseEnabled = false;
		}
	}

	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () 
	{
		if (debug_MouseEnabled)
		{
			if (Input.GetMouseButtonDown(0) && gui.HitTest(Input.mousePosition))
			{
				// LoadLevel takes effect at the end of the frame, so the rest of this Update still
				// runs.
				Application.LoadLevel(LevelToLoad);
			}
		}
		else
		{
			Touch touch;
			for(int i = 0; i < Input.touchCount; i++)
			{
				touch = Input.GetTouch(i);
				if (touch.phase == TouchPhase.Began && gui.HitTest(touch.position))
				{
					Application.LoadLevel(LevelToLoad);
					gui.color = DownColor;
				}

				// Any touch that ends restores the colour, even one that never touched this
				// button.
				if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
				{
					gui.color = originalColor;
				}
			}
		}
	}
}
