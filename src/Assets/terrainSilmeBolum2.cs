/*
 * Each frame, after updates, destroys this object once the object named Surucu is more than 120
 * units past it along z.
 */
using System;

using UnityEngine;

[Serializable]
public class terrainSilmeBolum2 : MonoBehaviour
 {
 GameObject surucu;
    double konum;
    	
  public virtual void  Start ()
        {
        surucu = GameObject.Find("Surucu");
        }
    public virtual void LateUpdate ()
        {
        konum = surucu.transform.position.z;
        if ((konum - transform.position.z) > 120)
            Destroy(gameObject);
    }
    }
