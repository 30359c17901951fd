/*
 * Builds the road ahead of the driver. Start lays four 100-unit terrain tiles and eight 20-unit
 * road segments with barriers and lamps. Each frame, Update extends any row whose next position (x
 * for barriers, y for road and lamps, z for terrain) has come within range of the driver's z.
 */
using UnityEngine;

public class YolOlusturmaUcuncuBolum : MonoBehaviour {
    public GameObject 			    yol;
	public GameObject 			    barrierSol;
	public GameObject 			    barrierSag;
	public GameObject 			    surucu;
	public GameObject 			    yollambasi;
	public GameObject 			    yollambasisag;
	public GameObject 			    terrain;

	double 				            konum;
	int 				            y;
	/// <summary>
	/// Right-side lamps stay 10 units ahead of the left ones, since y1 and y always advance
	/// together.
	/// </summary>
	int 				            y1=10;
	int 				            x;
	int 				            z;
	
	// Use this for initialization
	public void Start () {

		for (int i = 0; i < 4; i++) {
			Instantiate (terrain, new Vector3 (100,-10,z), Quaternion.identity);
			z+=100;
		}
		
		for (int i=0; i<8; i++) {
			Instantiate(barrierSol, new Vector3(90,1.12f,x), Quaternion.identity);
			Instantiate(yol, new Vector3(100,0.06f,y), Quaternion.identity);
			Instantiate(yollambasi, new Vector3(89.8f,0,y), Quaternion.identity);
			Instantiate(yollambasisag, new Vector3(110.2f ,0,y1), Quaternion.identity);
			Instantiate (barrierSag, new Vector3(110,1.12f,x), Quaternion.identity);
			y+=20;
			y1+=20;
			x+=20;
		}
		

	}
	
	// Update is called once per frame
	public void Update () {
		konum = surucu.transform.position.z;
		
		// At most one piece per row is added per frame. For example, after Start x is 160, so a
		// driver at z 5 (155 < 160) gets new barriers at 160.
		if (x - konum < 160) {
			Instantiate(barrierSol, new Vector3(90,1.12f,x), Quaternion.identity);
			Instantiate (barrierSag, new Vector3(110,1.12f,x), Quaternion.identity);
			x+=20;
		}
		if (z - konum < 240) {
			Instantiate (terrain, new Vector3 (100,-10,z), Quaternion.identity);			
			z+=100;
		}
		
		if (y - konum < 160) {
			Instantiate (yollambasi, new Vector3 (89.8f,0,y), Quaternion.identity);
			Instantiate (yollambasisag, new Vector3 (110.2f  ,0,y1), Quaternion.identity);
			Instantiate(yol, new Vector3(100,0.06f,y), Quaternion.identity);
			y+=20;
			y1+=20;
		}



	}
}
