using UnityEngine;

public class YolSilmeBolum3 : MonoBehaviour {
    GameObject surucu;
	double konum;
	
	// Use this for initialization
	public void Start () {
		surucu = GameObject.Find ("Surucu");
	}
	
	// Update is called once per frame
	public void Update () {
		konum = surucu.transform.position.z;
		// Removes this piece once the driver is more than 20 past it along z.
		if (konum - transform.position.z > 20)
			Destroy (this.gameObject);
	}
}
