/*
 * Spawns traffic ahead of the object assigned as arac, and spawns become more likely as time
 * passes. Start schedules AracOlustur every 0.2 seconds, starting after 0.5 seconds, and fills the
 * lane x table and the prefab list that each call picks from at random.
 */
using System;
using UnityEngine;

[Serializable]
public class aracolusturmabolum4 : MonoBehaviour
{
    public GameObject arac;

    private double konum;

    public GameObject kamyon;

    public GameObject araba;

    public GameObject araba2;

    public GameObject araba3;

    public GameObject otobus;

    private int sayi = 40;

    private double aralik;

    private int rasgele;

    private GameObject[] araclar = new GameObject[5];

    private double sure = 0;

    private double[] gidisSeritleri = new double[4];

    private GameObject secilenArac;

    public virtual void Start()
    {
        // The first call comes after Start returns, so both arrays are filled before AracOlustur
        // reads them.
        this.InvokeRepeating("AracOlustur", 0.5f, 0.2f);
        this.gidisSeritleri[0] = 92.72f;
        this.gidisSeritleri[1] = 97.48f;
        this.gidisSeritleri[2] = 102.52f;
        this.gidisSeritleri[3] = 107.28f;
        this.araclar[0] = this.kamyon;
        this.araclar[1] = this.araba;
        this.araclar[2] = this.araba2;
        this.araclar[3] = this.araba3;
        this.araclar[4] = this.otobus;
    }

    public virtual void AracOlustur()
    {
        // Adding 0.2 per call tracks the seconds since the first call.
        this.sure += 0.2f;
        if (this.sure > 30 && this.sure < 60)
            this.sayi = 30;
        if (this.sure > 60 && this.sure < 120)
            this.sayi = 20;
        if (this.sure > 120)
            this.sayi = 0;
        this.konum = this.arac.transform.position.z;
        this.rasgele = UnityEngine.Random.Range(0, 100);
        // Range(0, 100) yields 0 to 99, so sayi 40 gives 59 spawns per 100 calls, 30 gives 69, 20
        // gives 79 and 0 gives 99.
        if (this.rasgele > this.sayi){
            this.aralik = UnityEngine.Random.Range(90, 140);
            this.secilenArac = this.araclar[UnityEngine.Random.Range(0, 5)];
            // A vehicle appears 90 to 139 ahead along z, in one of four lanes, at the prefab's own
            // height.
            UnityEngine.Object.Instantiate(this.secilenArac, new Vector3((float) this.gidisSeritleri[UnityEngine.Random.Range(0, 4)], this.secilenArac.transform.position.y, (float) (this.konum + this.aralik)), Quaternion.identity);
        }
    }
}
