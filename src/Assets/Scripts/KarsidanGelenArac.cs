/*
 * Spawns oncoming traffic ahead of the tracked object. Every half second, GelenAracOlustur may
 * create one of three car prefabs in one of three lanes.
 */
using System;
using UnityEngine;

[Serializable]
public class KarsidanGelenArac : MonoBehaviour
{
	public GameObject arac;
	private double konum;
	public GameObject araba2;
	public GameObject araba3;
	public GameObject araba;
	private int sayi;
	private double aralik;
	private int rasgele;
	private GameObject[] araclar = new GameObject[3];
	private double[] donusSeritleri = new double[3];
	private GameObject secilenArac;

	public virtual void Start()
	{
		InvokeRepeating("GelenAracOlustur", 0f, 0.5f);
		sayi = 60;
		donusSeritleri[0] = 92f;
		donusSeritleri[1] = 95.18f;
		donusSeritleri[2] = 98.25f;
		araclar[0] = araba2;
		araclar[1] = araba;
		araclar[2] = araba3;
	}

	public virtual void GelenAracOlustur()
	{
		konum = arac.transform.position.z;
		rasgele = UnityEngine.Random.Range(0, 100);
		// Range(0, 100) returns 0..99, so with sayi at 60 a car spawns on 39 rolls in 100.
		if (rasgele > sayi)
		{
			// The int overload gives a gap of 80..99 units ahead along z; the prefab's own y is
			// kept.
			aralik = UnityEngine.Random.Range(80, 100);
			secilenArac = araclar[UnityEngine.Random.Range(0, 3)];
			UnityEngine.Object.Instantiate(secilenArac, new Vector3((float)donusSeritleri[UnityEngine.Random.Range(0, 3)], secilenArac.transform.position.y, (float)(konum + aralik)), Quaternion.identity);
		}
	}

	public virtual void Main()
	{
	}
}
