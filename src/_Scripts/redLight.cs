/*
 * Holds two pairs of lights in a resting state and, on the first startRedLight call, picks a
 * random texture for _material and runs one timed swap of the pairs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class redLight : MonoBehaviour {
 	public GameObject[] lights;
    public Material[] materialsOn;
    public Material[] materialsOff;
    public Texture[] textures;
    public Material _material;
    bool once;
    void Start(){
    	Debug.Log("0");
    	once=false;
    	lights[0].GetComponent<Renderer>().material = materialsOff[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[0];
        lights[2].GetComponent<Renderer>().material = materialsOn[1];
        lights[3].GetComponent<Renderer>().material = materialsOn[1];
    }
    /// <summary>
    /// once stays true afterwards, so later calls do nothing even after the sequence ends; textures
    /// must not be empty, since the int Random.Range excludes its upper bound and yields an index
    /// in 0..Length-1.
    /// </summary>
    public void startRedLight(){
    	if(once==false){
    		_material.mainTexture = textures[Random.Range(0,textures.Length)];
    		Debug.Log(_material.mainTexture.name);
	        StartCoroutine(_RedLight());
	        once=true;
    	}
    	
    }
    public IEnumerator _RedLight(){
        yield return new WaitForSeconds(0.1f);
        Debug.Log("1");
        lights[0].GetComponent<Renderer>().material = materialsOn[0];
        lights[1].GetComponent<Renderer>().material = materialsOn[0];
        lights[2].GetComponent<Renderer>().material = materialsOff[1];
        lights[3].GetComponent<Renderer>().material = materialsOff[1];
        // After 20 seconds the lights return to the pattern set in Start.
        yield return new WaitForSeconds(20f);
        lights[0].GetComponent<Renderer>().material = materialsOff[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[0];
        lights[2].GetComponent<Renderer>().material = materialsOn[1];
        lights[3].GetComponent<Renderer>().material = materialsOn[1];
    }
}
