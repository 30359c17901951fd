/*
 * Destroys this object once "Surucu" is more than 20 units past it along z.
 */
using UnityEngine;

[System.Serializable]
public class yolsilmebolum4 : MonoBehaviour {
	private GameObject survisor;
	private double konum;

	public void Start () {
		survisor = GameObject.Find("Surucu");	
	}	
	public void Update () {
		konum = survisor.transform.position.z;
		if(konum - transform.position.z > 20)
		Destroy(gameObject);
	}
}
