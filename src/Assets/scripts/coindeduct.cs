/*
 * Reacts to the train entering tagged triggers. Depending on the tag, it deducts coins through
 * CarGameplay, shows a UIHandler message, changes the speed limit, sets or clears TrackChanger's
 * dual track, or starts an enemy train's path. The exit from a horn zone charges a penalty if no
 * horn was pressed.
 */
using UnityEngine;

public class coindeduct : MonoBehaviour {

	CarGameplay traincontroller;
	private UIHandler uiHandler;

    void Start()
    {
		uiHandler = (UIHandler)FindObjectOfType (typeof(UIHandler));
		traincontroller = (CarGameplay)FindObjectOfType (typeof(CarGameplay));

    }
	void OnTriggerEnter(Collider other) {
			if ((other.gameObject.tag == "Collision")) {

			// The coroutine comes from CarGameplay but runs on this component.
			StartCoroutine (traincontroller.deductcoin (200));
				
			}
			if ((other.gameObject.tag == "HornMsg")) {

			
			uiHandler.showMsg("Blow Horn Crossing is coming");

				
			}
			if ((other.gameObject.tag == "horn")) {
			
				traincontroller.checkHorn ();
			uiHandler.showMsg("Blow Horn Crossing is coming");
		

			}
		if ((other.gameObject.tag == "speedLevel")) {
			// The collider is disabled first, so each sign fires once. The object's name is parsed
			// as the limit; for example, an object named "60" gives 60.
			other.gameObject.GetComponent<BoxCollider> ().enabled = false;
			traincontroller.speedLimit = float.Parse (other.gameObject.name);
			traincontroller.updateSpeedLimit ();
			uiHandler.showMsg("Look at speed limit its changed");
		}
			if ((other.gameObject.tag == "DT")) {
				Debug.Log (other.gameObject.tag);
			other.gameObject.SetActive (false);
			// The root of the trigger becomes the active dual track until a TCL trigger clears it.
			traincontroller.gameObject.GetComponent<TrackChanger>().doulTrack=other.transform.root.gameObject;
			uiHandler.showMsg("Focus on Turn");
				
			}
			if ((other.gameObject.tag == "TCL")) {
				Debug.Log (other.gameObject.tag);
				other.gameObject.SetActive (false);
			traincontroller.gameObject.GetComponent<TrackChanger>().doulTrack=null;
		}
		if ((other.gameObject.tag == "enemyTrain")) {

			other.transform.parent.GetChild (2).transform.GetChild(0).GetComponent<PathFollow> ().enabled=true;
			Debug.Log (other.transform.parent.GetChild (2).transform.GetChild(0));
				other.gameObject.SetActive (false);

			}
		}
	void OnTriggerExit(Collider other) {
	
		if ((other.gameObject.tag == "horn")) {
			
			other.transform.parent.gameObject.SetActive (false);
			Debug.Log(traincontroller.hornPressed+" "+traincontroller.HornAreaActive);
			other.gameObject.GetComponent<BoxCollider>().enabled=false;
			// The penalty applies only if the zone was armed and no horn was pressed. The zone is
			// disarmed in either case.
			if (!traincontroller.hornPressed && traincontroller.HornAreaActive) {
				Debug.Log (other.gameObject.tag);
				StartCoroutine (traincontroller.deductcoin (200));
			}
traincontroller.HornAreaActive=false;
						
		}

		}

	
}
