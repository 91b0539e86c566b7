/*
 * On Start, adds hoeMushUNid to the menu manager's total score and writes the resulting total to
 * the total_score key.
 */
using UnityEngine;

public class smscredit : MonoBehaviour {
	public int hoeMushUNid = 999999;
	void Awake () {
	}
	
	// Use this for initialization
	void Start () {
					MainMenu_Manager.Instance.ChangeTotalScore(hoeMushUNid);	
		PlayerPrefs.SetInt("total_score", MainMenu_Manager.Instance.TotalScore);
		PlayerPrefs.Save();
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
