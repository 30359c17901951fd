/*
 * Every half second, checks whether the object named "Surucu" is more than 20 units past this
 * barrier along z, and destroys the barrier once it is.
 */
using System;
using UnityEngine;

[Serializable]
public class BarrierSilme : MonoBehaviour
{
	private GameObject surucu;
	private double konum;

	public virtual void Start()
	{
		InvokeRepeating("BarrierSil", 0f, 0.5f);
		surucu = GameObject.Find("Surucu");
	}

	public virtual void BarrierSil()
	{
		konum = surucu.transform.position.z;
		if (konum - transform.position.z > 20)
		{
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual void Main()
	{
	}
}
