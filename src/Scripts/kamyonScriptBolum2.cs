/*
 * Drives one traffic vehicle. Start picks a speed from the lane its x falls in and, for 9 in 100
 * vehicles, a lane change with a target x window. Update moves it forward along its own axis, runs
 * the lane change once it is within a random distance ahead of Surucu, and destroys it when it is
 * too far behind or ahead. The side checks fire many linecasts and, once all miss, latch
 * permission to slide; hizAyarla then switches to the target lane's speed.
 */
using System;

using UnityEngine;

[Serializable]
public class kamyonScriptBolum2 : MonoBehaviour
 {
    
    int oha ;
    public GameObject surucu;
    double konum;
    double hiz;
     
    bool iptal=true;
    int sayi ;
    bool denkleme ;
   
    bool yonDegistirme ;
 
    int a;
    int b;
    int c;

    bool abc=true;
    bool gec;
    
    bool bikere=true;
    bool sagDenk=true;
    BoxCollider box;
    double j;
    double k;
 
  
 public virtual void  Start ()
    {
	float ortaAlt1 = 100.8f;
	float ortaUst1 = 101.2f;
	float solAlt = 94.8f;
	float solUst = 95.2f;
	float sagAlt = 104.8f;
	float sagUst = 105.2f;
	float ortaAlt2 = 99.8f;
	float ortaUst2 = 100.2f;
		// j and k are the collider's depth and width after scaling, used to place the side probes
		// at the vehicle's edges.
		box = (BoxCollider)transform.collider;
            j = box.size.z * transform.localScale.z;
            k = box.size.x * transform.localScale.x;
        konum = transform.position.x;
		
      // Integer Random.Range excludes its maximum, so values from 91 to 99 qualify. oha, from 40
      // to 69, is how close ahead of Surucu the change starts.
      if (UnityEngine.Random.Range(0, 100) > 90)
        {
            yonDegistirme = true;
            oha = UnityEngine.Random.Range(40, 70);
            // Target bounds are truncated to ints and compared exclusively, so a vehicle starting
            // in the left lane (94 to 96) moves right until x is between 100 and 101.
            if ((this.konum > 94) && (this.konum < 96))
            {
                c = 1;
                    a =  (int)ortaAlt1;
                 b = (int)ortaUst1;
            }
            else if ((konum > 99) && (konum < 102))
            {
                // num is an integer 0, 1 or 2 stored as a float, so two thirds of middle-lane
                // changes go left, to x between 94 and 95, and one third go right, to x between
                // 104 and 105.
                float num = UnityEngine.Random.Range(0, 3);
                if (num > 0.9f)
                {
                   	a = (int)solAlt;
                    b = (int)solUst;
                    c = 0;
                    }
                else
                {
                     a = (int)sagAlt;
                 b = (int)sagUst;
                    c = 1;
                }
            }
            else
            {
                // Any other x, such as the right lane, heads left to x between 99 and 100.
                a = (int)ortaAlt2;
                 b = (int)ortaUst2;
                c = 0;
            }
        }
         
        
       surucu = GameObject.Find("Surucu");
        
		// Lane speeds are 0.3 on the left, 0.2 in the middle and 0.1 elsewhere.
		if ((konum > 94) && (konum < 96))
            hiz = 0.3f;
      
        else if ((konum > 99) && (konum < 102))
            hiz = 0.2f;
        else
            hiz = 0.1f;
    }

   public virtual void  Update ()
    {
        
// For the first four frames iptal stays true, and any trigger entry destroys the vehicle.
if (iptal)
		{
            sayi++;
            if (sayi == 4)
			iptal = false;
        }
        // After that, denkleme latches once the vehicle is under 79 units ahead of Surucu, and
        // from then on trigger entry destroys it again.
        if (!iptal && !denkleme && (transform.position.z - surucu.transform.position.z) < 79)
            denkleme = true;
			
		transform.Translate (Vector3.forward * (float)hiz * 100 * Time.deltaTime);
     
        konum = transform.position.x;
        SeritDegisimi();

        // The vehicle is removed when it is more than 30 units behind Surucu or more than 150
        // ahead.
        if (((surucu.transform.position.z - transform.position.z) > 30) || ((transform.position.z - surucu.transform.position.z) > 150))
        {
            Destroy(gameObject);
        }
    }
   
   public virtual void  OnTriggerEnter()
    {
  
            if (this.iptal || this.denkleme)
                Destroy(gameObject);
        
    }
   /// <summary>
   /// Any continued overlap destroys the vehicle, whatever the flags above say.
   /// </summary>
   public virtual void  OnTriggerStay ()
    {
        
            Destroy(gameObject);
       
    }

   /// <summary>
   /// Within range oha, the side check is re-run each frame until it passes, and the change ends
   /// once x is inside the exclusive window (a, b). Slides move 0.02*deltaTime*100, that is 2 units
   /// per second, along the vehicle's local left or right.
   /// </summary>
   public virtual void  SeritDegisimi ()
    {
        if (this.yonDegistirme) {
            if ((transform.position.z - this.surucu.transform.position.z) < oha) {
                if (this.c == 1)
                    SagiKontrolEt();
                if (this.c == 0)
                    SoluKontrolEt();
					
                if ((this.konum > this.a) && (this.konum < this.b))
                    yonDegistirme = false;
                else if (this.c == 0) {
                    if (this.gec)
					{
                        transform.Translate(Vector3.left * 0.02f * Time.deltaTime * 100);
                        hizAyarla();
                    }
                } else {
                    if (gec) {
                        transform.Translate(Vector3.right * 0.02f * Time.deltaTime * 100);
                        hizAyarla();
                    }
                }
            }
        }
    }
   /// <summary>
   /// Runs on the first slide frame only: 0.3 or 0.1 become 0.2, and 0.2 becomes 0.3 going left or
   /// 0.1 going right, so the vehicle takes the speed of the lane it enters.
   /// </summary>
   public virtual void  hizAyarla ()
    {
      if (bikere)
        {
           
                if (hiz > 0.25f && hiz < 0.35f)
                    hiz = 0.2f;
                else if (hiz > 0.05f && hiz < 0.15f)
                    hiz = 0.2f;
                else
                {
                    if (this.c == 0) hiz = 0.3f;
                    if (this.c == 1) hiz = 0.1f;
                }
             bikere = false;
            
        }
     
    }

   /// <summary>
   /// sagDenk is shared by both checks and cleared on success, so probing stops after the first
   /// pass. All nine linecasts must miss: two reaching 20 units sideways at quarter depth, two
   /// diagonals from the corners, two 100 units long converging on the centre line, one sideways
   /// from the middle, and two reaching 40 units along the lane ahead and behind.
   /// </summary>
   public virtual void  SoluKontrolEt ()
        {
	if (sagDenk)
		{
		double x = 0.0;
            double y = 0.0;
            double z = 0.0;

           
            x = transform.position.x;
            y = transform.position.y;
            z = transform.position.z;

            if (!Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)(z + j / 4)),
                    new Vector3((float)(x - k / 2 - 20), (float)y, (float)(z + j / 4)))
                && !Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)(z - j / 4)),
                    new Vector3((float)(x - k / 2 - 20), (float)y, (float)(z - j / 4)))
                && !Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)(z - j / 2)),
                    new Vector3((float)(x - k / 2 - 20), (float)y, (float)(z - j / 2 - 8)))
                && !Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)(z + j / 2)),
                    new Vector3((float)(x - k / 2 - 20), (float)y, (float)(z + j / 2 + 8)))
                && !Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)(z + j / 2)),
                    new Vector3((float)(x - k / 2 - 100), (float)y, (float)z))
                && !Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)(z - j / 2)),
                    new Vector3((float)(x - k / 2 - 100), (float)y, (float)z))
                && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z - j / 2)),
                    new Vector3((float)x, (float)y, (float)(z - j / 2 - 40)))
                && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z + j / 2)),
                    new Vector3((float)x, (float)y, (float)(z + j / 2 + 40)))
                && !Physics.Linecast(new Vector3((float)(x - k / 2), (float)y, (float)z),
                    new Vector3((float)(x - k / 2 - 100), (float)y, (float)z)))
													{
											gec = true;
											sagDenk = false;
                                     
            }
        }
    }

   /// <summary>
   /// Mirrors the left check toward +x, except that the probes ahead and behind reach only 15
   /// units.
   /// </summary>
   public virtual void  SagiKontrolEt ()
        {
	if (sagDenk)
		{
		double x = 0.0;
            double y = 0.0;
            double z = 0.0;

           
            x = transform.position.x;
            y = transform.position.y;
            z = transform.position.z;

            if (!Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)(z + j / 4)),
                    new Vector3((float)(x + k / 2 + 20), (float)y, (float)(z + j / 4)))
                && !Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)(z - j / 4)),
                    new Vector3((float)(x + k / 2 + 20), (float)y, (float)(z - j / 4)))
                && !Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)(z - j / 2)),
                    new Vector3((float)(x + k / 2 + 20), (float)y, (float)(z - j / 2 - 8)))
                && !Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)(z + j / 2)),
                    new Vector3((float)(x + k / 2 + 20), (float)y, (float)(z + j / 2 + 8)))
                && !Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)(z + j / 2)),
                    new Vector3((float)(x + k / 2 + 100), (float)y, (float)z))
                && !Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)(z - j / 2)),
                    new Vector3((float)(x + k / 2 + 100), (float)y, (float)z))
                && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z + j / 2)),
                    new Vector3((float)x, (float)y, (float)(z + j / 2 + 15)))
                && !Physics.Linecast(new Vector3((float)x, (float)y, (float)(z - j / 2)),
                    new Vector3((float)x, (float)y, (float)(z - j / 2 - 15)))
                && !Physics.Linecast(new Vector3((float)(x + k / 2), (float)y, (float)z),
                    new Vector3((float)(x + k / 2 + 100), (float)y, (float)z)))
                    {
                gec = true;
                sagDenk = false;
                                  
            }
        }
    }
	
}
