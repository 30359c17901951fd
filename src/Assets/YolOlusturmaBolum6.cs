/*
 * Lays the road around Surucu in 20-unit road and barrier segments and 100-unit terrain tiles.
 * Start places four terrain tiles and eight road pieces with barriers at x 90 and 110. Update adds
 * another piece of each kind whenever the next z for that kind comes within range of Surucu.
 */
using UnityEngine;

[System.Serializable]
public class YolOlusturmaBolum6 : MonoBehaviour 
{
	public GameObject yol; //yol prefabi
	public GameObject barrierSol;
	public GameObject barrierSag;
	public GameObject surucu; //surucu
	public GameObject terrain;
	double konum; //surucunun o anki konumunu tutar
	/// <summary>
	/// x, y and z hold the next z position for barriers, road and terrain; each starts at 0.
	/// </summary>
	int y, y1 = 10, x, z;
	

public virtual void  Start ()
	{
	
		
		for(int i=0; i<4;i++)
		{
		
	 	Instantiate(terrain, new Vector3(100,0, z), Quaternion.identity);
		z+=100;	
			}	
	
	
	for(int i=0; i<8;i++)
		{
		
	  	Instantiate(barrierSol, new Vector3(90,1.12f,x ), Quaternion.identity);
		Instantiate(yol, new Vector3(100,0.06f,y), Quaternion.identity);
		Instantiate(barrierSag, new Vector3(110,1.12f, x), Quaternion.identity);
		y+=20;
		y1+=20;
		x+=20;	
			}	
}
	

public virtual void  Update ()
	{	

		konum=surucu.transform.position.z;
		// At most one piece of each kind is added per frame; after Start x is 160, so a new
		// barrier pair appears once Surucu moves past z 0.
		if(x-konum<160){
		
	  		Instantiate(barrierSol, new Vector3(90,1.12f,x), Quaternion.identity);
		Instantiate(barrierSag, new Vector3(110,1.12f, x), Quaternion.identity);
		
		x+=20;
		}
		
		
		
		// Terrain stays further ahead: after Start z is 400, so the fifth tile appears once Surucu
		// passes z 160.
		if(z-konum<240){
		
			Instantiate(terrain, new Vector3(100,0, z), Quaternion.identity);
		z+=100;	
			}
		
		if(y-konum<160){
		
		Instantiate(yol, new Vector3(100,0.06f,y), Quaternion.identity);
		y+=20;
		y1+=20;
			}	
	
	}
}
