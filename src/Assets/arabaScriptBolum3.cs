/*
 * Drives one traffic car: it moves forward at a speed set by its starting lane, may change lane
 * once near the driver, and destroys itself on overlap or when far from the driver. Start picks
 * the lane-change target and the speed. Update moves the car and calls SeritDegisimi, which uses
 * saga or sola to find a clear gap and hizAyarla to take the new lane's speed.
 */
using UnityEngine;

public class arabaScriptBolum3 : MonoBehaviour {

    public GameObject 			solsinyal;
	int 				        oha;
	public GameObject 			sagsinyal;
	GameObject 			        surucu;
	double 				        konum;
	double 				        hiz;
	/// <summary>
	/// True for the first six frames. While it is set, any trigger entry destroys the car.
	/// </summary>
	bool 				        iptal=true;
	int 				        sayi;
	bool 				        denkleme;
	bool 				        yonDegistirme;
	int 				        a;
	int 				        b;
	int 				        c;
	bool 				        abc=true;
	bool 				        gec;
	bool 				        bikere=true;
	bool 				        sagDenk=true;

	BoxCollider 		        box;
	/// <summary>
	/// j and k are the collider's world depth and width, and saga and sola use their halves to
	/// place the gap probes.
	/// </summary>
	double 				        j;
	double 				        k;
	// Use this for initialization
	public void Start () {

		box=(BoxCollider)transform.collider;
		j= box.size.z * transform.localScale.z;
		k= box.size.x * transform.localScale.x;
		konum = transform.position.x;

		// Only 91 to 99 pass, so about 9% of cars change lane. The car must reach an x between a
		// and b, and c codes the move: 1 to 3 go right, 4 to 6 go left.
		if (Random.Range (0, 100) > 90) {
			yonDegistirme=true;
			oha=Random.Range(40,100);

			if(konum>91&&konum<94){
				c=1;
				a=97;
				b=98;
			}
			else if(konum>96&&konum<99){
				// Range(0,3) returns 0, 1 or 2, so two in three of these cars go left.
				if(Random.Range(0,3)>0.9f)
				{
					a=92;
					b=93;
					c=6;
				}
				else{
				a=102;
				b=103;
				c=2;
				}
			}
			else if(konum >101 && konum < 104){
				if(Random.Range(0,3)>0.9f)
				{
					a=97;
					b=98;
					c=5;
				}
				else{
					a=107;
					b=108;
					c=3;
				}
			}
			else{
				a=102;
				b=103;
				c=4;
			}
		}

		surucu = GameObject.Find ("Surucu");
		// Outer lanes get 0.2, the lane near 102.5 gets 0.3, and all other cars get 0.4. At 0.2,
		// Translate moves the car 20 units per second.
		if (konum > 91 && konum < 94) {
			hiz = 0.2;
		}
		else if (konum > 106 && konum < 109) {
			hiz = 0.2;
		}
		else if (konum > 101 && konum < 104) {
			hiz = 0.3;
		}
		else {
			hiz = 0.4;
		}
	}
	// Update is called once per frame
	public void Update () {
		if(iptal)
		{
			sayi++;
			if(sayi==6)
				iptal=false;
		}
		// After the first six frames, coming within 79 units of the driver makes trigger entries
		// destroy the car again.
		if(!iptal&&!denkleme)
		if(transform.position.z-surucu.transform.position.z < 79)
		{
			denkleme=true;
		}
		transform.Translate (Vector3.forward*(float)hiz*100*Time.deltaTime);
		konum = transform.position.x;
		SeritDegisimi ();
		if(surucu.transform.position.z-transform.position.z>10 || (transform.position.z-surucu.transform.position.z > 120) )
		Destroy (this.gameObject);
	}

	//araçların birbirine çarpÕşma durumu
	public void OnTriggerEnter(){
		if (iptal || denkleme){
			Destroy(this.gameObject);
		}
	}
	public void OnTriggerStay(){
		Destroy (this.gameObject);
	}

	public void SeritDegisimi(){

		if (yonDegistirme == true)
			if (transform.position.z - surucu.transform.position.z < oha) {
				if(c==1)
				{
					saga();
				}
				else if(c==2){
				saga();
				}
				else if(c==3){
				saga();
				}
				else if(c==4){
				sola();
				}
				else if(c==5){
				sola();
				}
				else if(c==6)
				sola();
					// This check runs on every in-range frame, whatever c is. When x enters (a,
					// b), the change ends and both signals turn off. Otherwise, once a gap was
					// found (gec), the car slides 2 units per second, left for c above 3 and right
					// otherwise.
					if (konum > a && konum < b) {
						yonDegistirme = false;
						solsinyal.renderer.enabled = false;
						sagsinyal.renderer.enabled = false;
					}
					
				else if(c>3){
					if (gec == true) {
						hizAyarla();
						transform.Translate (Vector3.left * (0.02f) * Time.deltaTime * 100);
						solsinyal.renderer.enabled = true;
					}
				}
				else if (gec == true) {
						hizAyarla();
						transform.Translate (Vector3.right * (0.02f) * Time.deltaTime * 100);
						sagsinyal.renderer.enabled = true;
				}
				
			}
	}
	/// <summary>
	/// Runs its body only once (bikere) and sets the speed Start gives the target lane. For
	/// example, from 0.3, c 3 gives 0.2 and c 5 gives 0.4.
	/// </summary>
	public void hizAyarla(){
		if (bikere == true) {
			
			if (hiz > 0.25f && hiz < 0.35f) {
				if (c == 3)
					hiz = 0.2;
				if (c == 5)
					hiz = 0.4;
			} else if (hiz > 0.35f && hiz < 0.45f) {
				if (c == 6)
					hiz = 0.2;
				if (c == 2)
					hiz = 0.3;
			} else {
				if(c == 4)
					hiz = 0.3;
				if (c == 1)
					hiz = 0.4;
			}
			bikere=false;
		}
	}
	public void saga(){
		if (sagDenk == true) {
			double x;
			double y;
			double z;
			x=transform.position.x;
			y=transform.position.y;
			z=transform.position.z;
			// All seven linecasts must miss: diagonals from the right front and back corners,
			// 40-unit rays sideways, and 80-unit rays straight ahead and behind. Only then is the
			// move allowed, and the checks stop.
			if ((!Physics.Linecast (new Vector3((float)(x+k/2),(float)y,(float) (z-j/2)), new Vector3((float)(x+k/2+20),(float)(y+0), (float)(z-j/2-8))))
			    &&(!Physics.Linecast (new Vector3((float)(x+k/2),(float)y,(float) (z+j/2)), new Vector3((float)(x+k/2+20),(float)(y+0), (float)(z+j/2+8))))
			    &&(!Physics.Linecast (new Vector3((float)(x),(float)y,(float) (z+j/2)), new Vector3((float)(x+40),(float)(y+0), (float)(z))))
			    &&(!Physics.Linecast (new Vector3((float)(x),(float)y,(float) (z-j/2)), new Vector3((float)(x+40),(float)(y+0), (float)(z))))
			    &&(!Physics.Linecast (new Vector3((float)(x),(float)y,(float) (z+j/2)), new Vector3((float)(x),(float)(y+0), (float)(z+j/2+80))))
			    &&(!Physics.Linecast (new Vector3((float)(x),(float)y,(float) (z-j/2)), new Vector3((float)(x),(float)(y+0), (float)(z-j/2-80)))) && 
			    (!Physics.Linecast (new Vector3((float)(x+k/2),(float)y,(float) (z)), new Vector3((float)(x+k/2+40),(float)(y+0), (float)(z))))) {
				gec=true;
				sagDenk=false;
			}
		}

	}

	public void sola(){
		if (sagDenk == true) {
			double x;
			double y;
			double z;
			x = transform.position.x;
			y = transform.position.y;
			z = transform.position.z;
			if ((!Physics.Linecast (new Vector3((float)(x-k/2),(float)y,(float) (z-j/2)), new Vector3((float)(x-k/2-20),(float)(y+0), (float)(z-j/2-8))))
			    &&(!Physics.Linecast (new Vector3((float)(x-k/2),(float)y,(float) (z+j/2)), new Vector3((float)(x-k/2-20),(float)(y+0), (float)(z+j/2+8))))
			    &&(!Physics.Linecast (new Vector3((float)(x-k/2),(float)y,(float) (z+j/2)), new Vector3((float)(x-k/2-40),(float)(y+0), (float)(z))))
			    &&(!Physics.Linecast (new Vector3((float)(x-k/2),(float)y,(float) (z-j/2)), new Vector3((float)(x-k/2-40),(float)(y+0), (float)(z))))
			    &&(!Physics.Linecast (new Vector3((float)(x),(float)y,(float) (z-j/2)), new Vector3((float)(x),(float)(y+0), (float)(z-j/2-80))))
			    &&(!Physics.Linecast (new Vector3((float)(x),(float)y,(float) (z+j/2)), new Vector3((float)(x),(float)(y+0), (float)(z+j/2+80)))) && 
			    (!Physics.Linecast (new Vector3((float)(x-k/2),(float)y,(float) (z)), new Vector3((float)(x-k/2-40),(float)(y+0), (float)(z))))) {
				gec=true;
				sagDenk=false;
			}
		}
	}
}
