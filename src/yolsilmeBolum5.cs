/*
 * Each frame, removes its own object once the object named Surucu has moved more than 20 past it
 * along z.
 */
using System;
using UnityEngine;

[Serializable]
public class yolsilmeBolum5 : MonoBehaviour
{
    private GameObject surucu;

    private double konum;

    public virtual void Start()
    {
        this.surucu = GameObject.Find("Surucu");
    }

    public virtual void Update()
    {
        this.konum = this.surucu.transform.position.z;
        if (this.konum - this.transform.position.z > 20)
            UnityEngine.Object.Destroy(this.gameObject);
    }
}
