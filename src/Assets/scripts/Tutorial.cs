/*
 * On level 1, all buttons and the slider are locked, and the tutorial shows hint steps that unlock
 * them one by one. deactivate ends the tutorial.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Tutorial : MonoBehaviour {
	int level;
	public GameObject[] pointer;
	public GameObject msg_bar;
	public Text msg;
	public GameObject bttn;
	int i;
	public Button[] buttns;
	public Slider slider;
	CarGameplay _cargameplay;

	// Use this for initialization
	void Start () {
		level = PlayerPrefs.GetInt ("CurrentLevel");
		i = 0;
		// The level comes from PlayerPrefs, and any other level skips the tutorial and leaves the
		// controls unlocked.
		if (level == 1) {
			for (int x = 0; x < buttns.Length; x++) {
				buttns [x].interactable = false;
			}
			slider.interactable = false;
			StartCoroutine (StartTutorial ());
		}
		_cargameplay = (CarGameplay)FindObjectOfType (typeof(CarGameplay));
	}

	// Update is called once per frame
	void Update () {
		
	}

	IEnumerator StartTutorial(){
		yield return new WaitForSeconds (3.8f);
		msg.text = "Touch camera icon to change camera view ";
		msg_bar.SetActive (true);
		pointer [0].SetActive (true);
		buttns [0].interactable = true;
	}

	/// <summary>
	/// Each call advances one step: steps 1 and 2 swap pointers and text, and step 3 deactivates.
	/// Later calls change nothing.
	/// </summary>
	public void next(){
		i++;
		if (i == 1) {
			pointer [1].SetActive (false);
			pointer [2].SetActive (true);
			msg.text = "Total number of Station Parkings left to reached";
		} else if (i == 2) {
			pointer [2].SetActive (false);
			pointer [3].SetActive (true);
			msg.text = "Keep an eye on speed to avoid collisions";
		} else if (i == 3) {
			
			deactivate ();
		}
	}

	public void deactivate(){
		transform.gameObject.SetActive (false);
		_cargameplay._tutactive = false;
		slider.interactable = true;
		for (int x = 0; x < buttns.Length; x++) {
			buttns [x].interactable = true;
		}
	}
}
