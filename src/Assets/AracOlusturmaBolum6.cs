/*
 * Spawns traffic ahead of the arac object: every 0.2 s, after a 0.5 s delay, AracOlustur may place
 * one of five prefabs, chosen at random, in one of five lane x positions, 90 to 139 units ahead in
 * z.
 */
using UnityEngine;
[System.Serializable]
public class AracOlusturmaBolum6 : MonoBehaviour 
{

	public GameObject arac;
	double konum;
	//spawn edilecek nesne seklinde degisiklik yapildi.
	public GameObject kamyon;
	public GameObject araba;
	public GameObject araba2;
	public GameObject araba3;
	public GameObject otobus;
	
	
	int sayi;
	double aralik;
	int rasgele;
	GameObject[] araclar = new GameObject[5];
	double sure; double[] gidisSeritleri = new double[5];
	GameObject obj;
	
	//91.5f,92.5f	95.99
	//95.99f,96,99f	99.83
	//99.83f,100.83f	103.7
	//103.7f,104.7f	107.76


public virtual void Start ()
	{
	// The first call comes 0.5 s later, after the lines below have filled sayi and both arrays.
	InvokeRepeating("AracOlustur",0.5f, 0.2f);
	sayi=40;
	
	gidisSeritleri[0]=92.15812f;
	gidisSeritleri[1]=95.98038f;
	gidisSeritleri[2]=99.83139f;
	gidisSeritleri[3]=103.7014f;
	gidisSeritleri[4]=107.7602f;

	araclar[0]=kamyon;
	araclar[1]=araba;
	araclar[2]=araba2;
	araclar[3]=araba3;
	araclar[4]=otobus;
	}


public virtual void AracOlustur()
	{
	//aralik arttirildi.
	sure=sure+0.2f;
	// sure grows 0.2 per call, roughly seconds; the threshold falls 40, 30, 20, 0, so the spawn
	// chance per call rises from 59 to 99 in 100.
	if(sure>30 && sure<60)
		sayi=30;
	if(sure>60 && sure<120)
		sayi=20;
	if(sure>120)
		sayi=00;
			konum=arac.transform.position.z;	
			rasgele=Random.Range(0,100);
	 	  if(rasgele>sayi)//sayi=kac metrede bir spawn edilsin.
	    {
			aralik=Random.Range(90,140);
			obj=araclar[Random.Range(0,5)];
			  Instantiate(obj,new Vector3((float) gidisSeritleri[Random.Range(0,5)],obj.transform.position.y,(float) (konum+aralik)),Quaternion.identity); //obj aracların degeri.
			
	    }
	}
}
