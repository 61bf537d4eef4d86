/*
 * Shows one message at a time: each call cancels the pending hide, so every new message stays up
 * for its full three seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class UIHandler : MonoBehaviour
{
	public Text msgText;

	public void showMsg(string msg){
		StopAllCoroutines ();
		msgText.text = msg;
		msgText.gameObject.SetActive (true);
		StartCoroutine (hideMsg ());
	}

	IEnumerator hideMsg(){
		yield return new WaitForSeconds (3f);
		msgText.gameObject.SetActive (false);
	}
}
