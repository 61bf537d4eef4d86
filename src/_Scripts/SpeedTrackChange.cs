/*
 * Swaps the poster's material to speedMaterial[matNumber], which must be a valid index.
 */
using UnityEngine;

public class SpeedTrackChange : MonoBehaviour
{
	[SerializeField] private Material[] speedMaterial;
	[SerializeField] private GameObject poster;

	public void cgangeMat(int matNumber){
		poster.GetComponent<Renderer>().material = speedMaterial[matNumber];
	}
}
