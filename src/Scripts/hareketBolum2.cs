/*
 * Drives the player's car. Touch zones set brake and throttle flags, which Update turns into a
 * speed. moveCar advances the car and the object named Surucu together, and FixedUpdate steers by
 * device tilt within a lane range. A repeating puanlama probes around the car with linecasts to
 * score close passes, while Countdown holds input off until it shows GO. Any trigger entry ends
 * the run by freezing time, and OnGUI then draws the summary, saves the high score and adds the
 * earned coins to the stored total once.
 */
using System;

using UnityEngine;

[Serializable]
public class hareketBolum2 : MonoBehaviour
 {
   GameObject sphere;
   public float hiz;
   bool isCrashed;
  
   int sonHiz;
   bool x=true;
     
   public Texture gazPedali400;
   public GameObject puanyazisi;
   public GameObject puanyazisi1000;
   private int oyunbitincepuan;
   private bool scorevarmi;
   private bool pausemi;
        public Texture frenPedali400;
    

   public AudioClip kazasesi;
   public GUISkin MenuSkin;
   
   
   bool hizdugme;
   bool frendugme;
   
   int makas=0;
   
   int birikenPara;
   int ilkkonum;
   int sonkonum;
   GUIText score ;
   int seconds = 3;
   int atilanmakas;
  
   int yandangecme;
   GUIText guiText1 ;
   bool bikere=true;
   GUIText countdown;
  
public Texture pause;
   int puan;
   bool dugmeaktif;
   double aracz;
   double aracx;
   double aracc;
   string aracoz;
   bool cikmak;
   double j;
   double k;
   BoxCollider box;
        
public virtual void Start()
        {
            // The car is scaled to 1.15 on each axis before j and k are read, so j (depth) and k
            // (width) are the collider's size in scaled units, as used by the scoring probes.
            box = (BoxCollider)transform.collider;
			Screen.sleepTimeout = SleepTimeout.NeverSleep;
			Screen.orientation = ScreenOrientation.LandscapeLeft;
            sphere = GameObject.Find("Surucu");
			Vector3 olcek = transform.localScale;
			olcek.x = 1.15f;
			transform.localScale = olcek;
			olcek = transform.localScale;
		    olcek.y = 1.15f;
			transform.localScale = olcek;
			olcek = transform.localScale;
			olcek.z = 1.15f;
			transform.localScale = olcek;
            j = box.size.z * transform.localScale.z;
            k = box.size.x * transform.localScale.x;
			makas=0;
			ilkkonum=(int)transform.position.z;
		
			hiz=0.1f;
            
				
		    guiText1 = GameObject.FindWithTag("Player").GetComponent(typeof(GUIText)) as GUIText;
			countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
			score = GameObject.FindWithTag("Respawn").GetComponent(typeof(GUIText)) as GUIText;
			
			// The stored vehicle string needs at least three digit characters, or Substring or
			// Parse throws; for "523" the acceleration bonus is 0.0005, the steering factor 0.4
			// and the braking bonus 0.0003.
			aracoz= PreviewLabs.PlayerPrefs.GetString("currentArac");
			aracz=double.Parse(aracoz.Substring(0,1))/10000;
            aracx=double.Parse(aracoz.Substring(1,1))/5;
            aracc=double.Parse(aracoz.Substring(2,1))/10000;
            // Scoring runs ten times a second after half a second; the countdown ticks once a
            // second from the same start.
            InvokeRepeating ("puanlama",0.5f, .1f);
	        InvokeRepeating ("Countdown", .5f, 1.0f);
		
        }
     public virtual void Update()
        {
          // Touches are ignored until Countdown sets dugmeaktif, and only the first touch counts.
          // With the screen origin at the bottom-left, its lower-left third brakes and its
          // lower-right third accelerates, matching the pedal images drawn in OnGUI.
          if (Input.touchCount >= 1 && dugmeaktif)
         {
          Touch touch = Input.touches[0];
         if (touch.phase != TouchPhase.Canceled && touch.phase != TouchPhase.Ended)
		     { 
			   
			   if(touch.position.x < Screen.width/3 && touch.position.y < Screen.height/2)
				{
				 
				 frendugme =true;
				}
			   else
				{
				 
				 frendugme =false;
				}
			   
			   
			    
				 if(touch.position.x > Screen.width*2/3 && touch.position.y < Screen.height/2)
				{
				 
				 hizdugme=true;
				}
				else
				{
				 hizdugme =false;
				}
		      
			 }
			 
			 
          }
		else
		{
			frendugme =false;
			hizdugme =false;
		}
		
		
		// Escape freezes time and raises the quit panel, unless the game is paused or crashed.
		if (Input.GetKeyDown(KeyCode.Escape)&&!pausemi&&!isCrashed) {
			Time.timeScale=0;
			cikmak =true;
	    }
		
		
		
		
		
		vitesDegisimi();
		moveCar();
		
		
		  // Brake wins over throttle. Each bound is checked before the step, so speed can end
		  // slightly below 0.1 or above 0.8. At 60 frames per second, deltaTime*50 is about 0.83,
		  // so braking with no bonus drops speed by about 0.0083 a frame.
		  if(frendugme)
		  {
			                  if(hiz>0.1f)
			                    {
                  	                 hiz = (float) (hiz-(0.01f+aracc)*Time.deltaTime*50); 
								 }
		
			  
		  }
		 else if (hizdugme)
		  {
				             if(hiz<0.8f)
                                 {
                  	                 hiz = (float) (hiz+(0.0002f+aracz)*Time.deltaTime*50); 
								 }	    
			   
			  
		  }
		  else
		  {
					 // With neither pedal pressed, speed decays by 0.0003*deltaTime*50 toward 0.1.
					 if(hiz>0.1f)
                                 {
                  	                 hiz = hiz-0.0003f*Time.deltaTime*50; 
								 }	    
		  
		  }
		
		
		
	   }
     /// <summary>
     /// Car and Surucu move forward in world space by hiz*100 units per second, so a speed of 0.5
     /// is 50 units per second and Surucu keeps its offset from the car.
     /// </summary>
     public virtual void moveCar()
     {
        if (!isCrashed) 
		{
           transform.Translate (Vector3.forward * hiz * 100 * Time.deltaTime, Space.World);   
                       sphere.transform.Translate (Vector3.forward * hiz * 100 * Time.deltaTime, Space.World);
						
              
              
        }
        else 
		{
          // After a crash Time.timeScale is 0, so deltaTime is zero and nothing moves here.
          transform.Translate (Vector3.forward * 0 * Time.deltaTime, Space.World);
                                     sphere.transform.Translate (Vector3.forward * hiz  * Time.deltaTime, Space.World);
		
        }
		
		
    }
	 public virtual void FixedUpdate(){
		Vector3 dir = Vector3.zero;
		
	  
		// Tilt along the device's y axis becomes lateral input. A negative value moves left only
		// while x is above 93.8, and a positive one moves right only while x is below 106.06, so
		// one step can carry the car slightly past either limit. The step is
		// dir.x*aracx*hiz*deltaTime*50, so faster cars slide sideways faster.
		dir.x = -Input.acceleration.y;

		if(dir.x<0)
		{
		if(transform.position.x>93.8f)
		transform.Translate((float)(dir.x*aracx*hiz*Time.deltaTime*50),0,0 ,Space.World );}

		if(dir.x>0) {    
    if(transform.position.x<106.06f)
		transform.Translate((float)(dir.x*aracx*hiz*Time.deltaTime*50),0,0 , Space.World);
		}

		// Yaw and roll are written straight into the quaternion's y and z components rather than
		// as angles; tilt 0.5 at speed 0.6 gives y 0.03 and z 0.03.
		float h = dir.x *0.06f;
	

		// Rotate around y - axis
			Quaternion donus = transform.rotation;
			donus.y=h;
			transform.rotation = donus;
		float h1 = dir.x *0.1f*hiz;
				donus = transform.rotation;
				donus.z=h1;
				transform.rotation = donus;
		
		


	
	}


	
	
	 
	 
	 /// <summary>
	 /// Scores only above speed 0.6. Two diagonal linecasts from opposite corners both hitting
	 /// (rear-left going back-left with front-right going forward-right, or the mirror) means a
	 /// vehicle on each side; with steering beyond 0.15 tilt toward the first corner's side, this
	 /// is a gap pass worth 1000. Otherwise a 2-unit probe off the right side, then the left side,
	 /// counts a close overtake worth 100.
	 /// </summary>
	 public virtual void  puanlama ()
        {
			double x = 0;
            double y = 0;
            double z =0;
         
			x = transform.position.x;
            y = transform.position.y;
            z = transform.position.z;
		  
    if(hiz> 0.6f){
   

           if( Physics.Linecast(new Vector3((float)(x - k/2),(float)y, (float)(z - j/2)), new Vector3((float)(x- k/2-5), (float)y, (float)(z- j/2-4)))
               && Physics.Linecast(new Vector3((float)(x + k/2),(float)y, (float)(z + j/2)), new Vector3((float)(x+ k/2+5), (float)y, (float)(z+ j/2+4))) ) {
		             // makas latches after any award, so one pass scores once. It is cleared only
		             // on a tick where neither diagonal pair nor either side probe hits; a
		             // diagonal hit without enough tilt leaves it as it was.
		             if(-Input.acceleration.y<-0.15f && makas==0)
					  {
					   makas=1;
				    
			          puan=puan+1000;
					atilanmakas++;
					
			         Instantiate (puanyazisi1000, new Vector3((float)x,(float)(y + 5),(float)z), Quaternion.identity);
					  }
           }
		    else if( Physics.Linecast(new Vector3((float)(x - k/2),(float)y,(float)(z + j/2)), new Vector3((float)(x- k/2 -5), (float)y, (float)(z+ j/2+4)))
		        && Physics.Linecast(new Vector3((float)(x + k/2),(float)y,(float)(z - j/2)), new Vector3((float)(x+ k/2 +5), (float)y, (float)(z- j/2-4))) ) {

		         if(-Input.acceleration.y>0.15f && makas==0)
					  {
					   makas=1;
				     
			          puan=puan+1000;
					  atilanmakas++;
					  Instantiate (puanyazisi1000, new Vector3((float)x,(float)(y + 5),(float)z), Quaternion.identity);
					  }
           }
		
		   else if( Physics.Linecast(new Vector3((float)(x + k/2),(float)y,(float)z), new Vector3((float)(x + k/2+2), (float)y, (float)z)) ) {
                if(makas==0)
				{
				makas=1;
				
				  puan=puan+100;
				yandangecme++;
				
							Instantiate (puanyazisi, new Vector3((float)(x+1),(float)(y + 5),(float)z), Quaternion.identity);
				
				}
           }
		   
		    else if( Physics.Linecast(new Vector3((float)(x - k/2),(float)y,(float)(z+1)), new Vector3((float)(x- k/2-2), (float)y, (float)z)) ) {
                if(makas==0)
				{
				makas=1;
				
				  puan=puan+100;
				yandangecme++;
				
							Instantiate (puanyazisi, new Vector3((float)(x-2),(float)(y + 5),(float)z), Quaternion.identity);
				
				}
           }
		   
		   else  makas=0;
	   
	   // The on-screen score is only refreshed while speed is above 0.6.
	   guiText1.text = puan.ToString();
	   
	
		
		
		
		
		}
		
 
 }
  /// <summary>
  /// Any trigger contact ends the run. The first call reads the stored high score, so the crash
  /// screen compares against the value from before this run.
  /// </summary>
  public virtual void  OnTriggerEnter()
 
    {
		if(x==true)
	   {
	   scorevarmi=PreviewLabs.PlayerPrefs.HasKey("score1");
	  if (scorevarmi)
		oyunbitincepuan=PreviewLabs.PlayerPrefs.GetInt("score1");
      sonHiz = (int)hiz;
		x=false;}
    
        isCrashed = true;
		sonkonum=(int)transform.position.z;
		guiText1.enabled=false;
		 
		 
		     GetComponent<AudioSource>().Stop();
     
		score.enabled=false;
		
				 AudioSource.PlayClipAtPoint (kazasesi, (sphere.transform.position));
           Time.timeScale=0;
            
			
			
          
    }
 
 
 
    public virtual void OnGUI()
    {
          
           
           var w = Screen.width;
           var h = Screen.height;
           GUI.skin = MenuSkin;
		   
		   if(cikmak)
		   {
			   GUI.Box(new Rect(0, 0, w, h), string.Empty);
			   GUI.Label(new Rect(w/8,h/6,w*3/4, h/3),"PLEASE RATE GAME");
			   
			               if (GUI.Button(new Rect(w/8, h*2/3,(w/4),w/8), "QUIT"))
						   {
						       Application.Quit();
						   }
						  if (GUI.Button(new Rect(w*5/8, h*2/3,(w/4),w/8), "RATE"))
						   {
							  
							  Application.OpenURL("market://details?id=com.example.trafficracer"); 
						   }
			}
		   
		   
		   
		 if(!isCrashed && cikmak==false)
		   {
			   // The pedal buttons only draw images and their return values are ignored, since
			   // Update reads the same screen thirds from touches.
			   if (GUI.Button(new Rect(w-10-w/12, 10, (w/12),w/12), pause))
        {
           pausemi=true;
		   Time.timeScale=0;
          
        }
			   
			   GUI.Button (new Rect (w*2/3, h/2, (w/3),(h/2)),gazPedali400);
			   GUI.Button (new Rect (0, h/2, (w/3),(h/2)),frenPedali400);
			  if (pausemi)
			{
				
				 GUI.Box(new Rect(0, 0, w, h), string.Empty);
    
		           if (GUI.Button(new Rect (w/4,h/6, (w/2), h/6), "Resume Game"))
			       {
				             Time.timeScale = 1;
				              pausemi = false;
    
                   }

			        // Time.timeScale persists across level loads, so each button restores it to 1
			        // itself.
			        if (GUI.Button(new Rect (w/4,h/12*5, (w/2), h/6), "Restart Game"))
			        {
				          Application.LoadLevel ("Bolumiki");
				          Time.timeScale = 1;
				          pausemi = false;
			        }

			           if (GUI.Button(new Rect (w/4,h/12*8, (w/2), h/6), "Main Menu"))
			        {
				               Application.LoadLevel ("Menu");
				               Time.timeScale = 1;
				               pausemi = false;
			       }

			
			
			}
				
			
			
			}
		 else if(isCrashed)
		 {
			   GUI.Box(new Rect(0, 0, w, h), string.Empty);
			    if (GUI.Button(new Rect(0, h*17/24,(w*1/2), h/10), "restart"))
                        {
                            Application.LoadLevel("Bolumiki");
							          Time.timeScale=1;
                        }
            if (GUI.Button(new Rect(w/2, h*17/24,(w*1/2), h/10), "main menu"))
            {
               Application.LoadLevel("Menu");
			            Time.timeScale=1;
            }
			
			   // Distance is the z travelled divided by 10 with integer truncation: from z 0 to
			   // 2345 this shows 234 miles and 234 coins. With 3 close overtakes and 1 gap pass
			   // the total is 234 + 30 + 1000 = 1264 coins, while puan for the same passes is
			   // 1300.
			   GUI.Label(new Rect(w/8,h/20,w/3, h/12),"MILES DRIVEN");
			   GUI.Label(new Rect(w/2,h/20,w/5,h/12),(sonkonum-ilkkonum)/10+ " miles");
			   GUI.Label(new Rect(w/2+w/5+10,h/20,w/3,h/12),(sonkonum-ilkkonum)/10+ " coins");
			 
			
			   GUI.Label(new Rect(w/8,h/60*11,w/3, h/12),"CLOSE OVERTAKES");
			   GUI.Label(new Rect(w/2,h/60*11,w/5,h/12),yandangecme.ToString());
			   GUI.Label(new Rect(w/2+w/5+10,h/60*11,w/3,h/12),(yandangecme*10)+ " coins");
			
			   GUI.Label(new Rect(w/8,h/60*19,w/3, h/12),"GAP PASSING");
			   
			   GUI.Label(new Rect(w/2,h/60*19,w/5,h/12),atilanmakas.ToString());
			   GUI.Label(new Rect(w/2+w/5+10,h/60*19,w/3,h/12),(atilanmakas*1000)+ " coins");
			   
			   GUI.Label(new Rect(w/8,h*5/12,w/3,h/12),"TOTAL");
			   
			   GUI.Label(new Rect(w/2+w/5+10,h*5/12,w/3,h/12),((sonkonum-ilkkonum)/10+yandangecme*10+atilanmakas*1000)+" coins");
			   
			   
			   // The high score is written when no score1 key existed or when puan beats the value
			   // read at the crash; this runs on every OnGUI call while crashed.
			   if(scorevarmi==false)
			   {
			      GUI.Label(new Rect(w/8,h*7/12,w/3,h/12),"NEW HIGHSCORE");
			   
			      GUI.Label(new Rect(w/2+w/5+10,h*7/12,w/3,h/12),puan.ToString());
				  PreviewLabs.PlayerPrefs.SetInt("score1",puan);
			   }
			   
			   else 
			   if(puan>oyunbitincepuan)
			   {
			  
			      GUI.Label(new Rect(w/8,h*7/12,w/3,h/12),"NEW HIGHSCORE");
			   
			      GUI.Label(new Rect(w/2+w/5+10,h*7/12,w/3,h/12),puan.ToString());
				  PreviewLabs.PlayerPrefs.SetInt("score1",puan);}
				  
				// bikere limits the coin deposit to one per crash screen, and Flush persists the
				// new total.
				if(bikere)
				{
				   if(PreviewLabs.PlayerPrefs.HasKey("birikenPara")==false)
				      PreviewLabs.PlayerPrefs.SetInt("birikenPara",((int)((sonkonum-ilkkonum)/10)+yandangecme*10+atilanmakas*1000));
				   else
				   {
					   
					birikenPara=PreviewLabs.PlayerPrefs.GetInt("birikenPara");
                     PreviewLabs.PlayerPrefs.SetInt("birikenPara",birikenPara+((int)((sonkonum-ilkkonum)/10)+yandangecme*10+atilanmakas*1000));  
                   
				   
				   }
				   bikere=false;
				   PreviewLabs.PlayerPrefs.Flush();
				}
				  
			   
		 }
		 
		 
    }
	 /// <summary>
	 /// Sets engine pitch from speed in four bands and drops it at each boundary: 0.15 gives 1.5,
	 /// 0.3 gives 2.0, 0.4 gives 1.6 and 0.6 about 1.71. Speeds in the gaps between bands, or at
	 /// 0.7 and above, keep the previous pitch.
	 /// </summary>
	 public virtual void  vitesDegisimi()
        {
		
		 double pitchArac= 10;
		   if (hiz > 0.1f && hiz < 0.2f)
            {
               GetComponent<AudioSource>().pitch = (float) (pitchArac* hiz);
            }

            else if (hiz > 0.21f && hiz < 0.35f)
            {
              GetComponent<AudioSource>().pitch = (float) ((pitchArac/1.5f)* hiz);
            }
            else if (hiz > 0.36f && hiz < 0.50f)
            {
                GetComponent<AudioSource>().pitch = (float) (pitchArac*2* hiz/5);
            }
            else if (hiz > 0.51f && hiz < 0.7f)
            {
                GetComponent<AudioSource>().pitch = (float) (pitchArac*2* hiz/7);
            }

		
		}
		 /// <summary>
		 /// Called at 0.5 s and then every second, it shows 3, 2 and 1 on the first three calls, GO
		 /// with input enabled at 3.5 s, and at 4.5 s it hides the label and stops itself.
		 /// </summary>
		 public virtual void  Countdown()
    {
        if (seconds == 0)
        {
            seconds = seconds - 1;
            this.countdown.text = "GO";
            dugmeaktif = true;
        }
        else if (seconds == -1)
        {
            this.countdown.enabled = false;
            CancelInvoke("Countdown");
        }
        else
        {
            this.countdown.text = seconds.ToString();
            seconds = seconds - 1;
        }
            
    }
		
		
}
