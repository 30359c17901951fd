/*
 * Drives one traffic vehicle forward along +z at a lane-dependent speed and may move it into a
 * neighbouring lane. It is destroyed once it falls outside a window around the object named
 * Surucu, or when it touches a trigger at certain times. Start picks the speed and, for 9 in 100
 * vehicles, a lane change with a target x band (a, b) and a direction code c. Each Update moves
 * the vehicle, then SeritDegisimi calls saga or sola until their linecasts find the way clear, and
 * after that slides the vehicle sideways until its x lands in the target band.
 */
using System;
using UnityEngine;

[Serializable]
public class arabascriptbolum4 : MonoBehaviour
{
    public GameObject solsinyal;

    /// <summary>
    /// Distance ahead of the driver, drawn once from 40 to 99, inside which a planned lane change
    /// may begin.
    /// </summary>
    private int  oha = 0;

    public GameObject sagsinyal;

    private GameObject surucu;

    private double konum;

    private double hiz;

    /// <summary>
    /// True for the first six Update calls; while it is set, entering any trigger destroys the
    /// vehicle, so a vehicle that appears overlapping something is removed at once.
    /// </summary>
    private Boolean iptal = true;

    private int sayi = 0;

    /// <summary>
    /// Becomes true once the vehicle is less than 79 ahead of the driver, and from then on entering
    /// a trigger destroys it again.
    /// </summary>
    private Boolean denkleme = false;

    private Boolean yonDegistirme = false;

    /// <summary>
    /// a and b bound the target x band of the lane change; c encodes the direction, with 1 to 3
    /// moving right and 4 to 6 moving left.
    /// </summary>
    private int a = 0;

    private int b = 0;

    private int c = 0;

    private Boolean abc = true;

    /// <summary>
    /// gec becomes true when saga or sola finds the way clear, and sagDenk then turns false, so the
    /// linecast checks pass only once.
    /// </summary>
    private Boolean gec = false;

    /// <summary>
    /// Lets hizAyarla change the speed only on the first sideways step.
    /// </summary>
    private Boolean bikere = true;

    private Boolean sagDenk = true;

    private BoxCollider box;

    /// <summary>
    /// j is the collider's length along z and k its width along x, both scaled by the transform;
    /// saga and sola use them to start linecasts at the vehicle's edges.
    /// </summary>
    private double j;

    private double k;

    public virtual void Start()
    {
        this.box = (BoxCollider) this.transform.collider;
        this.j = this.box.size.z * this.transform.localScale.z;
        this.k = this.box.size.x * this.transform.localScale.x;
        this.konum = this.transform.position.x;
        // Random.Range with ints excludes the upper bound, so only draws of 91 to 99 pass, which
        // is 9 vehicles in 100.
        if (UnityEngine.Random.Range(0, 100) > 90){
            this.yonDegistirme = true;
            this.oha = UnityEngine.Random.Range(40, 100);
            // x in (91, 94) can only move right; (96, 99) and (101, 104) move left or right; any
            // other x moves left toward (102, 103).
            if (this.konum > 91 && this.konum < 94){
                this.c = 1;
                this.a = 97;
                this.b = 98;
            }
            else if (this.konum > 96 && this.konum < 99){
                // Range(0, 3) returns 0, 1 or 2, and 1 or 2 passes, so the left move is picked two
                // times in three.
                if (UnityEngine.Random.Range(0, 3) > 0.9f){
                    this.a = 92;
                    this.b = 93;
                    this.c = 6;
                }
                else{
                    this.a = 102;
                    this.b = 103;
                    this.c = 2;
                }
            }
            else if (this.konum > 101 && this.konum < 104){
                if (UnityEngine.Random.Range(0, 3) > 0.9f){
                    this.a = 97;
                    this.b = 98;
                    this.c = 5;
                }
                else{
                    this.a = 107;
                    this.b = 108;
                    this.c = 3;
                }
            }
            else{
                this.a = 102;
                this.b = 103;
                this.c = 4;
            }
        }
        this.surucu = GameObject.Find("Surucu");
        // Speeds are 0.2 for x in (91, 94) and (106, 109), 0.3 for (101, 104) and 0.4 otherwise;
        // at 0.4 the vehicle covers 0.4 × 100 = 40 units per second.
        if (this.konum > 91 && this.konum < 94)
            this.hiz = 0.2f;
        else
            if (this.konum > 106 && this.konum < 109)
                this.hiz = 0.2f;
            else
                if (this.konum > 101 && this.konum < 104)
                    this.hiz = 0.3f;
                else
                    this.hiz = 0.4f;
    }

    public virtual void Update()
    {
        if (this.iptal){
            this.sayi++;
            if (this.sayi == 6)
                this.iptal = false;
        }
        // denkleme can only turn true after the six-frame window, and nothing turns it back.
        if (this.iptal == false && this.denkleme == false){
            if ((this.transform.position.z - this.surucu.transform.position.z) < 79)
                this.denkleme = true;
        }
        // Translate uses local axes, so forward is +z for a vehicle placed with identity rotation.
        this.transform.Translate(Vector3.forward * ((float) this.hiz) * 100 * Time.deltaTime);
        this.konum = this.transform.position.x;
        this.SeritDegisimi();
        // A vehicle more than 10 behind the driver or more than 120 ahead of it is removed.
        if (this.surucu.transform.position.z - this.transform.position.z > 10)
            UnityEngine.Object.Destroy(this.gameObject);
        else
            if (this.transform.position.z - this.surucu.transform.position.z > 120)
                UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void OnTriggerEnter()
    {
        // Between the end of the six-frame window and coming within 79 of the driver, entering a
        // trigger alone does not destroy the vehicle.
        if (this.iptal || this.denkleme)
            UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void OnTriggerStay()
    {
        // A contact that lasts, unlike a new one, destroys the vehicle whatever the flags say.
        UnityEngine.Object.Destroy(this.gameObject);
    }

    public virtual void SeritDegisimi()
    {
        if (this.yonDegistirme){
            // The change runs only while the vehicle is less than oha ahead of the driver; once it
            // is behind, the difference is negative and the check keeps passing.
            if (!(this.transform.position.z - this.surucu.transform.position.z >= this.oha)){
                // saga and sola only set gec; the sideways motion happens below once gec is true.
                if (this.c == 1)
                    this.saga();
                else
                    if (this.c == 2)
                        this.saga();
                    else
                        if (this.c == 3)
                            this.saga();
                        else
                            if (this.c == 4)
                                this.sola();
                            else
                                if (this.c == 5)
                                    this.sola();
                                else
                                    if (this.c == 6)
                                        this.sola();
                // Reaching the band ends the change for good and turns both signals off; the band
                // is one unit wide, and at 2 units per second a step at 60 frames per second is
                // about 0.03, well inside it.
                if (this.konum > this.a && this.konum < this.b){
                    this.yonDegistirme = false;
                    this.solsinyal.renderer.enabled = false;
                    this.sagsinyal.renderer.enabled = false;
                }
                else
                    if (this.c > 3){
                        if (this.gec){
                            // Sideways speed is 0.02 × 100 = 2 units per second.
                            this.transform.Translate(Vector3.left * .02f * Time.deltaTime * 100);
                            this.hizAyarla();
                            this.solsinyal.renderer.enabled = true;
                        }
                    }
                    else
                        if (this.gec){
                            this.transform.Translate(Vector3.right * .02f * Time.deltaTime * 100);
                            this.hizAyarla();
                            this.sagsinyal.renderer.enabled = true;
                        }
            }
        }
    }

    public virtual void hizAyarla()
    {
        // The new speed matches the start speed of the destination lane: a vehicle at 0.3 in (101,
        // 104) takes 0.2 moving right (c 3) and 0.4 moving left (c 5).
        if (this.bikere){
            if (this.hiz > 0.25f && this.hiz < 0.35f){
                if (this.c == 3)
                    this.hiz = 0.2f;
                if (this.c == 5)
                    this.hiz = 0.4f;
            }
            else
                if (this.hiz > 0.35f && this.hiz < 0.45f){
                    if (this.c == 6)
                        this.hiz = 0.2f;
                    if (this.c == 2)
                        this.hiz = 0.3f;
                }
                else{
                    // This branch covers the 0.2 speed: c 4 from (106, 109) goes into the 0.3
                    // lane, and c 1 from (91, 94) goes into the 0.4 lane.
                    if (this.c == 4)
                        this.hiz = 0.3f;
                    if (this.c == 1)
                        this.hiz = 0.4f;
                }
            this.bikere = false;
        }
    }

    public virtual void saga()
    {
        if (this.sagDenk){
            double x = this.transform.position.x;
            double y = this.transform.position.y;
            double z = this.transform.position.z;
            // Physics.Linecast returns true if any collider crosses the segment, so every nested
            // probe must hit nothing: 20 right from the rear and front right corners, from the
            // rear and front centre toward 40 right, 60 straight back and ahead, and 40 right from
            // the right side's middle.
            if (!Physics.Linecast(new Vector3((float) (x + this.k / 2), (float) y, (float) (z - this.j / 2)), new Vector3((float) (x + this.k / 2 + 20), (float) y, (float) (z - this.j / 2 - 4)))){
                if (!Physics.Linecast(new Vector3((float) (x + this.k / 2), (float) y, (float) (z + this.j / 2)), new Vector3((float) (x + this.k / 2 + 20), (float) y, (float) (z + this.j / 2 + 4)))){
                    if (!Physics.Linecast(new Vector3((float) x, (float) y, (float) (z + this.j / 2)), new Vector3((float) (x + 40), (float) y, (float) z))){
                        if (!Physics.Linecast(new Vector3((float) x, (float) y, (float) (z - this.j / 2)), new Vector3((float) (x + 40), (float) y, (float) z))){
                            if (!Physics.Linecast(new Vector3((float) x, (float) y, (float) (z + this.j / 2)), new Vector3((float) x, (float) y, (float) (z + this.j / 2 + 60)))){
                                if (!Physics.Linecast(new Vector3((float) x, (float) y, (float) (z - this.j / 2)), new Vector3((float) x, (float) y, (float) (z - this.j / 2 - 60)))){
                                    if (!Physics.Linecast(new Vector3((float) (x + this.k / 2), (float) y, (float) z), new Vector3((float) (x + this.k / 2 + 40), (float) y, (float) z))){
                                        // Once these pass, the checks never run again, and the
                                        // vehicle keeps sliding even if the lane fills later.
                                        this.gec = true;
                                        this.sagDenk = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }

    public virtual void sola()
    {
        if (this.sagDenk){
            double x = this.transform.position.x;
            double y = this.transform.position.y;
            double z = this.transform.position.z;
            // Mirrors saga toward -x, but the two diagonals that reach 40 to the side start from
            // the left edge instead of the centre line.
            if (!Physics.Linecast(new Vector3((float) (x - this.k / 2), (float) y, (float) (z - this.j / 2)), new Vector3((float) (x - this.k / 2 - 20), (float) y, (float) (z - this.j / 2 - 4)))){
                if (!Physics.Linecast(new Vector3((float) (x - this.k / 2), (float) y, (float) (z + this.j / 2)), new Vector3((float) (x - this.k / 2 - 20), (float) y, (float) (z + this.j / 2 + 4)))){
                    if (!Physics.Linecast(new Vector3((float) (x - this.k / 2), (float) y, (float) (z + this.j / 2)), new Vector3((float) (x - this.k / 2 - 40), (float) y, (float) z))){
                        if (!Physics.Linecast(new Vector3((float) (x - this.k / 2), (float) y, (float) (z - this.j / 2)), new Vector3((float) (x - this.k / 2 - 40), (float) y, (float) z))){
                            if (!Physics.Linecast(new Vector3((float) x, (float) y, (float) (z - this.j / 2)), new Vector3((float) x, (float) y, (float) (z - this.j / 2 - 60)))){
                                if (!Physics.Linecast(new Vector3((float) x, (float) y, (float) (z + this.j / 2)), new Vector3((float) x, (float) y, (float) (z + this.j / 2 + 60)))){
                                    if (!Physics.Linecast(new Vector3((float) (x - this.k / 2), (float) y, (float) z), new Vector3((float) (x - this.k / 2 - 40), (float) y, (float) z))){
                                        this.gec = true;
                                        this.sagDenk = false;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
