/*
 * Floating score text: each frame it rises 0.05 units, follows the z of "Surucu" and lowers its
 * material alpha by 0.03. It is destroyed once it rises above y 10.
 */
using System;
using UnityEngine;

[Serializable]
public partial class puanyazisi : MonoBehaviour
{
    GameObject surucu;
    double y;
    Material mat;
    double z = 1;
    Color clr;

    public virtual void Start()
    {
        mat = transform.renderer.material;
        surucu = GameObject.Find("Surucu");
    }

    public virtual void Update()
    {
        transform.position = new Vector3(transform.position.x, transform.position.y + 0.05f, transform.position.z);
        transform.position = new Vector3(transform.position.x, transform.position.y, surucu.transform.position.z);
        // The alpha starts at 1 and reaches zero after about 34 frames.
        z -= (float) 0.03;
        clr = new Color(1, 1, 1, (float) z);
        mat.color = clr;

        if (transform.position.y > 10)
        {
            Destroy(gameObject);
        }
    }

    public virtual void Main()
    {
    }
}
