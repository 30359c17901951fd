/*
 * Builds the road ahead of the driver. Start lays four terrain tiles and eight road pieces with
 * barrier pairs. Each frame, Update adds at most one piece of each kind whenever that kind's next
 * z position comes close to the driver. Three counters hold the next z for barriers, road and
 * terrain.
 */
using System;
using UnityEngine;

[Serializable]
public class YolOlusturmaBolum2 : MonoBehaviour
{
	public GameObject yol;

	public GameObject barrierSol;

	public GameObject barrierSag;

	public GameObject surucu;

	public GameObject terrain;

	private double konum;

	private int y = 20;

	private int x = 20;

	private int z = 50;

	public virtual void Start()
	{
		for (int i = 0; i < 4; i++)
		{
			// The tiles go at z 50 through 350, which leaves z at 450 for Update.
			UnityEngine.Object.Instantiate(terrain, new Vector3(100f, 0f, z), Quaternion.identity);
			z += 100;
		}
		for (int i = 0; i < 8; i++)
		{
			UnityEngine.Object.Instantiate(barrierSol, new Vector3(92.44f, 1.12f, x), Quaternion.identity);
			UnityEngine.Object.Instantiate(yol, new Vector3(100f, 0.06f, y), Quaternion.identity);
			UnityEngine.Object.Instantiate(barrierSag, new Vector3(107.62f, 1.12f, x), Quaternion.identity);
			y += 20;
			x += 20;
		}
	}

	public virtual void Update()
	{
		konum = surucu.transform.position.z;
		// Barriers keep 160 units of lead, terrain 240 and road 120.
		if (!(x - konum >= 160))
		{
			UnityEngine.Object.Instantiate(barrierSol, new Vector3(92.44f, 1.12f, x), Quaternion.identity);
			UnityEngine.Object.Instantiate(barrierSag, new Vector3(107.62f, 1.12f, x), Quaternion.identity);
			x += 20;
		}
		if (!(z - konum >= 240))
		{
			UnityEngine.Object.Instantiate(terrain, new Vector3(100f, 0f, z), Quaternion.identity);
			z += 100;
		}
		if (!(y - konum >= 120))
		{
			UnityEngine.Object.Instantiate(yol, new Vector3(100f, 0.06f, y), Quaternion.identity);
			// The int cast truncates, so 180 + 19.95 gives 199 and later road pieces step 19
			// units.
			y = (int)(y + 19.95f);
		}
	}
}
