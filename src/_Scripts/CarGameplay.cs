/*
 * Sets up a level from saved PlayerPrefs. Start reads the level number, finds the scene's
 * UIHandler, and loads the track and both trains through components on the same object. It marks
 * level 1 as the tutorial and raises the static GameStart flag, which levelEndStatus lowers. The
 * horn flags pair up: checkHorn arms an area and clears any earlier press, and blowHorn records
 * one.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class CarGameplay : MonoBehaviour
{
	public int currentlevel;
	public GameObject MainPlayer;
	public GameObject EnemyTrain;
	public GameObject[] parkingArea;
	public float speedLimit;
	public bool hornPressed;
	public bool HornAreaActive;
	public bool _tutactive;
	public static bool GameStart;
	public Text speedLimitText;
	UIHandler uiHandler;

	// Use this for initialization
	void Start ()
	{
		currentlevel = PlayerPrefs.GetInt ("CurrentLevel");
		uiHandler = (UIHandler)FindObjectOfType (typeof(UIHandler));
		GetComponent<loadGameBg> ().loadTrack ();
		LoadTrain loadTrain = GetComponent<LoadTrain> ();
		// Level numbers start at 1, so the level is passed minus one; for example, level 3 passes
		// 2.
		loadTrain.loadVehicle (PlayerPrefs.GetInt ("SelectedTrain"), currentlevel - 1);
		loadTrain.LoadEnemyTrain ();
		_tutactive = (currentlevel == 1);
		GameStart = true;
	}

	public IEnumerator deductcoin(int coins){
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - coins);
		uiHandler.showMsg (coins + " coins deducted");
		yield break;
	}

	public void checkHorn(){
		HornAreaActive = true;
		hornPressed = false;
	}

	public void blowHorn(){
		hornPressed = true;
	}

	public void updateSpeedLimit(){
		speedLimitText.text = speedLimit.ToString ();
	}

	public void levelEndStatus(int status){
		GameStart = false;
		if (status == 1) {
			uiHandler.showMsg ("Time is up");
		}
	}
}
