using UnityEngine;

[System.Serializable]
public class YolSilmeBolum6 : MonoBehaviour 
{
	GameObject surucu; //player'daki worldcracker objesi surecek
 	double konum; //worldcrackerın o andaki konumu
public YolSilmeBolum6 ()
	{
	}

	
public virtual void Start ()
 	{
 	// Needs an object named "Surucu" in the scene by Start.
 	surucu=GameObject.Find("Surucu"); //surucunun objesi ara. kapsamiz surucu objesi olarak bul.
	}
	

public virtual void Update ()
	{
		konum=surucu.transform.position.z; //konumumuz surucunun bulundugu hareket konumu.
		    
		// Removes this piece once the driver is more than 20 past it along z.
		if(konum-(transform.position.z)>20)
			Destroy(gameObject);
	}
}
