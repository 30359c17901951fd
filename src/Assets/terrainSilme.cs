using System;
[System.Serializable]
public class terrainSilme : UnityEngine.MonoBehaviour
{
	private UnityEngine.GameObject surucu;

	private double konum;

	public terrainSilme()
	{
	}

	public virtual void Start()
	{
		{
			((UnityEngine.MonoBehaviour)this).InvokeRepeating("TerrainSil", (float)0, 0.5f);
			surucu = UnityEngine.GameObject.Find("Surucu");
		}
	}

	public virtual void TerrainSil()
	{
		{
			konum = surucu.transform.position.z;
			if (konum - ((UnityEngine.Component)this).transform.position.z > 120)
				UnityEngine.Object.Destroy(((UnityEngine.Component)this).gameObject);
		}
	}
}
