/*
 * Twice a second, destroys this object once the object named Surucu is more than 120 units past it
 * along z.
 */
using System;
using UnityEngine;
[Serializable]
public class terrainSilme : MonoBehaviour
{
	private GameObject surucu;

	private double konum;

	public virtual void Start()
	{
		InvokeRepeating("TerrainSil", 0, 0.5f);
		surucu = GameObject.Find("Surucu");
	}

	public virtual void TerrainSil()
	{
		konum = surucu.transform.position.z;
		if (konum - transform.position.z > 120)
			UnityEngine.Object.Destroy(gameObject);
	}
}
