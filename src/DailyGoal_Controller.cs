/// <summary>
/// Shows and updates progress on daily goals.
/// </summary>
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Fills the goal rows, where ObjectiveText, ProgressBars and MoneyText index i all belong to goal
/// i of DailyGoalManager, and animates completed goals being swapped for new ones while counting
/// their rewards up in earnedTotalText.
/// </summary>
public class DailyGoal_Controller : MonoBehaviour {


	public DailyGoal_Menu dailyGoalMenu;
	public UILabel[] ObjectiveText;
	public UISlider[] ProgressBars;
	public UILabel[] MoneyText;
	public UILabel earnedTotalText;

	public bool ShowProgressBars = true;
	public float changeGoalTime = 2f;

	private TweenScale[] _descriptionTweens;
	private bool _fieldsUpdated;
	private bool _fieldsSet;
	
	private Queue<int> _completedGoals; //for methodical processing of reds
	private int _earnedTotal;
	private int _earnedTemp; //earned reward from previous goals
	
	float _timer;

	public bool fieldsUpdated { get { return _fieldsUpdated; } }
	public bool fieldsSet { get { return _fieldsSet; } }

	#region Init methods
	void Awake () {
		// Rows refresh whenever the pause menu opens or the popup is shown.
		PauseMenu_OpenButton.onOpenPauseMenu += ShowFields;
		dailyGoalMenu.onShowPopup += ShowFields;

		_descriptionTweens = new TweenScale[ObjectiveText.Length];
		
		for(int i = 0; i < _descriptionTweens.Length; i++) {
			_descriptionTweens[i] = ObjectiveText[i].GetComponent<TweenScale>();
		}

		_completedGoals = new Queue<int>();
	}

	void Start () {
		_timer = 0;
		_earnedTotal = 0;
		_earnedTemp = 0;
	}

	void OnDestroy () {
		PauseMenu_OpenButton.onOpenPauseMenu -= ShowFields;
		dailyGoalMenu.onShowPopup -= ShowFields;
	}

	#endregion

	/// <summary>
	/// Refreshes every goal and its row: completed goals show a full bar, and rewards are formatted
	/// with group separators, so 12500 reads 12,500 in an English culture.
	/// </summary>
	void ShowFields () {
		/// <summary>
		/// Shows the fields.
		/// </summary>
		for(int i = 0; i < DailyGoalManager.Instance.Goals.Length; i++) {
			DailyGoalManager.Instance.Goals[i].Update();
			
			ObjectiveText[i].text = DailyGoalManager.Instance.Goals[i].Description;
			
			if(ShowProgressBars) {
				if (!DailyGoalManager.Instance.Goals[i].Completed) {
					ProgressBars[i].sliderValue = DailyGoalManager.Instance.Goals[i].Progress;
				}
				else {
					ProgressBars[i].sliderValue = 1;
				}
			}
		}
		
		for(int i = 0; i < MoneyText.Length; i++) {
			if(MoneyText[i] != null) {
				MoneyText[i].text = string.Format("{0:n0}",DailyGoalManager.Instance.Goals[i].Reward);
			}
		}
	}
	
	/// <summary>
	/// Must run before UpdateGoals: adds each completed goal's reward to the game-over goals score
	/// and queues its index for the swap animation.
	/// </summary>
	public void SetUpdateGoals()
	{
		/// <summary>
		/// Checks for the completed goal. Switches GUI to the rewards display. Selects new goal.
		/// </summary>
		_fieldsUpdated = false;

		for(int i = 0; i < DailyGoalManager.Instance.Goals.Length; i++) {
			if(DailyGoalManager.Instance.Goals[i].Completed) {
				GameOver_Score.Instance.goalsScore += DailyGoalManager.Instance.Goals[i].Reward;

				if(_completedGoals.Count == 0) { //the first goal's reward is counted up first
					_earnedTotal = DailyGoalManager.Instance.Goals[i].Reward;
				}

				_completedGoals.Enqueue(i);
				_timer = changeGoalTime; //restart timer
			}
		}
		
		Debug.Log("SetUpdateGoals(); t: " + Time.time);
		_fieldsSet = true;
	}

	/// <summary>
	/// Called every frame; each time the timer passes zero it swaps the next queued goal for a
	/// random new one and restarts the timer. Meanwhile the front goal's bar and reward drain
	/// toward 0: with changeGoalTime 2 and timer 0.5, the fraction is 0.75, so the bar shows 0.25
	/// and a 400 reward shows 100.
	/// </summary>
	public void UpdateGoals()
	{ 
		/// <summary>
		/// Progresesss GUI to the next random goals. Uses timer functionality.
		/// </summary>

		if (_completedGoals.Count <= 0) {
			// An empty queue marks the fields updated, which lets DailyGoal_Menu start its closing
			// countdown.
			_fieldsUpdated = true;
			return;
		}

		if(_timer < 0) {
			int id = _completedGoals.Dequeue();

			_earnedTemp = _earnedTotal;
			if(_completedGoals.Count > 0) { //the next goal's reward is counted up next
				_earnedTotal += DailyGoalManager.Instance.Goals[_completedGoals.Peek()].Reward;
			}

			// Reset before Play restarts the description's scale tween from its beginning.
			_descriptionTweens[id].Reset();

			DailyGoalManager.Instance.SetRandomGoal(id);
			
			ProgressBars[id].sliderValue = 0f;
			ObjectiveText[id].text = DailyGoalManager.Instance.Goals[id].Description;
			MoneyText[id].text = DailyGoalManager.Instance.Goals[id].Reward.ToString();

			_descriptionTweens[id].Play(true);

			_timer = changeGoalTime;//restart timer
		}

		if (_completedGoals.Count > 0) {

			ProgressBars [_completedGoals.Peek ()].sliderValue = Mathf.Lerp (1, 0, (1 - _timer / changeGoalTime));
			MoneyText [_completedGoals.Peek ()].text = "" + ((int)Mathf.Lerp (DailyGoalManager.Instance.Goals [_completedGoals.Peek ()].Reward, 0, (1 - _timer / changeGoalTime)));
			int temp = Mathf.FloorToInt (Mathf.Lerp (_earnedTemp, _earnedTotal, (1 - _timer / changeGoalTime)));
			earnedTotalText.text = string.Format ("{0:n0}", temp);
		}

		_timer-=Time.deltaTime;
	}
}
