/*
 * Controls one traffic vehicle. It drives forward at a speed set by its lane, and it removes
 * itself when it drifts out of range or touches something during spawn or when close. About 9% of
 * vehicles plan one lane change, with the target window `a`..`b` and the code `c` (1 to 3 move
 * right, 4 to 6 move left). The change begins only when the vehicle is within `oha` units ahead of
 * Surucu and line casts find the adjacent lane clear. After that, it matches the new lane's speed
 * and slides sideways with its indicator on.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using Random = UnityEngine.Random;

[Serializable]
public class kamyonscriptBolum3 : MonoBehaviour
{
	public GameObject solsinyal;

	private int oha;

	public GameObject sagsinyal;

	private GameObject surucu;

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
		box = (BoxCollider)transform.collider;
		j = box.size.z * transform.localScale.z;
		k = box.size.x * transform.localScale.x;
		konum = transform.position.x;
		// Range(0,100) yields 0 to 99, so values 91 to 99 (9 out of 100) plan a change.
		if (Random.Range(0, 100) > 90)
		{
			yonDegistirme = true;
			oha = Random.Range(40, 100);
			if (!(konum <= 91) && !(konum >= 94))
			{
				c = 1;
				a = 97;
				b = 98;
			}
			else if (!(konum <= 96) && !(konum >= 99))
			{
				// Integer Range(0,3) yields 0, 1 or 2. Values above 0.9 (two out of three) go left
				// to 92..93, and the rest go right to 102..103.
				if (!(Random.Range(0, 3) <= 0.9f))
				{
					a = 92;
					b = 93;
					c = 6;
				}
				else
				{
					a = 102;
					b = 103;
					c = 2;
				}
			}
			else if (!(konum <= 101) && !(konum >= 104))
			{
				if (!(Random.Range(0, 3) <= 0.9f))
				{
					a = 97;
					b = 98;
					c = 5;
				}
				else
				{
					a = 107;
					b = 108;
					c = 3;
				}
			}
			else
			{
				a = 102;
				b = 103;
				c = 4;
			}
		}
		surucu = GameObject.Find("Surucu");
		// Outer lanes at x 91 to 94 and 106 to 109 run at 0.2, 101 to 104 runs at 0.3, and
		// everything else, including 96 to 99, runs at 0.4.
		if (!(konum <= 91) && !(konum >= 94))
		{
			hiz = 0.2f;
		}
		else if (!(konum <= 106) && !(konum >= 109))
		{
			hiz = 0.2f;
		}
		else if (!(konum <= 101) && !(konum >= 104))
		{
			hiz = 0.3f;
		}
		else
		{
			hiz = 0.4f;
		}
	}

	public virtual void Update()
	{
		// `iptal` lasts for the first 6 frames, so a vehicle spawned overlapping another is
		// removed by OnTriggerEnter.
		if (iptal)
		{
			sayi++;
			if (sayi == 6)
			{
				iptal = false;
			}
		}
		// Once within 79 units ahead of Surucu, any trigger contact removes the vehicle. Between
		// frame 6 and that point, contacts are ignored.
		if (!iptal && !denkleme && transform.position.z - surucu.transform.position.z < 79f)
		{
			denkleme = true;
		}
		// Moves along the vehicle's own forward axis. At 0.3 this is 30 units per second.
		transform.Translate(Vector3.forward * (float)hiz * 100f * Time.deltaTime);
		konum = transform.position.x;
		SeritDegisimi();
		// The vehicle is removed once it is 30 units behind Surucu or 120 units ahead of it.
		if (surucu.transform.position.z - transform.position.z > 30f || transform.position.z - surucu.transform.position.z > 120f)
		{
			Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (iptal || denkleme)
		{
			Object.Destroy(gameObject);
		}
	}

	public virtual void OnTriggerStay()
	{
		Object.Destroy(gameObject);
	}

	/// <summary>
	/// saga or sola is retried every frame until the lane is clear, and only then does `gec` allow
	/// sideways movement. The move stops only when x is strictly inside `a`..`b`. At 2 units per
	/// second, a 5-unit shift takes about 2.5 s.
	/// </summary>
	public virtual void SeritDegisimi()
	{
		if (yonDegistirme && transform.position.z - surucu.transform.position.z < oha)
		{
			if (c == 1)
			{
				saga();
			}
			else if (c == 2)
			{
				saga();
			}
			else if (c == 3)
			{
				saga();
			}
			else if (c == 4)
			{
				sola();
			}
			else if (c == 5)
			{
				sola();
			}
			else if (c == 6)
			{
				sola();
			}
			if (konum > a && konum < b)
			{
				yonDegistirme = false;
				solsinyal.renderer.enabled = false;
				sagsinyal.renderer.enabled = false;
			}
			else if (c > 3)
			{
				if (gec)
				{
					hizAyarla();
					transform.Translate(Vector3.left * 0.02f * Time.deltaTime * 100f);
					solsinyal.renderer.enabled = true;
				}
			}
			else if (gec)
			{
				hizAyarla();
				transform.Translate(Vector3.right * 0.02f * Time.deltaTime * 100f);
				sagsinyal.renderer.enabled = true;
			}
		}
	}

	/// <summary>
	/// Sets the target lane's speed once. Codes 3 and 6 go to an outer lane (0.2), codes 2 and 4 go
	/// to 102 (0.3), and codes 1 and 5 go to 97 (0.4).
	/// </summary>
	public virtual void hizAyarla()
	{
		if (bikere)
		{
			if (!(hiz <= 0.25f) && !(hiz >= 0.35f))
			{
				if (c == 3)
				{
					hiz = 0.2f;
				}
				if (c == 5)
				{
					hiz = 0.4f;
				}
			}
			else if (!(hiz <= 0.35f) && !(hiz >= 0.45f))
			{
				if (c == 6)
				{
					hiz = 0.2f;
				}
				if (c == 2)
				{
					hiz = 0.3f;
				}
			}
			else
			{
				if (c == 4)
				{
					hiz = 0.3f;
				}
				if (c == 1)
				{
					hiz = 0.4f;
				}
			}
			bikere = false;
		}
	}

	/// <summary>
	/// Nine line casts to the right must all miss: quarter-length and corner rays 20 units out,
	/// converging rays 40 units out, 80 units straight ahead and behind, and 40 units from the side
	/// midpoint. `sagDenk` latches the result for both directions.
	/// </summary>
	public virtual void saga()
	{
		if (sagDenk)
		{
			double x = transform.position.x;
			double y = transform.position.y;
			double z = transform.position.z;
			if (!Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)(z + j / 4.0)), new Vector3((float)(x + k / 2.0 + 20.0), (float)y, (float)(z + j / 4.0))) && !Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)(z - j / 4.0)), new Vector3((float)(x + k / 2.0 + 20.0), (float)y, (float)(z - j / 4.0))) && !Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)(z - j / 2.0)), new Vector3((float)(x + k / 2.0 + 20.0), (float)y, (float)(z - j / 2.0 - 8.0))) && !Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)(z + j / 2.0)), new Vector3((float)(x + k / 2.0 + 20.0), (float)y, (float)(z + j / 2.0 + 8.0))) && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z + j / 2.0)), new Vector3((float)(x + 40.0), (float)y, (float)z)) && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z - j / 2.0)), new Vector3((float)(x + 40.0), (float)y, (float)z)) && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z + j / 2.0)), new Vector3((float)x, (float)y, (float)(z + j / 2.0 + 80.0))) && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z - j / 2.0)), new Vector3((float)x, (float)y, (float)(z - j / 2.0 - 80.0))) && !Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)z), new Vector3((float)(x + k / 2.0 + 40.0), (float)y, (float)z)))
			{
				gec = true;
				sagDenk = false;
			}
		}
	}

	/// <summary>
	/// Mirror of saga for the left side.
	/// </summary>
	public virtual void sola()
	{
		if (sagDenk)
		{
			double x = transform.position.x;
			double y = transform.position.y;
			double z = transform.position.z;
			if (!Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z + j / 4.0)), new Vector3((float)(x - k / 2.0 - 20.0), (float)y, (float)(z + j / 4.0))) && !Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z - j / 4.0)), new Vector3((float)(x - k / 2.0 - 20.0), (float)y, (float)(z - j / 4.0))) && !Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z - j / 2.0)), new Vector3((float)(x - k / 2.0 - 20.0), (float)y, (float)(z - j / 2.0 - 8.0))) && !Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z + j / 2.0)), new Vector3((float)(x - k / 2.0 - 20.0), (float)y, (float)(z + j / 2.0 + 8.0))) && !Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z + j / 2.0)), new Vector3((float)(x - k / 2.0 - 40.0), (float)y, (float)z)) && !Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z - j / 2.0)), new Vector3((float)(x - k / 2.0 - 40.0), (float)y, (float)z)) && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z - j / 2.0)), new Vector3((float)x, (float)y, (float)(z - j / 2.0 - 80.0))) && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z + j / 2.0)), new Vector3((float)x, (float)y, (float)(z + j / 2.0 + 80.0))) && !Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)z), new Vector3((float)(x - k / 2.0 - 40.0), (float)y, (float)z)))
			{
				gec = true;
				sagDenk = false;
			}
		}
	}
}
