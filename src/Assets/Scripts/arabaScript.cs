/*
 * Moves a same-direction traffic car forward at its lane's speed and destroys it when it is out of
 * range of the driver. For 9 cars in 100, Start also plans one lane change, with target x window
 * a..b and side c (1 right, 0 left). Once the car is under oha ahead, SeritDegisimi runs line-cast
 * checks, slides the car sideways with an indicator lit, and hizAyarla switches to the target
 * lane's speed.
 */
using System;
using UnityEngine;

[Serializable]
public class arabaScript : MonoBehaviour
{
	public GameObject solsinyal;
	private int oha;
	public GameObject sagsinyal;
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
		// j and k are the collider's world depth along z and width along x; they give the
		// line-cast start points at the car's edges.
		box = (BoxCollider)transform.collider;
		j = box.size.z * ((double)transform.localScale.z);
		k = box.size.x * ((double)transform.localScale.x);
		konum = transform.position.x;
		// Range(0, 100) yields 0..99, so 91..99 pass, which is 9 in 100; oha, the gap that starts
		// the change, is 40..89.
		if (UnityEngine.Random.Range(0, 100) > 90)
		{
			yonDegistirme = true;
			oha = UnityEngine.Random.Range(40, 90);
			if ((konum > 101) && (konum < 102))
			{
				c = 1;
				a = 105;
				b = 106;
			}
			else if ((konum > 104) && (konum < 106))
			{
				// The int overload returns 0, 1 or 2, so 1 or 2 gives c = 0 (left, to 101..102)
				// and 0 gives c = 1 (right, to 108..109).
				if (UnityEngine.Random.Range(0, 3) > 0.9f)
				{
					c = 0;
				}
				else
				{
					c = 1;
				}
				if (c == 0)
				{
					a = 101;
					b = 102;
				}
				else
				{
					a = 108;
					b = 109;
				}
			}
			else
			{
				a = 104;
				b = 105;
				c = 0;
			}
		}
		surucu = GameObject.Find("Surucu");
		// Lane speeds are 0.3 for x in (101, 102), 0.2 for (104, 106) and 0.1 otherwise.
		if ((konum > 101) && (konum < 102))
		{
			hiz = 0.3f;
		}
		else if ((konum > 104) && (konum < 106))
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
		// During the first four frames OnTriggerEnter destroys the car. After that it does so only
		// once denkleme has latched, when the car is under 79 units ahead of the driver.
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
		// The car moves hiz × 100 units per second along its local forward, so 0.3 gives 30.
		transform.Translate(Vector3.forward * ((float)hiz) * 100f * Time.deltaTime);
		konum = transform.position.x;
		SeritDegisimi();
		// The car is kept only while it is no more than 10 units behind the driver and at most 120
		// ahead.
		if (!((surucu.transform.position.z - transform.position.z) > 10))
		{
			if ((transform.position.z - surucu.transform.position.z) <= 120)
			{
				return;
			}
		}
		UnityEngine.Object.Destroy(gameObject);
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

	public virtual void SeritDegisimi()
	{
		if (yonDegistirme == true)
		{
			// Nothing happens until the car is under oha ahead of the driver. From then on, the
			// side check repeats each frame until it reports clear, using the konum refreshed in
			// Update.
			if (!((transform.position.z - surucu.transform.position.z) >= oha))
			{
				if (c == 1)
				{
					SagiKontrolEt();
				}
				if (c == 0)
				{
					SoluKontrolEt();
				}
				// Reaching [a, b] ends the manoeuvre and turns both indicators off. Until gec is
				// set, the car holds its lane; after that it slides sideways at 2 units per
				// second.
				if ((konum >= a) && (konum <= b))
				{
					yonDegistirme = false;
					solsinyal.renderer.enabled = false;
					sagsinyal.renderer.enabled = false;
				}
				else if (c == 0)
				{
					if (gec == true)
					{
						transform.Translate(Vector3.left * 0.02f * Time.deltaTime * 100f);
						solsinyal.renderer.enabled = true;
						hizAyarla();
					}
				}
				else
				{
					if (gec == true)
					{
						transform.Translate(Vector3.right * 0.02f * Time.deltaTime * 100f);
						sagsinyal.renderer.enabled = true;
						hizAyarla();
					}
				}
			}
		}
	}

	public virtual void hizAyarla()
	{
		// Runs once: 0.3 or 0.1 become 0.2, and 0.2 becomes 0.3 going left or 0.1 going right,
		// matching Start's lane speeds. For example, a car at x 101.73 moving right to 105..106
		// drops from 0.3 to 0.2.
		if (bikere == true)
		{
			if ((hiz > 0.25f) && (hiz < 0.35f))
			{
				hiz = 0.2f;
			}
			else if ((hiz > 0.05f) && (hiz < 0.15f))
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

	public virtual void SagiKontrolEt()
	{
		// sagDenk is shared with SoluKontrolEt, so once either check passes, no more casts run for
		// this car.
		if (sagDenk == true)
		{
			double konumx = transform.position.x;
			double konumy = transform.position.y;
			double konumz = transform.position.z;
			// Seven line casts reach 20 to 40 units to the right from the car's edge and centre,
			// and 40 units ahead and behind. gec is set only if none of them hits a collider.
			if (!Physics.Linecast(new Vector3((float)(konumx + (k / 2)), (float)konumy, (float)(konumz - (j / 2))), new Vector3((float)(konumx + (k / 2) + 20), (float)konumy, (float)(konumz - (j / 2) - 5))) && !Physics.Linecast(new Vector3((float)(konumx + (k / 2)), (float)konumy, (float)(konumz + (j / 2))), new Vector3((float)(konumx + (k / 2) + 20), (float)konumy, (float)(konumz + (j / 2) + 5))) && !Physics.Linecast(new Vector3((float)konumx, (float)konumy, (float)(konumz + (j / 2))), new Vector3((float)(konumx + 40), (float)konumy, (float)konumz)) && !Physics.Linecast(new Vector3((float)konumx, (float)konumy, (float)(konumz - (j / 2))), new Vector3((float)(konumx + 40), (float)konumy, (float)konumz)) && !Physics.Linecast(new Vector3((float)konumx, (float)konumy, (float)(konumz + (j / 2))), new Vector3((float)konumx, (float)konumy, (float)(konumz + (j / 2) + 40))) && !Physics.Linecast(new Vector3((float)konumx, (float)konumy, (float)(konumz - (j / 2))), new Vector3((float)konumx, (float)konumy, (float)(konumz - (j / 2) - 40))) && !Physics.Linecast(new Vector3((float)(konumx + (k / 2)), (float)konumy, (float)konumz), new Vector3((float)(konumx + (k / 2) + 40), (float)konumy, (float)konumz)))
			{
				gec = true;
				sagDenk = false;
			}
		}
	}

	public virtual void SoluKontrolEt()
	{
		if (sagDenk == true)
		{
			double konumx = transform.position.x;
			double konumy = transform.position.y;
			double konumz = transform.position.z;
			// Left-side counterpart: seven casts reach up to 40 units left, ahead and behind, with
			// the same latch.
			if (!Physics.Linecast(new Vector3((float)(konumx - (k / 2)), (float)konumy, (float)(konumz - (j / 2))), new Vector3((float)(konumx - (k / 2) - 20), (float)konumy, (float)(konumz - (j / 2) - 5))) && !Physics.Linecast(new Vector3((float)(konumx - (k / 2)), (float)konumy, (float)(konumz + (j / 2))), new Vector3((float)(konumx - (k / 2) - 20), (float)konumy, (float)(konumz + (j / 2) + 5))) && !Physics.Linecast(new Vector3((float)(konumx - (k / 2)), (float)konumy, (float)(konumz + (j / 2))), new Vector3((float)(konumx - (k / 2) - 40), (float)konumy, (float)konumz)) && !Physics.Linecast(new Vector3((float)(konumx - (k / 2)), (float)konumy, (float)(konumz - (j / 2))), new Vector3((float)(konumx - (k / 2) - 40), (float)konumy, (float)konumz)) && !Physics.Linecast(new Vector3((float)konumx, (float)konumy, (float)(konumz - (j / 2))), new Vector3((float)konumx, (float)konumy, (float)(konumz - (j / 2) - 40))) && !Physics.Linecast(new Vector3((float)konumx, (float)konumy, (float)(konumz + (j / 2))), new Vector3((float)konumx, (float)konumy, (float)(konumz + (j / 2) + 40))) && !Physics.Linecast(new Vector3((float)(konumx - (k / 2)), (float)konumy, (float)konumz), new Vector3((float)(konumx - (k / 2) - 40), (float)konumy, (float)konumz)))
			{
				gec = true;
				sagDenk = false;
			}
		}
	}

	public virtual void Main()
	{
	}
}
