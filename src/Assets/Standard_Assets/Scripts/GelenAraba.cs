/*
 * Turns an oncoming car 180 degrees and moves it along world -z. It is removed once the driver is
 * 10 units past it. A trigger entry destroys it during its first four frames or once it is under
 * 79 units ahead of the driver, and staying in a trigger always does.
 */
using System;
using UnityEngine;

[Serializable]
public class GelenAraba : MonoBehaviour
{
	public GameObject surucu;
	private double konum;
	private double hiz;
	private bool iptal = true;
	private int sayi;
	private bool denkleme;

	public virtual void Start()
	{
		transform.Rotate(0f, 180f, 0f);
		surucu = GameObject.Find("Surucu");
		konum = transform.position.x;
		// Speeds of 0.1, 0.2 and 0.3 units per frame match the lanes at x 92, 95.18 and 98.25 used
		// by KarsidanGelenArac.
		if ((konum > 91) && (konum < 93))
		{
			hiz = 0.1f;
		}
		else if ((konum > 94) && (konum < 96))
		{
			hiz = 0.2f;
		}
		else
		{
			hiz = 0.3f;
		}
	}

	public virtual void Update()
	{
		if (iptal)
		{
			sayi++;
			if (sayi == 4)
			{
				iptal = false;
			}
		}
		if (!iptal && !denkleme)
		{
			if ((transform.position.z - surucu.transform.position.z) < 79)
			{
				denkleme = true;
			}
		}
		transform.Translate(Vector3.back * ((float)hiz), Space.World);
		if ((surucu.transform.position.z - transform.position.z) > 10)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (iptal || denkleme)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerStay()
	{
		UnityEngine.Object.Destroy(gameObject);
	}

	public virtual void Main()
	{
	}
}
