/*
 * Every 0.2 seconds, checks whether the object named "Surucu" is more than 20 units past this road
 * piece along z, and destroys the piece once it is.
 */
using System;
using UnityEngine;

[Serializable]
public class YolSilme : MonoBehaviour
{
	private GameObject surucu;
	private double konum;

	public virtual void Start()
	{
		InvokeRepeating("YolSil", 0f, 0.2f);
		surucu = GameObject.Find("Surucu");
	}

	public virtual void YolSil()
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
