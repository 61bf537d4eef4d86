/*
 * Counts the static timeLeft down from _timer while CarGameplay.GameStart is true and shows its
 * whole-second floor in the attached Text, for example 12.7 as " 12".
 */
using UnityEngine;
using UnityEngine.UI;

public class timer : MonoBehaviour
{
	string timedis;
	float sec;
	public float _timer;
	int min, hou;

	public static float timeLeft;
	public bool startime = true;

	private CarGameplay carGameplay;
	Text Timer;

	// Use this for initialization
	void Start ()
	{
		timeLeft = _timer;
		sec = 0.0f;
		min = 0;
		hou = 0;
		startime = true;
		Timer = GetComponent<Text> ();

		carGameplay = (CarGameplay)FindObjectOfType (typeof(CarGameplay));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if (CarGameplay.GameStart == true) {
			timeLeft -= Time.deltaTime;

			// Once at or below zero, levelEndStatus(1) is called again every frame until GameStart
			// turns false.
			if (timeLeft <= 0) {
				carGameplay.levelEndStatus (1);
			}

		}
		
		if (startime == true) {
			sec += Time.deltaTime;	
			if (Mathf.Floor (sec) >= 60) {
				sec = 0;
				min = min + 1;
			}
			if (min >= 60) {
				min = 0;
				hou = hou + 1;
			}
			timedis = Mathf.Floor (timeLeft).ToString ();

			Timer.text = " " + timedis;
		}
	}
}
