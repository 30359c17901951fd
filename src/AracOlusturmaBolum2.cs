/*
 * Spawns traffic ahead of the tracked vehicle on a repeating timer. Each call advances an elapsed
 * counter and lowers the spawn threshold in stages. It may then instantiate one of five prefabs in
 * one of three lanes, 90 to 139 units ahead.
 */
using System;
using UnityEngine;

[Serializable]
public class AracOlusturmaBolum2 : MonoBehaviour
{
	public GameObject arac;

	private double konum;

	public GameObject kamyon;

	public GameObject araba2;

	public GameObject araba;

	public GameObject otobus;

	public GameObject araba3;

	private int sayi;

	private double aralik;

	private int rasgele;

	private GameObject[] araclar = new GameObject[5];

	private double[] gidisSeritleri = new double[3];

	private GameObject secilenArac;

	private double sure;

	public virtual void Start()
	{
		InvokeRepeating("AracOlustur", 0.5f, 0.7f);
		sayi = 40;
		gidisSeritleri[0] = 95.363f;
		gidisSeritleri[1] = 100.02f;
		gidisSeritleri[2] = 104.92f;
		araclar[0] = kamyon;
		araclar[1] = araba;
		araclar[2] = araba2;
		araclar[3] = otobus;
		araclar[4] = araba3;
	}

	public virtual void AracOlustur()
	{
		sure += 0.5f;
		// The threshold stays 40 up to 30, is 30 inside (30,60), 20 inside (60,120) and 0 above
		// 120; at exactly 60 or 120 it keeps its previous value.
		if (!(sure <= 30) && !(sure >= 60))
		{
			sayi = 30;
		}
		else if (!(sure <= 60) && !(sure >= 120))
		{
			sayi = 20;
		}
		else if (!(sure <= 120))
		{
			sayi = 0;
		}
		konum = arac.transform.position.z;
		rasgele = UnityEngine.Random.Range(0, 100);
		// The roll is 0..99, so with sayi 40 a car spawns on 59 rolls in 100.
		if (rasgele > sayi)
		{
			aralik = UnityEngine.Random.Range(90, 140);
			secilenArac = araclar[UnityEngine.Random.Range(0, 5)];
			UnityEngine.Object.Instantiate(secilenArac, new Vector3((float)gidisSeritleri[UnityEngine.Random.Range(0, 3)], secilenArac.transform.position.y, (float)(konum + aralik)), Quaternion.identity);
		}
	}
}
