/*
 * Sets the integer "gateOpen" on every Animator of the left and right gate objects, which Start
 * gathers into gateContainer; holding A, B or C sets 1, 2 or 0 every frame, and gateState sets any
 * value from other code.
 */
using UnityEngine;

public class GateAnimation : MonoBehaviour {
	
	public GameObject[] lGate,rGate;
	Animator anim;

	GameObject[][] gateContainer= new GameObject[2][];

	// Use this for initialization
	void Start () {
		
		transform.InverseTransformDirection(Vector3.forward);
		gateContainer[0]=lGate;
		gateContainer[1]=rGate;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKey(KeyCode.A)){
			animateGate("gateOpen",1);
		}
		if(Input.GetKey(KeyCode.B)){
			animateGate("gateOpen",2);
		}
		if(Input.GetKey(KeyCode.C)){
			animateGate("gateOpen",0);
		}


	}
	void animateGate(string intName,int value){
		for(int k=0;k<gateContainer.Length;k++){
			for(int i=0;i<gateContainer[k].Length;i++){
			anim=gateContainer[k][i].GetComponent<Animator>();
			anim.SetInteger(intName,value);
			}
		}
		
		
	}
	public void gateState(int k){
		animateGate("gateOpen",k);
	}
}
