/*
 * Drives the player car. Update reads the first touch as brake or gas and changes hiz, and moveCar
 * carries the car and the "Surucu" object forward together. FixedUpdate steers and tilts the car
 * from the accelerometer. puanlama, called every 0.1 s, awards points for passing close to
 * traffic, and Countdown shows 3, 2, 1 and then GO. A trigger hit freezes time, and OnGUI then
 * shows the run summary, saves the high score and adds the earned coins once.
 */
using UnityEngine;

public class hareketBolum5: MonoBehaviour {
	
	private GameObject sphere;	
	public float hiz;
	private int oyunbitincepuan;
	private bool scorevarmi;
	private bool isCrashed;
	private int sonHiz;
	/// <summary>
	/// x makes only the first crash read the stored high score, before OnGUI can overwrite it.
	/// </summary>
	private bool x=true;
	public GameObject puanyazisi;
	public GameObject puanyazisi1000;
	public Texture gazPedali400;
	public Texture frenPedali400;
	private bool pausemi=false;
	public AudioClip kazasesi;
	public GUISkin MenuSkin;
	private bool bikere=true;
	private int birikenPara;
	private int ilkkonum;
	private int sonkonum;
	private int seconds=3;
	private int atilanmakas;
	private int yandangecme;
	private bool hizdugme;
	private bool frendugme;
	/// <summary>
	/// makas at 0 allows an award. It becomes 1 after an award and returns to 0 only when no cast
	/// hits, so one pass scores once.
	/// </summary>
	private int makas=0;
	private GUIText score;
	private GUIText guiText1;
	private GUIText countdown;
	public Texture pause;
	private bool dugmeaktif=false;
	private double aracz;
	private double aracx;
	private double aracc;
	private string aracoz;
	private bool cikmak=false;
	private int puan=0;
	private double j;
	private double k;
	private BoxCollider box;
	void Start () 
	{
		box=(BoxCollider)(transform.collider);
		// localScale returns a copy, so each axis is set to 1.2 and written back. j and k are
		// computed afterwards so they use the new scale.
		Vector3 olcek=transform.localScale;
		olcek.x=1.2f;
		transform.localScale=olcek;
		olcek=transform.localScale;
		olcek.y=1.2f;
		transform.localScale=olcek;
		olcek=transform.localScale;
		olcek.z=1.2f;
		transform.localScale=olcek;
		j=box.size.z*transform.localScale.z;
		k=box.size.x*transform.localScale.x;
		makas=0; 
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		sphere=GameObject.Find("Surucu");
		Screen.orientation =ScreenOrientation.LandscapeLeft;
		hiz=0.1f;	
		ilkkonum=(int)transform.position.z;
		guiText1 = GameObject.FindWithTag("Player").GetComponent(typeof(GUIText)) as GUIText;
		countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
		score = GameObject.FindWithTag("Respawn").GetComponent(typeof(GUIText)) as GUIText;
		// The first three characters must be digits. They give acceleration (d/10000), steering
		// (d/5) and braking (d/10000); for example, "524" gives 0.0005, 0.4 and 0.0004.
		aracoz = PreviewLabs.PlayerPrefs.GetString("currentArac");
		aracz = double.Parse(aracoz.Substring(0, 1))/10000;
		aracx = double.Parse(aracoz.Substring(1, 1))/5;
		aracc = double.Parse(aracoz.Substring(2, 1))/10000;
		InvokeRepeating("puanlama", 0.5f, .1f);
		InvokeRepeating("Countdown", 0.5f, 1.0f);	
	}
	void Update () 
	{
		if (Input.touchCount >= 1)
		{
			Touch tapInput = Input.touches[0];
			if (tapInput.phase != TouchPhase.Canceled && tapInput.phase != TouchPhase.Ended)
			{
				// Touch y counts from the bottom, so these tests cover the lower-left and
				// lower-right thirds of the screen. Only the first touch is read.
				if(tapInput.position.x<Screen.width/3&&tapInput.position.y<Screen.height/2)
				{
					frendugme=true;
				}
				else
				{
					frendugme=false;
				}
				if(tapInput.position.x>Screen.width*2/3&&tapInput.position.y<Screen.height/2)
				{
					hizdugme=true;
				}
				else
				{
					hizdugme=false;
				}
			}
		}
		else
		{
			frendugme=false;
			hizdugme=false;
		}
		if(Input.GetKeyDown(KeyCode.Escape)&&!pausemi&&!isCrashed)  
		{
			// Escape freezes time and opens the quit screen in OnGUI; no code shown here clears
			// cikmak.
			Time.timeScale=0;
			cikmak=true;
		}
		vitesDegisimi();       
		moveCar();
		// The limits are checked before each step, so speed can pass 0.1 or 0.8 slightly. With
		// aracc=0.0004, braking removes (0.01+0.0004)*50 = 0.52 per second. With aracz=0.0005, gas
		// adds 0.035 per second. Coasting removes 0.015 per second.
		if(frendugme)
		{
			if(hiz>0.1f)
				hiz=(float)(hiz-(0.01f+aracc)*Time.deltaTime*50);
		}
		else if(hizdugme)
		{
			if(hiz<0.8f)
				hiz=(float)(hiz+(0.0002f+aracz)*Time.deltaTime*50);
		}
		else
		{
			if(hiz>0.1f)
				hiz-=0.0003f*Time.deltaTime*50;
		}
	}
	void moveCar()
	{ 
		if (isCrashed == false) 
		{ 
			// Surucu moves the same distance, so its offset from the car stays fixed; traffic cars
			// measure their gaps against it.
			transform.Translate(Vector3.forward*hiz*100*Time.deltaTime,Space.World); 
			sphere.transform.Translate(Vector3.forward*hiz*100*Time.deltaTime,Space.World);
		} 
		else 
		{ 
			transform.Translate(Vector3.forward*(0),Space.World); 
			sphere.transform.Translate(Vector3.forward*(0),Space.World);
		} 
	}
	void FixedUpdate()
	{
		Vector3 acc = Vector3.zero;
		// Device tilt drives sideways movement, scaled by steering and speed. Moves toward -x
		// happen only while x>92, and moves toward +x only while x<108.
		acc.x=-(Input.acceleration.y);
		if(acc.x<0&&transform.position.x>92)
			transform.Translate((float)(acc.x*aracx*hiz*Time.deltaTime*50), 0, 0, Space.World);
		if(acc.x>0&&transform.position.x<108)
			transform.Translate((float)(acc.x*aracx*hiz*Time.deltaTime*50), 0, 0, Space.World);
		Quaternion donus=transform.rotation;
		// Writes the raw y and z quaternion components directly, not Euler angles.
		donus.y=acc.x*0.06f;
		transform.rotation=donus;
		donus=transform.rotation;
		donus.z=acc.x*0.1f*hiz;
		transform.rotation=donus;
	}
       
	void puanlama()
	{
		double x=0;
		double y=0;
		double z=0;
		x=transform.position.x;
		y=transform.position.y;
		z=transform.position.z;
		// Scoring and the score text update only above speed 0.6.
		if(hiz>0.6f)
		{
			// Hits on the back-left and front-right diagonals, plus a tilt past 0.1, score a gap
			// pass worth 1000. The next branch checks the opposite diagonals with the opposite
			// tilt.
			if(Physics.Linecast(new Vector3((float)(x-k/2),(float)y,(float)(z-j/2)),new Vector3((float)(x-k/2-6),(float)y,(float)(z-j/2-5)))&&Physics.Linecast(new Vector3((float)(x+k/2),(float)y,(float)(z+j/2)),new Vector3((float)(x+k/2+6),(float)y,(float)(z+j/2+5))))
			{				
				if(-Input.acceleration.y<-0.1f&&makas==0)
				{
					makas=1;
					puan+=1000;
					atilanmakas+=1;
					Instantiate(puanyazisi1000, new Vector3((float)x,(float)y+5,(float)z), Quaternion.identity);
				}
			}
			else if(Physics.Linecast(new Vector3((float)(x-k/2),(float)y,(float)(z+j/2)),new Vector3((float)(x-k/2-6),(float)y,(float)(z+j/2+5)))&&Physics.Linecast(new Vector3((float)(x+k/2),(float)y,(float)(z-j/2)),new Vector3((float)(x+k/2+6),(float)y,(float)(z-j/2-5))))
			{				
				if(-Input.acceleration.y>0.1f&&makas==0)
				{
					makas=1;
					puan+=1000;
					atilanmakas+=1;
					Instantiate(puanyazisi1000, new Vector3((float)x,(float)y+5,(float)z), Quaternion.identity);
				}
			}
			else if(Physics.Linecast(new Vector3((float)(x+k/2),(float)y,(float)z),new Vector3((float)(x+k/2+2.3f),(float)y,(float)z)))
			{							
				if(makas==0)
				{
					makas=1;
					puan+=100;
					yandangecme+=1;
					Instantiate(puanyazisi, new Vector3((float)(x+1),(float)y+5,(float)z), Quaternion.identity);
				}
			}
			else if(Physics.Linecast(new Vector3((float)(x-k/2),(float)y,(float)z),new Vector3((float)(x-k/2-2.3f),(float)y,(float)z)))
			{				
				if(makas==0)
				{
					makas=1;
					puan+=100;
					yandangecme+=1;
					Instantiate(puanyazisi, new Vector3((float)(x-2),(float)y+5,(float)z), Quaternion.identity);
				}
			}
			else
			{					
				makas=0;
			}
	    	guiText1.text = puan.ToString();
		}
	}
	void OnTriggerEnter()
	{
		// The stored score is read before Time.timeScale is set to 0. That stops deltaTime-based
		// movement and the invoked timers.
		if(x==true)
		{
			scorevarmi=PreviewLabs.PlayerPrefs.HasKey("score1");
			if(scorevarmi)
				oyunbitincepuan=PreviewLabs.PlayerPrefs.GetInt("score1");
			sonHiz=(int)hiz;
			x=false;
		}
		isCrashed = true;
		sonkonum=(int)transform.position.z;
		guiText1.enabled=false;
		audio.Stop();
		score.enabled=false;
		AudioSource.PlayClipAtPoint(kazasesi,sphere.transform.position);
		Time.timeScale=0;
	}
	void OnGUI()
	{
		bool i=true;
		int a=Screen.width;
		int b=Screen.height;
		 GUI.skin=MenuSkin;
		if(cikmak==true)
		{
			GUI.Box(new Rect(0, 0, a, b), string.Empty);
		 	GUI.Label(new Rect(a/8, b/6, a*3/4, b/3),"PLEASE RATE GAME");
		 	if(GUI.Button(new Rect(a/8, b*2/3,a/4, a/8),"QUIT"))
		 		Application.Quit();
		 	if(GUI.Button(new Rect(a*5/8, b*2/3,a/4, a/8),"RATE"))
		 		Application.OpenURL("market://details?id=com.example.trafficracer");
		}
		if(!isCrashed && !cikmak)
		{ 
			GUI.skin=MenuSkin;
			if (GUI.Button (new Rect (a - 10- a /12, 10, a/12, a/12),pause)) 
			{ 
				pausemi=true; 
			 	Time.timeScale=0;
			 } 
			 GUI.Button (new Rect (a*2/3, b/2,a/3, b/2),gazPedali400);
			 GUI.Button (new Rect (0, b/2,a/3, b/2),frenPedali400);
			if(pausemi==i)
			{
				 GUI.Box(new Rect(0, 0, a, b), string.Empty);
				 if(GUI.Button(new Rect(a/4, b/6,a/2, b/6), "Resume Game"))
				 {
				 	Time.timeScale =1f;
					pausemi=false;
				 }          
				 if(GUI.Button(new Rect(a/4, b/12*5,a/2, b/6), "Restart Game"))
				 {
				 	Application.LoadLevel("Bolum5");
				 	Time.timeScale =1f;
					pausemi=false;
				 }
				 if(GUI.Button(new Rect(a/4, b/12*8,a/2, b/6), "Main Menu"))
				 {
				 	Application.LoadLevel("Menu");
				 	Time.timeScale =1f;
					pausemi=false;
				 }
			}
		}
		else if(isCrashed)
		{
			GUI.Box(new Rect(0, 0, a, b), string.Empty);
			if(GUI.Button(new Rect(0, b*17/24,a*1/2, b/10), "restart"))
			{
				Application.LoadLevel("Bolum5");
				Time.timeScale =1f;
			}
			if(GUI.Button(new Rect(a/2, b*17/24,a*1/2, b/10), "main menu"))
			{
				Application.LoadLevel("Menu");
				Time.timeScale =1f;
			}
			GUI.Label(new Rect(a/8, b/20,a/3, b/12), "MILES DRIVEN");
			// Distance is the z gain divided by 10 using integer division; for example, 2345 units
			// shows 234 miles and 234 coins. The total adds 10 per overtake and 1000 per gap pass.
			GUI.Label(new Rect(a/2, b/20,a/5, b/12), ((sonkonum-ilkkonum)/10).ToString()+" miles");
			GUI.Label(new Rect(a/2+a/5+10, b/20,a/3, b/12), ((sonkonum-ilkkonum)/10).ToString()+" coins");
			GUI.Label(new Rect(a/8, b*1/60*11,a/3, b/12), "CLOSE OVERTAKES");
			GUI.Label(new Rect(a/2, b*1/60*11,a/5, b/12), yandangecme.ToString());
			GUI.Label(new Rect(a/2+a/5+10, b*1/60*11,a/3, b/12), (yandangecme*10).ToString()+" coins");
			GUI.Label(new Rect(a/8, b*1/60*19,a/3, b/12), "GAP PASSING");
			GUI.Label(new Rect(a/2, b*1/60*19,a/5, b/12), atilanmakas.ToString());
			GUI.Label(new Rect(a/2+a/5+10, b*1/60*19,a/3, b/12), (atilanmakas*1000).ToString()+" coins");
			GUI.Label(new Rect(a/8, b*5/12,a/3, b/12),"TOTAL");
			GUI.Label(new Rect(a/2+a/5+10, b*5/12,a/3, b/12), ((sonkonum-ilkkonum)/10+yandangecme*10+atilanmakas*1000).ToString()+" coins");
			// When no score is saved, the current score always counts as a new high score. These
			// branches run on every OnGUI call while the screen is shown.
			if(!scorevarmi)
			{
				GUI.Label(new Rect(a/8, b*7/12,a/3, b/12), "NEW HIGHSCORE");
				GUI.Label(new Rect(a/2+a/5+10, b*7/12,a/3, b/12), puan.ToString());
				PreviewLabs.PlayerPrefs.SetInt("score1",puan);
			}
			else if(puan>oyunbitincepuan)
			{
				GUI.Label(new Rect(a/8, b*7/12,a/3, b/12), "NEW HIGHSCORE");
				GUI.Label(new Rect(a/2+a/5+10, b*7/12,a/3, b/12), puan.ToString());
				PreviewLabs.PlayerPrefs.SetInt("score1",puan);
			}
			// bikere makes sure the coins are added and flushed only once, even though OnGUI runs
			// many times.
			if(bikere)
			{
				if(!PreviewLabs.PlayerPrefs.HasKey("birikenPara"))
					PreviewLabs.PlayerPrefs.SetInt("birikenPara",(sonkonum-ilkkonum)/10+yandangecme*10+atilanmakas*1000);
				else
				{
					birikenPara=PreviewLabs.PlayerPrefs.GetInt("birikenPara");
					PreviewLabs.PlayerPrefs.SetInt("birikenPara",birikenPara+(sonkonum-ilkkonum)/10+yandangecme*10+atilanmakas*1000);
				}
				bikere=false;
				PreviewLabs.PlayerPrefs.Flush();
			}
		}
	}
	void vitesDegisimi()
	{
		// Example pitches: speed 0.15 gives 1.5, 0.3 gives 2.0, 0.4 gives 1.6 and 0.6 gives about
		// 1.71. Speeds in the gaps between bands leave the pitch unchanged.
		double pitchArac=10;
		if(hiz>0.1f&&hiz<0.2f)
			audio.pitch = (float)(pitchArac*hiz);
		else if(hiz>0.21f&&hiz<0.35f)
			audio.pitch = (float)(pitchArac/1.5f*hiz);
		else if(hiz>0.36f&&hiz<0.50f)
			audio.pitch = (float)(pitchArac*2*hiz/5);
		else if(hiz>0.51f&&hiz<0.7f)
			audio.pitch = (float)(pitchArac*2*hiz/7);
	}
	/// <summary>
	/// Called every second starting after 0.5 s. It shows 3, 2 and 1, then GO when seconds reaches
	/// 0, then hides the text and stops itself at -1.
	/// </summary>
	void Countdown()
	{
		if(seconds==0)
		{
			seconds-=1;
			countdown.text="GO";
			dugmeaktif=true;
		}
		else if(seconds==-1)
		{
			countdown.enabled=false;
			CancelInvoke("Countdown");	
		}
		else
		{
			countdown.text=seconds.ToString();
			seconds-=1;
		}
	}
}
