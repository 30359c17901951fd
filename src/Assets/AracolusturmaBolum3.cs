/*
 * Every 0.3 s after a 0.5 s delay, it may spawn a random vehicle prefab in one of four lanes, 90
 * to 139 units ahead of arac on z. Spawning grows likelier as sure accumulates.
 */
using UnityEngine;

public class AracolusturmaBolum3 : MonoBehaviour {
    public GameObject 			arac;
	double 				        konum;
	public GameObject 			kamyon;
	public GameObject 			araba;
	public GameObject 			araba2;
	public GameObject 			araba3;
	public GameObject 			otobus;
	int 				        sayi;
	double 				        aralik;
	int 				        rasgele;

	GameObject[] 			    araclar = new GameObject[5];
	double[] 			        gidisSeritleri = new double[4];
	GameObject 			        obje;
	double 				        sure=0.0;

	// Use this for initialization
	public void Start () {
	
		// The first call fires 0.5 s later, so the arrays below are filled before AracOlustur
		// reads them.
		InvokeRepeating("AracOlustur", 0.5f, 0.3f);

		sayi = 40;
		gidisSeritleri [0] = 92.72;
		gidisSeritleri [1] = 97.48;
		gidisSeritleri [2] = 102.52;
		gidisSeritleri [3] = 107.28;

		araclar[0] = kamyon;
		araclar[1] = araba;
		araclar[2] = araba2;
		araclar[3] = araba3;
		araclar[4] = otobus;
	}
	
	public void AracOlustur () {
		// sure grows by 0.2 per call, so it passes 30 after about 150 calls, which is about 45 s
		// at the 0.3 s repeat.
		sure += 0.2f;
		if (sure > 30 && sure < 60)
			sayi = 30;

		if (sure > 60 && sure < 120)
			sayi = 20;
		if (sure > 120)
			sayi = 0;
		konum=arac.transform.position.z;

		rasgele = Random.Range (0, 100);
		// A spawn happens when a value from 0 to 99 exceeds sayi: 59% of calls at sayi 40, and 99%
		// at 0.
		if (rasgele>  sayi) {

			aralik = Random.Range (90,140);
			obje = araclar [Random.Range (0, 5)];
			Instantiate (obje, new Vector3 ((float)gidisSeritleri [Random.Range (0, 4)], obje.transform.position.y, (float)(konum+aralik)), Quaternion.identity);
		}
	}
}
