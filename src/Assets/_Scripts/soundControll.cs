using UnityEngine;
public class soundControll : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	
	}
	/// <summary>
	/// Toggles the global pause only when soundOnOff is 0, which an unset key also returns.
	/// </summary>
	public void muteSound(){
		if(PlayerPrefs.GetInt("soundOnOff")==0 ){
			AudioListener.pause=!AudioListener.pause;
		}
	}
	/// <summary>
	/// Only ever unpauses; it never pauses.
	/// </summary>
	public void sound_(){
	if(PlayerPrefs.GetInt("soundOnOff")==0 && AudioListener.pause==true){
			AudioListener.pause=false;
  }
}
}
