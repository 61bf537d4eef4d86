/*
 * Blinks two lights forever and, once _startRotation is called, swings the object to -80 degrees
 * about z. light alternates lights 0 and 1 between materialsOn[0] and materialsOff[0] every 0.2 s
 * and restarts itself; targetRotation waits 4–5 whole seconds before setting the target, and
 * Update eases toward it each frame.
 */
using System.Collections;
using UnityEngine;

public class ParkingStoper : MonoBehaviour {
    public GameObject[] lights;

    public Material[] materialsOn;

    public Material[] materialsOff;

    Quaternion rotation = Quaternion.Euler(0, 0, 0);

    void Start()
    {
        StartCoroutine(light());
    }
     IEnumerator targetRotation()
    {
        yield return new WaitForSeconds(Random.Range(4,6));
        rotation = Quaternion.Euler(0, 0, -80);
    }
    public void _startRotation()
    {
        StartCoroutine(targetRotation());
    }
    void Update()
    {
        transform.localRotation = Quaternion.Lerp(transform.localRotation, rotation, Time.deltaTime * 0.5f);
    }
    public IEnumerator light(){
        lights[0].GetComponent<Renderer>().material = materialsOn[0];
        lights[1].GetComponent<Renderer>().material = materialsOff[0];
        yield return new WaitForSeconds(0.2f);
        lights[1].GetComponent<Renderer>().material = materialsOn[0];
        lights[0].GetComponent<Renderer>().material = materialsOff[0];
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(light());
    }
    
}
