/*
 * Spawns traffic vehicles ahead of the tracked object on a timer, and spawns them more often as
 * the run goes on. Start fills the prefab table and lane positions and schedules AracOlustur to
 * run every 0.3 s after a 0.5 s delay. Each call may place one random prefab in one random lane,
 * 90 to 139 units ahead.
 */
using UnityEngine;

public class AracOlusturmaBolum5 : MonoBehaviour {
    public GameObject arac;
    private double konum;
    public GameObject kamyon;
    public GameObject araba;
    public GameObject otobus;
    public GameObject araba2;
    public GameObject araba3;
    /// <summary>
    /// Spawn threshold out of 100: a vehicle appears only when a roll of 0..99 is above it, so 40
    /// gives a 59% chance per call and 0 gives 99%.
    /// </summary>
    private int sayi;
    private double aralik;
    private int rasgele;
    private GameObject[] araclar = new GameObject[5];
    private double sure;
    /// <summary>
    /// X coordinates of the four lanes; their outer values lie inside the 92..108 steering limits
    /// in hareketBolum6.
    /// </summary>
    private double[] gidisSeritleri = new double[4];
    private GameObject secilenArac;
    void Start() {
          InvokeRepeating("AracOlustur",0.5f,0.3f);
        sayi = 40;
        gidisSeritleri[0]=92.72;
        gidisSeritleri[1]=97.48;
        gidisSeritleri[2]=102.52;
        gidisSeritleri[3]=107.28;
        araclar[0]=kamyon;
        araclar[1]=araba;
        araclar[2]=otobus;
        araclar[3]=araba2;
        araclar[4]=araba3;
        
    }
    void AracOlustur(){
        // Rises by 0.2 per call whatever the invoke interval is, so the 30/60/120 thresholds are
        // reached after 150, 300 and 600 calls. At exactly 30, 60 or 120 the strict comparisons
        // match nothing and sayi keeps its value.
        sure = sure + 0.2f;
        if(sure>30 && sure<60){sayi=30;}
        if(sure>60 && sure<120){sayi=20;}
        if(sure>120){sayi=0;}
        konum = arac.transform.position.z;
        rasgele = Random.Range(0,100);
        if(rasgele>sayi){
        aralik = Random.Range(90,140);
        secilenArac = araclar[Random.Range(0,5)];
        Instantiate(secilenArac, new Vector3 ((float)gidisSeritleri[Random.Range(0,4)],secilenArac.transform.position.y,(float)(konum+aralik)), Quaternion.identity);
        }
    }
}
