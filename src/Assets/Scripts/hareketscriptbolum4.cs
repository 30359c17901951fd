/*
 * Drives the player's car through a run. Start reads three tuning digits for the chosen car, fixes
 * the scale, and starts the scoring and countdown timers. Update turns touches in the lower-left
 * and lower-right thirds of the screen into braking and throttle, changes speed `hiz` and engine
 * pitch, then moves the car together with the object named "Surucu". FixedUpdate steers and leans
 * the car from tilt. puanlama awards points for near passes found by linecasts, OnTriggerEnter
 * ends the run by freezing time, and OnGUI draws the quit, pause and crash screens and saves the
 * high score and coins.
 */
using UnityEngine;

[System.Serializable]
public class hareketscriptbolum4 : MonoBehaviour {
	private GameObject sphere;
	public float hiz;
	private bool isCrashed = false;
	private int sonHiz;
	private int makas;
	private int oyunbitincepuan;
	private bool scorevarmi;
	public GameObject puanyazisi;
	public GameObject puanyazisi1000;
	private bool x = true;
	private GUIText score;
	private GUIText guiText1;
	public Texture gazPedali400;
	public Texture frenPedali400;
	
	private bool pausemi;
	private GUIText countdown;
	public AudioClip kazasesi;
	public Texture pause;
	private bool hizdugme;
	private bool frendugme;
	private bool dugmeaktif;
	public GUISkin MenuSkin;
	private bool bikere = true;
	private int birikenPara;
	private int ilkkonum;
	private int sonkonum;
	private int seconds = 3;
	
	private int atilanmakas;
	private int yandangecme;
	
	private double aracz;
	private double aracx;
	private double aracc;
	private string aracoz;
	private bool cikmak;
	private int puan;
	private BoxCollider box;
	private double j;
	private double k;
	
	public void Start () {
		box = (BoxCollider)transform.collider;
		
		// The scale is set to 1.2 on every axis before the collider size is read, so j and k below
		// include it.
		Vector3 scale = transform.localScale;
		scale.x = 1.2f;
		scale.y = 1.2f;
		scale.z = 1.2f;
		transform.localScale = scale;
		// j is the car's world length along z and k its width along x; puanlama starts its rays
		// from the edges these give.
		j = box.size.z * transform.localScale.z;
		k = box.size.x * transform.localScale.x;
		
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		sphere = GameObject.Find("Surucu");
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		hiz = 0.1f;
		makas = 0;
		// Starting z in whole units; the crash screen counts each 10 units from here to sonkonum
		// as one mile.
		ilkkonum = (int)transform.position.z;
		
		guiText1 = GameObject.FindWithTag("Player").GetComponent(typeof(GUIText)) as GUIText;
		this.countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
		this.score = GameObject.FindWithTag("Respawn").GetComponent(typeof(GUIText)) as GUIText;
			
		// The stored string must have at least three digits, or Substring throws. The first digit
		// sets throttle gain (digit/10000), the second sets steering gain (digit/5), and the third
		// sets extra braking (digit/10000). For example, "523" gives aracz 0.0005, aracx 0.4 and
		// aracc 0.0003.
		aracoz = PreviewLabs.PlayerPrefs.GetString("currentArac");
		aracz = double.Parse(aracoz.Substring(0,1) ) /10000;
		aracx = double.Parse(aracoz.Substring(1,1) ) /5;
		aracc = double.Parse(aracoz.Substring(2,1) ) /10000;
		
		// Both timers start after 0.5 s. puanlama then runs every 0.1 s and Countdown every
		// second.
		InvokeRepeating( "puanlama", 0.5f, 0.1f );
		InvokeRepeating( "Countdown", 0.5f, 1.0f );
	}
	
	public void Update () {
		
		// Controls stay dead until Countdown sets dugmeaktif at "GO". Only the first touch counts:
		// the lower-left third of the screen brakes, the lower-right third accelerates, and
		// anywhere else clears both.
		if(Input.touchCount >=1 && dugmeaktif)
		{   
       	     Touch touch = Input.touches[0];
       	     if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{ 
					if(touch.position.x <= Screen.width / 3)
					{
						if(touch.position.y <= Screen.height / 2)
						{
							frendugme = true;
						}
						else
							frendugme = false;
					}
					else{
						frendugme = false;
					}
					if(touch.position.x >= Screen.width * 2 / 3)
					{
						if(touch.position.y <= Screen.height / 2)
						{
							hizdugme = true;
						}
						else
							hizdugme = false;
					}
					else{
						hizdugme = false;
					}
			}
 		}
		else
		{
			frendugme = false;
			hizdugme = false;
		}
		
		// Escape freezes time and opens the quit screen, but not while paused or after a crash.
		if(Input.GetKeyDown(KeyCode.Escape) && !pausemi && !isCrashed)
		{
			Time.timeScale = 0;
			cikmak = true;
		}
		 
		vitesDegisimi();
		 
		// Braking wins over throttle. With aracc 0.0003 the brake removes (0.01+0.0003)*50 = 0.515
		// per second. With aracz 0.0005 the throttle adds 0.035 per second. With no input, speed
		// coasts down by 0.015 per second. Each bound (0.1, 0.8) is checked before the step, so
		// one frame can pass it slightly.
		if(frendugme)
		{
			if(hiz > 0.1f)
			hiz = (float)(hiz- (0.01f + aracc)*Time.deltaTime*50);
				
		}else if(hizdugme){
			if(hiz < 0.8f)
			hiz = (float)(hiz + (0.0002f + aracz)*Time.deltaTime*50);

		}else{
			if(hiz > 0.1f)
			hiz -=0.0003f*Time.deltaTime*50;
		}
		
		 moveCar();
	}
	 
	public void moveCar () {
		if(isCrashed == false)
		{	
			 // The car moves hiz*100 units per second along world z, and "Surucu" moves the same
			 // distance along its own forward axis, so the two stay level.
			 transform.Translate(Vector3.forward * hiz * 100 * Time.deltaTime,Space.World);
		 sphere.transform.Translate(Vector3.forward * hiz * 100 * Time.deltaTime,Space.Self);
		}
		else 
		{
			transform.Translate(Vector3.forward *0,Space.Self);
			sphere.transform.Translate(Vector3.forward *0,Space.Self);
		}
	}
	 
	public void FixedUpdate () {
		// Tilt sets both sideways speed and lean. The step scales with aracx and hiz, so a faster
		// car moves sideways further per frame. X is held between about 92 and 108, checked before
		// each step.
		Vector3 dir = Vector3.zero;
		 dir.x = -Input.acceleration.y;
		 if(dir.x < 0)
		 {
		 	if(transform.position.x > 92)
		 	transform.Translate((float)(dir.x*aracx*hiz*Time.deltaTime*50),0,0,Space.World);
		 }
		 
		 if(dir.x > 0)
		 {
		 	if(transform.position.x < 108)
		  	transform.Translate((float)(dir.x*aracx*hiz*Time.deltaTime*50),0,0,Space.World); 
		 }
		 Quaternion rotation = transform.rotation;
		 // These write raw quaternion components, not angles, so yaw follows tilt and roll follows
		 // tilt times speed.
		 rotation.y = dir.x *0.06f;
		 transform.rotation = rotation;
		 rotation = transform.rotation;
		 rotation.z = dir.x *0.1f * hiz;
		 transform.rotation = rotation;
	}
	 
	public void puanlama () {
		double x;
		double y;
		double z;
		
		x = transform.position.x;
		y = transform.position.y;
		z = transform.position.z;
		
		// Points are scored only above speed 0.6. The first two tests cast diagonal rays from
		// opposite corners, so both hit only when the car sits between two vehicles; with tilt
		// toward the matching side this scores 1000 as a gap pass. A single side ray of 2.3 units
		// scores 100 as a close overtake. makas latches after any award and resets only on a tick
		// where no ray hits, so one pass scores once.
		if(hiz > 0.6f)
		{
			if(Physics.Linecast(new Vector3((float)(x-k/2), (float)y, (float)(z-j/2)), new Vector3((float)(x-k/2-6), (float)y, (float)(z-j/2-5))) &&
				Physics.Linecast(new Vector3((float)(x+k/2), (float)y, (float)(z+j/2)), new Vector3((float)(x+k/2+6), (float)y, (float)(z+j/2+5))))
			{
				if(-Input.acceleration.y < -0.1f)
				{
					if(makas == 0)
					{
						makas = 1;
						puan+=1000;
						atilanmakas++;
						Instantiate(puanyazisi1000,new Vector3((float)x,(float)(y+5),(float)z),Quaternion.identity);
					}
				}	
			}
			else if(Physics.Linecast(new Vector3((float)(x-k/2), (float)y, (float)(z+j/2)), new Vector3((float)(x-k/2-6), (float)y, (float)(z+j/2+5))) &&
				Physics.Linecast(new Vector3((float)(x+k/2), (float)y, (float)(z-j/2)), new Vector3((float)(x+k/2+6), (float)y, (float)(z-j/2-5))))
			{
				if(-Input.acceleration.y > 0.1f)
				{
					if(makas == 0)
					{
						makas = 1;
						puan+=1000;
						atilanmakas++;
						Instantiate(puanyazisi1000,new Vector3((float)x,(float)(y+5),(float)z),Quaternion.identity);
					}
				}	
			}
			else if(Physics.Linecast(new Vector3((float)(x+k/2), (float)y, (float)z), new Vector3((float)(x+k/2+2.3f), (float)y, (float)z)))
			{
				if(makas == 0)
				{
					makas = 1;
					puan+=100;
					yandangecme++;
					Instantiate(this.puanyazisi,new Vector3((float)(x+1),(float)(y+5),(float)z),Quaternion.identity);
				}
			}		
			else if(Physics.Linecast(new Vector3((float)(x-k/2), (float)y, (float)z), new Vector3((float)(x-k/2-2.3f), (float)y, (float)z)))
			{
				if(makas == 0)
				{
					makas = 1;
					puan+=100;
					yandangecme++;
					Instantiate(this.puanyazisi,new Vector3((float)(x-2),(float)(y+5),(float)z),Quaternion.identity);
				}
			}
			else
			{
				makas = 0;
			}
			
			// The score label refreshes only while the car is above 0.6.
			guiText1.text = puan.ToString();
		}
	}
	 
	public void OnTriggerEnter (){
		// The saved high score is read only on the first trigger. Any trigger crashes the car, and
		// timeScale 0 stops all deltaTime-based movement.
		if(x == true)
		{
			scorevarmi = PreviewLabs.PlayerPrefs.HasKey("score1");
			if(scorevarmi)
				oyunbitincepuan = PreviewLabs.PlayerPrefs.GetInt("score1");
			sonHiz = (int)hiz;
			x=false;
		}
		isCrashed = true;
		sonkonum = (int)transform.position.z;
		guiText1.enabled = false;
		audio.Stop();
		score.enabled=false;
		AudioSource.PlayClipAtPoint(kazasesi,sphere.transform.position);
		Time.timeScale = 0;
	}
	 
	/// <summary>
	/// OnGUI can run several times per frame, so the one-time saves below are guarded by bikere.
	/// </summary>
	public void OnGUI() {
		int w = Screen.width;
		int h = Screen.height;
    	GUI.skin = MenuSkin;
    	if(cikmak)
    	{
    		// cikis tusu 
    		GUI.Box(new Rect(0, 0, w, h), "");
    		GUI.Label(new Rect(w/8,h/6,w*3/4,h/3),"PLEASE RATE GAME");
    		if(GUI.Button(new Rect(w/8,h*2/3,w/4,w/8),"QUIT"))
    			Application.Quit();
    		if(GUI.Button(new Rect(w * 5/8,h*2/3,w/4,w/8),"RATE"))
    			Application.OpenURL("market://details?id=com.example.trafficracer");
    	}
    	
     	// The pedal buttons are only pictures; their clicks are ignored, and the touch regions in
     	// Update do the work.
     	if(!isCrashed && !cikmak)
     	{
     		GUI.skin = MenuSkin;
     		// pause butonu
     		if(GUI.Button(new Rect(w - 10 - w/12,10,w/12,w/12),pause))
     		     {	
     		     	pausemi = true;
     				Time.timeScale = 0;
     		     } 
     		GUI.Button(new Rect(w*2/3 ,h/2,w/3,h/2),gazPedali400);
     		GUI.Button(new Rect(0 ,h/2,w/3,h/2),frenPedali400);
     		//pause menu
			if(pausemi == true)
     		{
     		GUI.Box(new Rect(0, 0, w, h), "");
     		//resume dugmesi  	
	     		if (GUI.Button (new Rect (w/4,h/6,w/2,h/6), "Resume Game")) {
	     			Time.timeScale = 1;
	     			pausemi = false;
	     		}
     		//restart dugmesi
	     		if (GUI.Button (new Rect (w/4,h/12*5,w/2,h/6), "Restart Game")) {
	     			// Time was frozen at 0, so it is reset to 1 along with the scene reload.
	     			Application.LoadLevel("BolumDort");
	     			Time.timeScale = 1;
	     			pausemi = false;
	     		}
     		
     		//Mani Menusune git
	     		if (GUI.Button (new Rect (w/4,h/12*8,w/2,h/6), "Main Menu")) {
	     			Application.LoadLevel("Menu");
	     			Time.timeScale = 1;
	     			pausemi = false;
	     		} 
	     	}
	    }
	    else if(isCrashed == true)
	    {
	 			GUI.Box(new Rect(0, 0, w, h), "");
	 			//restart dugmesi
	     		if (GUI.Button (new Rect (0,h*17 /24,w*1/2,h/10), "restart")) {
	     			Application.LoadLevel("BolumDort");
	     			Time.timeScale = 1;
	     		}
     		
     			//Mani Menusune git
	     		if (GUI.Button (new Rect (w/2,h*17/24,w*1/2,h/10), "main menu")) {
	     			Application.LoadLevel("Menu");
	     			Time.timeScale = 1;
	     		}
     		//kac km gittigi gosteriliyor
	     		GUI.Label(new Rect(w/8,h/20,w/3,h/12), "MILES DRIVEN");
	     		// This uses integer division: 2345 units gives 234 miles and 234 coins. The total
	     		// adds 10 coins per close overtake and 1000 per gap pass, so 234 + 3*10 + 2*1000 =
	     		// 2264.
	     		GUI.Label(new Rect(w/2,h/20,w/5,h/12),((sonkonum-ilkkonum)/10).ToString()+" miles");
	     		GUI.Label(new Rect(w/2+w/5+10,h/20,w/3,h/12),((sonkonum-ilkkonum)/10).ToString()+" coins");
	     	//yandan gecme sayisi gosteriliyor	
	     		GUI.Label(new Rect(w/8,h/60*11,w/3,h/12), "CLOSE OVERTAKES");
	     		GUI.Label(new Rect(w/2,h/60*11,w/5,h/12),yandangecme.ToString());
	     		GUI.Label(new Rect(w/2+w/5+10,h/60*11,w/3,h/12),(yandangecme*10).ToString()+" coins");
	     	//makas sayisi gosteriliyor
	     		GUI.Label(new Rect(w/8,h/60*19,w/3,h/12), "GAP PASSING");
	     		GUI.Label(new Rect(w/2,h/60*19,w/5,h/12),atilanmakas.ToString());
	     		GUI.Label(new Rect(w/2+w/5+10,h/60*19,w/3,h/12),(atilanmakas*1000).ToString()+" coins");
	     		
	     	//Total toplanan coin
		     	GUI.Label(new Rect(w/8,h*5/12,w/3,h/12), "TOTAL");
		     	GUI.Label(new Rect(w/2+w/5+10,h*5/12,w/3,h/12),((sonkonum-ilkkonum)/10 + yandangecme*10 + atilanmakas*1000).ToString()+" coins");
		    //highscore
		    	if(scorevarmi == false)
		    	{
	     			GUI.Label(new Rect(w/8,h*7/12,w/3,h/12), "NEW HIGHSCORE");
	     			GUI.Label(new Rect(w/2+w/5+10,h*7/12,w/3,h/12),puan.ToString());
	     			PreviewLabs.PlayerPrefs.SetInt("score1",puan);
	     		}
	     		else
	     		{
	     			if(puan > oyunbitincepuan)
	     			{
	     				GUI.Label(new Rect(w/8,h*7/12,w/3,h/12), "NEW HIGHSCORE");
	     				GUI.Label(new Rect(w/2+w/5+10,h*7/12,w/3,h/12),puan.ToString());
	     				PreviewLabs.PlayerPrefs.SetInt("score1",puan);
	     			}
	     		}
	     	//geldigin coinleri bi yere kaydet	
	     		if(bikere)
	     		{
	     			if(!PreviewLabs.PlayerPrefs.HasKey("birikenPara")) 
	     				PreviewLabs.PlayerPrefs.SetInt("birikenPara",((sonkonum-ilkkonum)/10 + yandangecme*10 + atilanmakas*1000));
	     			else
	     			{
	     				birikenPara = PreviewLabs.PlayerPrefs.GetInt("birikenPara");
	     				PreviewLabs.PlayerPrefs.SetInt("birikenPara",birikenPara + ((sonkonum-ilkkonum)/10 + yandangecme*10 + atilanmakas*1000));
	     			}
	     		bikere = false;
	     		PreviewLabs.PlayerPrefs.Flush();
	     		}
	    }    
	}
	 
	/// <summary>
	/// Each speed band sets its own pitch: hiz 0.15 gives 1.5, 0.3 gives 10/1.5*0.3 = 2.0, and 0.6
	/// gives 20*0.6/7 ≈ 1.71. Speeds outside the bands keep the last pitch.
	/// </summary>
	public void vitesDegisimi () {
	 	double pitchArac = 10;
	 
	 	if ( hiz>0.1f && hiz<0.2f){
	    		audio.pitch = (float)(pitchArac*hiz);
	 	}
	 	else if(hiz>0.21f && hiz<0.35f){
	    		audio.pitch = (float)((pitchArac/1.5f)*hiz);
	 	}
	 	else if(hiz>0.36f && hiz<0.5f){
	    		audio.pitch= (float)((pitchArac*2*hiz)/5);
	 	}
	 	else if(hiz>0.51f && hiz<0.7f){
	   	 	audio.pitch= (float)((pitchArac *2*hiz)/7);
	 	}
	}
	 
	/// <summary>
	/// Successive calls show "3", "2" and "1". The next call shows "GO" and enables the controls,
	/// and the one after that hides the text and cancels this timer.
	/// </summary>
	public void Countdown () 
	{
		if(seconds == 0)
  		{
  			seconds -= 1;
  			this.countdown.text = "GO";
  			dugmeaktif = true;
 		}
  		else if(seconds == -1)
  		{
  			this.countdown.enabled=false; //oyna basladiginda istoplarda kalmasin diye disable ettik
  			CancelInvoke("Countdown");
  		}
		else
		{
 			this.countdown.text = seconds.ToString();
 			seconds -= 1;
		}
	}
}
