/*
 * Moves one traffic car forward at a speed set by its lane. The car is destroyed on overlap or
 * when it leaves a window around the driver. About nine cars in a hundred pick a target lane at
 * spawn. Once the driver is within a random distance, such a car probes for free space with line
 * casts, then slides sideways, adjusting its speed once, until it lies inside the target band.
 */
using System;
using UnityEngine;

[Serializable]
public class arabaScriptBolum2 : MonoBehaviour
{
	private int oha;

	public GameObject surucu;

	private double konum;

	private double hiz;

	private bool iptal = true;

	private int sayi;

	private bool denkleme;

	private bool yonDegistirme;

	private int a;

	private int b;

	private int c;

	private bool abc = true;

	private bool gec;

	private bool bikere = true;

	private bool sagDenk = true;

	private BoxCollider box;

	private double j;

	private double k;

	public virtual void Start()
	{
		float ortaSeritAlt1 = 100.8f;
		float ortaSeritUst1 = 101.2f;
		float solSeritAlt = 94.8f;
		float solSeritUst = 95.2f;
		float sagSeritAlt = 104.8f;
		float sagSeritUst = 105.2f;
		float ortaSeritAlt2 = 99.8f;
		float ortaSeritUst2 = 100.2f;
		box = (BoxCollider)transform.collider;
		// j is the scaled collider length along z and k the scaled width along x; the probes start
		// from their halves.
		j = box.size.z * transform.localScale.z;
		k = box.size.x * transform.localScale.x;
		konum = transform.position.x;
		if (UnityEngine.Random.Range(0, 100) > 90)
		{
			yonDegistirme = true;
			// The lane change begins once the car is fewer than 40 to 69 units ahead of the
			// driver.
			oha = UnityEngine.Random.Range(40, 70);
			if (!(konum <= 94) && !(konum >= 96))
			{
				c = 1;
				a = (int)ortaSeritAlt1;
				b = (int)ortaSeritUst1;
			}
			else if (!(konum <= 99) && !(konum >= 102))
			{
				// Range(0,3) yields 0..2, so two rolls in three target the band (94,95) at lower
				// x, and a roll of 0 targets (104,105).
				if (!(UnityEngine.Random.Range(0, 3) <= 0.9f))
				{
					a = (int)solSeritAlt;
					b = (int)solSeritUst;
					c = 0;
				}
				else
				{
					a = (int)sagSeritAlt;
					b = (int)sagSeritUst;
					c = 1;
				}
			}
			else
			{
				a = (int)ortaSeritAlt2;
				b = (int)ortaSeritUst2;
				c = 0;
			}
		}
		surucu = GameObject.Find("Surucu");
		// Speed is 0.3 near x 95, 0.2 near 100 and 0.1 elsewhere; Update multiplies it by 100, so
		// 0.3 is 30 units per second.
		if (!(konum <= 94) && !(konum >= 96))
		{
			hiz = 0.3f;
		}
		else if (!(konum <= 99) && !(konum >= 102))
		{
			hiz = 0.2f;
		}
		else
		{
			hiz = 0.1f;
		}
	}

	public virtual void Update()
	{
		// For the first four frames any trigger contact destroys the car, so a car spawned
		// overlapping something is removed.
		if (iptal)
		{
			sayi++;
			if (sayi == 4)
			{
				iptal = false;
			}
		}
		// Once the car is less than 79 units ahead of the driver, entering contacts destroy it
		// again.
		if (!iptal && !denkleme && !((double)transform.position.z - surucu.transform.position.z >= 79.0))
		{
			denkleme = true;
		}
		transform.Translate(Vector3.forward * (float)hiz * 100f * Time.deltaTime);
		konum = transform.position.x;
		SeritDegisimi();
		// The car is removed when the driver is over 20 units past it or when it is over 150 units
		// ahead.
		if (surucu.transform.position.z - (double)transform.position.z > 20.0 || !((double)transform.position.z - surucu.transform.position.z <= 150.0))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (iptal || denkleme)
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}

	public virtual void OnTriggerStay()
	{
		UnityEngine.Object.Destroy(base.gameObject);
	}

	public virtual void SeritDegisimi()
	{
		// c sets the direction: 1 probes and moves toward higher x, 0 toward lower x. gec latches
		// after the first clear probe, and the car then slides at 2 units per second until konum
		// lies strictly between a and b.
		if (yonDegistirme && !((double)transform.position.z - surucu.transform.position.z >= oha))
		{
			if (c == 1)
			{
				SagiKontrolEt();
			}
			if (c == 0)
			{
				SoluKontrolEt();
			}
			if (!(konum <= a) && !(konum >= b))
			{
				yonDegistirme = false;
			}
			else if (c == 0)
			{
				if (gec)
				{
					transform.Translate(Vector3.left * 0.02f * Time.deltaTime * 100f);
					hizAyarla();
				}
			}
			else if (gec)
			{
				transform.Translate(Vector3.right * 0.02f * Time.deltaTime * 100f);
				hizAyarla();
			}
		}
	}

	public virtual void hizAyarla()
	{
		if (bikere)
		{
			// This runs once. A car leaving a 0.3 or 0.1 lane takes 0.2, and one leaving the
			// middle takes 0.3 toward lower x or 0.1 toward higher x, matching the speeds Start
			// assigns to those lanes.
			if (!(hiz <= 0.25f) && !(hiz >= 0.35f))
			{
				hiz = 0.2f;
			}
			else if (!(hiz <= 0.05f) && !(hiz >= 0.15f))
			{
				hiz = 0.2f;
			}
			else
			{
				if (c == 0)
				{
					hiz = 0.3f;
				}
				if (c == 1)
				{
					hiz = 0.1f;
				}
			}
			bikere = false;
		}
	}

	public virtual void SoluKontrolEt()
	{
		if (sagDenk)
		{
			double px = transform.position.x;
			double py = transform.position.y;
			double pz = transform.position.z;
			// All seven casts on the lower-x side must miss: diagonals 20 across and 8 beyond each
			// end, two 100-unit casts from the corners that converge on the centre z, 15-unit
			// casts ahead and behind, and a 100-unit cast from the side centre.
			if (!Physics.Linecast(new Vector3((float)(px - k / 2.0), (float)py, (float)(pz - j / 2.0)), new Vector3((float)(px - k / 2.0 - 20.0), (float)py, (float)(pz - j / 2.0 - 8.0))) && !Physics.Linecast(new Vector3((float)(px - k / 2.0), (float)py, (float)(pz + j / 2.0)), new Vector3((float)(px - k / 2.0 - 20.0), (float)py, (float)(pz + j / 2.0 + 8.0))) && !Physics.Linecast(new Vector3((float)(px - k / 2.0), (float)py, (float)(pz + j / 2.0)), new Vector3((float)(px - k / 2.0 - 100.0), (float)py, (float)pz)) && !Physics.Linecast(new Vector3((float)(px - k / 2.0), (float)py, (float)(pz - j / 2.0)), new Vector3((float)(px - k / 2.0 - 100.0), (float)py, (float)pz)) && !Physics.Linecast(new Vector3((float)px, (float)py, (float)(pz - j / 2.0)), new Vector3((float)px, (float)py, (float)(pz - j / 2.0 - 15.0))) && !Physics.Linecast(new Vector3((float)px, (float)py, (float)(pz + j / 2.0)), new Vector3((float)px, (float)py, (float)(pz + j / 2.0 + 15.0))) && !Physics.Linecast(new Vector3((float)(px - k / 2.0), (float)py, (float)pz), new Vector3((float)(px - k / 2.0 - 100.0), (float)py, (float)pz)))
			{
				gec = true;
				sagDenk = false;
			}
		}
	}

	public virtual void SagiKontrolEt()
	{
		if (sagDenk)
		{
			double px = transform.position.x;
			double py = transform.position.y;
			double pz = transform.position.z;
			// This mirrors SoluKontrolEt toward higher x, with the same seven casts; sagDenk lets
			// only the first success latch.
			if (!Physics.Linecast(new Vector3((float)(px + k / 2.0), (float)py, (float)(pz - j / 2.0)), new Vector3((float)(px + k / 2.0 + 20.0), (float)py, (float)(pz - j / 2.0 - 8.0))) && !Physics.Linecast(new Vector3((float)(px + k / 2.0), (float)py, (float)(pz + j / 2.0)), new Vector3((float)(px + k / 2.0 + 20.0), (float)py, (float)(pz + j / 2.0 + 8.0))) && !Physics.Linecast(new Vector3((float)(px + k / 2.0), (float)py, (float)(pz + j / 2.0)), new Vector3((float)(px + k / 2.0 + 100.0), (float)py, (float)pz)) && !Physics.Linecast(new Vector3((float)(px + k / 2.0), (float)py, (float)(pz - j / 2.0)), new Vector3((float)(px + k / 2.0 + 100.0), (float)py, (float)pz)) && !Physics.Linecast(new Vector3((float)px, (float)py, (float)(pz + j / 2.0)), new Vector3((float)px, (float)py, (float)(pz + j / 2.0 + 15.0))) && !Physics.Linecast(new Vector3((float)px, (float)py, (float)(pz - j / 2.0)), new Vector3((float)px, (float)py, (float)(pz - j / 2.0 - 15.0))) && !Physics.Linecast(new Vector3((float)(px + k / 2.0), (float)py, (float)pz), new Vector3((float)(px + k / 2.0 + 100.0), (float)py, (float)pz)))
			{
				gec = true;
				sagDenk = false;
			}
		}
	}
}
