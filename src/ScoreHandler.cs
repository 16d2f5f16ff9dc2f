/*
 * Keeps a fractional score, adds amount times Multiplier on each addScore call and redraws the
 * rounded-down value every frame.
 */
using UnityEngine;

public class ScoreHandler : MonoBehaviour {
	// Use this for initialization
	private float currentScore;
	private float multiplier = 1;
	public float Multiplier { get{ return multiplier; } set{multiplier = value; }}
	public int CurrentScore { get { return Mathf.FloorToInt(currentScore) ;} }
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		gameObject.GetComponent<GUIText>().text = Mathf.FloorToInt(currentScore).ToString() + " Spacepoints!";
	}
	public void addScore(float amount)
	{
	 	// With Multiplier 1.5, one call with 1 stores 1.5 and shows 1.
	 	currentScore += amount * multiplier;
	}
}
