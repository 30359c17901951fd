/*
 * Sways this object sideways around its starting x and blinks an empty GUI box at the bottom
 * centre of the screen.
 */
using System;
using UnityEngine;

[Serializable]
public class elhareketi : MonoBehaviour
{
	private double x;
	private bool yan = true;

	public virtual void Start()
	{
		x = transform.position.x;
		InvokeRepeating("yanma", 0f, 0.3f);
	}

	public virtual void Update()
	{
		// The offset swings between -1 and +1 with a period of about 2.1 seconds, while yanma
		// toggles the box every 0.3 seconds.
		double konumx = x + Mathf.Sin(Time.time * 3f);
		Vector3 position = transform.position;
		position.x = (float)konumx;
		transform.position = position;
	}

	public virtual void OnGUI()
	{
		if (yan)
		{
			GUI.Box(new Rect(Screen.width / 2 - 180, Screen.height - 70, 360f, 70f), string.Empty);
		}
	}

	public virtual void yanma()
	{
		yan = !yan;
	}

	public virtual void Main()
	{
	}
}
