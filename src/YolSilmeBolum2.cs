/*
 * Destroys its own object in LateUpdate once the object named Surucu is more than 20 units past it
 * along z.
 */
using System;
using UnityEngine;

[Serializable]
public class YolSilmeBolum2 : MonoBehaviour
{
	private GameObject surucu;

	private double konum;

	public virtual void Start()
	{
		surucu = GameObject.Find("Surucu");
	}

	public virtual void LateUpdate()
	{
		konum = surucu.transform.position.z;
		if (!(konum - transform.position.z <= 20))
		{
			UnityEngine.Object.Destroy(base.gameObject);
		}
	}
}
