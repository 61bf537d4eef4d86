/*
 * Drives a barrier through a repeating three-phase cycle: the targetRotation coroutine waits
 * random intervals, swaps materials on six light objects and sets a target rotation, and Update
 * eases the local rotation toward that target each frame. A cycle starts from Start when the
 * parent object is active, or from _startRotation, and each pass starts the next one itself.
 */
using System.Collections;
using UnityEngine;

public class Barrier_ : MonoBehaviour {

	public GameObject[] lights;

    public Material[] materialsOn;

    public Material[] materialsOff;

    /// <summary>
    /// Target that Update eases toward; it only ever holds 0 or 90 degrees about z.
    /// </summary>
    Quaternion rotation = Quaternion.Euler(0, 0, 0);

	// Use this for initialization
	void Start () {
        if(transform.gameObject.transform.parent.gameObject.activeSelf){
        	StartCoroutine(targetRotation());
        }
	}
	
	 /// <summary>
	 /// Needs at least six lights and three entries in each material array. Random.Range with int
	 /// arguments excludes the upper bound, so the waits are 7–9, 10–19 and 7–9 whole seconds.
	 /// </summary>
	 IEnumerator targetRotation()
    {
        yield return new WaitForSeconds(Random.Range(7,10));
        rotation = Quaternion.Euler(0, 0, 0);
        lights[0].GetComponent<Renderer>().material = materialsOn[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[1];
        lights[2].GetComponent<Renderer>().material = materialsOff[2];
        lights[3].GetComponent<Renderer>().material = materialsOn[0];
        lights[4].GetComponent<Renderer>().material = materialsOff[1];
        lights[5].GetComponent<Renderer>().material = materialsOff[2];

        yield return new WaitForSeconds(Random.Range(10,20));
        lights[0].GetComponent<Renderer>().material = materialsOff[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[1];
        lights[2].GetComponent<Renderer>().material = materialsOn[2];
        lights[3].GetComponent<Renderer>().material = materialsOff[0];
        lights[4].GetComponent<Renderer>().material = materialsOff[1];
        lights[5].GetComponent<Renderer>().material = materialsOn[2];
        rotation = Quaternion.Euler(0, 0, 90);

        yield return new WaitForSeconds(Random.Range(7,10));
        lights[0].GetComponent<Renderer>().material = materialsOff[0];
        lights[1].GetComponent<Renderer>().material = materialsOn[1];
        lights[2].GetComponent<Renderer>().material = materialsOff[2];
        lights[3].GetComponent<Renderer>().material = materialsOff[0];
        lights[4].GetComponent<Renderer>().material = materialsOn[1];
        lights[5].GetComponent<Renderer>().material = materialsOff[2];

        StartCoroutine(targetRotation());
        
    }
    public void _startRotation()
    {
        StartCoroutine(targetRotation());
    }


	// Update is called once per frame
	void Update () {
		 transform.localRotation = Quaternion.Lerp(transform.localRotation, rotation, Time.deltaTime*0.5f);
	}
	
}
