/*
 * Builds the roadway ahead of the object assigned as surucu. Start lays out an initial stretch,
 * then each Update adds at most one more piece of each kind whenever the driver comes within a set
 * distance of where that kind ends. Three counters hold the next free z position: x for barrier
 * pairs, y for road segments and z for terrain tiles.
 */
using System;
using UnityEngine;

[Serializable]
public class YolOlusturmaDorduncuBolum : MonoBehaviour
{
    public GameObject yol;

    public GameObject barrierSol;

    public GameObject barrierSag;

    public GameObject surucu;

    public GameObject terrain;

    private double konum;

    private int y = 0;

    private int x = 0;

    private int z = 0;

    public virtual void Start()
    {
        for (int i = 0; i < 4; i++){
            // Four terrain tiles 100 apart go to z 0, 100, 200 and 300, leaving the counter at
            // 400.
            UnityEngine.Object.Instantiate(this.terrain, new Vector3(100, 0, this.z), Quaternion.identity);
            this.z += 100;
        }
        for (int k = 0; k < 8; k++){
            // Eight road segments, each between barriers at x 90 and 110, cover z 0 to 140, so x
            // and y both end at 160.
            UnityEngine.Object.Instantiate(this.barrierSol, new Vector3(90, 1.12f, this.x), Quaternion.identity);
            UnityEngine.Object.Instantiate(this.yol, new Vector3(100, 0.06f, this.y), Quaternion.identity);
            UnityEngine.Object.Instantiate(this.barrierSag, new Vector3(110, 1.12f, this.x), Quaternion.identity);
            this.y += 20;
            this.x += 20;
        }
    }

    public virtual void Update()
    {
        this.konum = this.surucu.transform.position.z;
        // x and y start equal and grow by 20 under the same 160 threshold, so they stay equal;
        // with the driver at z 5 and x at 160, 155 < 160 places a pair at 160.
        if ((this.x - this.konum) < 160){
            UnityEngine.Object.Instantiate(this.barrierSol, new Vector3(90, 1.12f, this.x), Quaternion.identity);
            UnityEngine.Object.Instantiate(this.barrierSag, new Vector3(110, 1.12f, this.x), Quaternion.identity);
            this.x += 20;
        }
        if ((this.z - this.konum) < 240){
            UnityEngine.Object.Instantiate(this.terrain, new Vector3(100, 0, this.z), Quaternion.identity);
            this.z += 100;
        }
        if ((this.y - this.konum) < 160){
            UnityEngine.Object.Instantiate(this.yol, new Vector3(100, 0.06f, this.y), Quaternion.identity);
            this.y += 20;
        }
    }
}
