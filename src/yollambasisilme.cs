/*
 * Destroys this object once "Surucu" has moved more than 70 units past it along z.
 */
using System;
using UnityEngine;

[Serializable]
public partial class yollambasisilme : MonoBehaviour
{
    GameObject surucu;
    double konum;

    public virtual void Start()
    {
        surucu = GameObject.Find("Surucu");
    }

    public virtual void Update()
    {
        konum = surucu.transform.position.z;
        // For example, with Surucu at z 200, this object is removed if its z is below 130.
        if (konum - transform.position.z > 70)
        {
            Destroy(gameObject);
        }




    }

    public virtual void Main()
    {
    }
}
