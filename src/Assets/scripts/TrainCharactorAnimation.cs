/*
 * Animates station passengers: resetPassengerPosition walks every child of the passengerIn and
 * passengerOut groups, and its mode number picks the action. Start saves each child's local
 * position. activeAnimation and deactiveAnimation must alternate, because each one flips the
 * shared animate flag, and Update moves walkers only while that flag is set.
 */
using UnityEngine;
using System.Collections;

public class TrainCharactorAnimation : MonoBehaviour {
	public GameObject[] passengerIn;
	public GameObject[] passengerOut;

	/// <summary>
	/// Filled in Start: row 0 holds passengerIn and row 1 holds passengerOut, and every loop walks
	/// rows, then groups, then children.
	/// </summary>
	public GameObject[][] passengerContainer=new GameObject[2][]; 
 	public GameObject[] triggerObj;

 	private bool animate;
	private Vector3[] passengerPostion;
	private int totalPassenger;

	void Start () {
		totalPassenger = 0;
		passengerContainer [0] = passengerIn;
		passengerContainer [1] = passengerOut;

		StartCoroutine (getPostion ());

	}

	IEnumerator getPostion(){
		// Mode 2 only counts children and sizes passengerPostion, so it must run before mode 3
		// writes into that array.
		resetPassengerPosition ( 2);
		totalPassenger = 0;
		resetPassengerPosition (3);
		
		animate = false;
		swapPassengerAnimation ("Ideal");
		passengerDirection ();
		passengerVisibleState ();
		yield return new WaitForSeconds (1.0f);
	}

	// Update is called once per frame
	void Update () {
		if (animate) {
			for (int i = 0; i < passengerContainer.Length; i++) {
				for (int a = 0; a < passengerContainer[i].Length; a++) {
					for (int x = 0; x < passengerContainer [i] [a].transform.childCount; x++) {
						if (passengerContainer [i] [a].transform.GetChild (x).GetComponent<Animation> ().IsPlaying ("walkCycle")) {
							// The speed is drawn again each frame between 0.2 and 1.0 units per
							// second, so walkers move unevenly along their own forward axis.
							passengerContainer [i] [a].transform.GetChild (x).transform.Translate (Vector3.forward * Time.deltaTime * Random.Range (0.2f, 1.0f), Space.Self);
						}
					}
				}
			}
		}
	}

	IEnumerator delayStartAnimation(Animation anim){
		// Each passenger waits its own random 1 to 3 seconds, so the passengers do not start
		// walking in step.
		yield return new WaitForSeconds (Random.Range(1.0f,3.0f));
		anim.CrossFade ("walkCycle");
	}



	public void passengerAnimationState(){
		animate = !animate;
	}

	public void swapPassengerAnimation(string  anim_Name){

	}

	public void passengerVisibleState(){
		resetPassengerPosition (5);
	}

	public void passengerDirection(){
		resetPassengerPosition (4);
	}

	public void activeAnimation(){
		passengerVisibleState ();
		resetPassengerPosition (6);
		passengerAnimationState ();
	}

	public void deactiveAnimation(){
		resetPassengerPosition (1);
		passengerVisibleState ();
		resetPassengerPosition (7);
		passengerAnimationState ();
	}



	public void resetPassengerPosition(int m){
		totalPassenger = 0;

		for (int i = 0; i <passengerContainer.Length; i++) {
			for (int a = 0; a < passengerContainer[i].Length; a++) {
				for (int x = 0; x < passengerContainer [i] [a].transform.childCount; x++) {
					if (m == 1) {
						// Positions come back in the order mode 3 saved them; for example, the
						// third child overall gets passengerPostion[2].
						passengerContainer [i] [a].transform.GetChild (x).transform.localPosition = passengerPostion [totalPassenger];
						totalPassenger++;
					} else if (m == 2) {
						totalPassenger++;
					} else if (m == 3) {
						passengerPostion [totalPassenger] = passengerContainer [i] [a].transform.GetChild (x).transform.localPosition;
						totalPassenger++;
					} else if (m == 4) {
						// Every child of group a faces triggerObj[a], so triggerObj needs as many
						// entries as the larger row.
						passengerContainer [i] [a].transform.GetChild (x).transform.LookAt (triggerObj [a].transform);
						triggerObj [a].GetComponent<Renderer> ().enabled = false;
					} else if (m == 5) {
						// This toggles rather than sets, so two calls restore the starting
						// visibility.
						if(passengerContainer [i] [a].transform.GetChild (x).gameObject.activeSelf){
						passengerContainer [i] [a].transform.GetChild (x).gameObject.SetActive (false);
						}else{
							passengerContainer [i] [a].transform.GetChild (x).gameObject.SetActive (true);
						}
					} else if (m == 6) {
						StartCoroutine(delayStartAnimation(passengerContainer [i] [a].transform.GetChild (x).GetComponent<Animation> ()));
					}else if (m == 7) {
						passengerContainer [i] [a].transform.GetChild (x).GetComponent<Animation> ().CrossFade ("Ideal");
					}
				}
			}
		}

		if (m == 2) {
			passengerPostion = new Vector3[totalPassenger];
		}
	}
}
