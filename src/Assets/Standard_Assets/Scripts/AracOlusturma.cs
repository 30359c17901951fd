/*
 * Spawns same-direction traffic ahead of the tracked object every 0.3 seconds, after a 0.5-second
 * delay. Each spawn picks one of five prefabs and one of three lanes, and the spawn chance rises
 * as time passes.
 */
using System;
using UnityEngine;

[Serializable]
public class AracOlusturma : MonoBehaviour
{
	public GameObject arac;
	private double konum;
	public GameObject kamyon;
	public GameObject araba;
	public GameObject araba2;
	public GameObject araba3;
	public GameObject otobus;
	private int sayi;
	private double aralik;
	private int rasgele;
	private GameObject[] araclar = new GameObject[5];
	private double sure;
	private double[] gidisSeritleri = new double[3];
	private GameObject secilenArac;

	public virtual void Start()
	{
		InvokeRepeating("AracOlustur", 0.5f, 0.3f);
		sayi = 60;
		gidisSeritleri[0] = 101.73f;
		gidisSeritleri[1] = 105f;
		gidisSeritleri[2] = 108.19f;
		araclar[0] = kamyon;
		araclar[1] = araba;
		araclar[2] = araba2;
		araclar[3] = araba3;
		araclar[4] = otobus;
	}

	public virtual void AracOlustur()
	{
		// sure grows by 0.3 per call. Above 30 the threshold drops to 50, above 60 to 40 and above
		// 120 to 30, raising the chance from 39 to 69 rolls in 100.
		sure += 0.3f;
		if (sure > 30 && sure < 60)
		{
			sayi = 50;
		}
		if (sure > 60 && sure < 120)
		{
			sayi = 40;
		}
		if (sure > 120)
		{
			sayi = 30;
		}
		konum = arac.transform.position.z;
		rasgele = UnityEngine.Random.Range(0, 100);
		if (rasgele > sayi)
		{
			aralik = UnityEngine.Random.Range(80, 100);
			secilenArac = araclar[UnityEngine.Random.Range(0, 5)];
			UnityEngine.Object.Instantiate(secilenArac, new Vector3((float)gidisSeritleri[UnityEngine.Random.Range(0, 3)], secilenArac.transform.position.y, (float)(konum + aralik)), Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
