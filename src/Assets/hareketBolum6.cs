/*
 * Drives the player car and handles a full run, from countdown to crash summary. Update reads
 * touch zones for gas and brake and changes speed. FixedUpdate steers from device tilt. puanlama
 * scores close passes with linecasts. Countdown enables the controls. OnTriggerEnter freezes time
 * on any collision. OnGUI then shows the pause menu, the quit overlay or the crash summary, and
 * saves the high score and coins.
 */
using UnityEngine;

public class hareketBolum6 : MonoBehaviour {
    private GameObject sphere;
    private int makas;
    public float hiz;
    /// <summary>
    /// Set on the first trigger contact; it stops movement and switches OnGUI to the summary
    /// screen.
    /// </summary>
    private bool isCrashed;
    private int sonHiz;
    /// <summary>
    /// One-shot guard so that the stored high score and crash speed are read only at the first
    /// trigger contact.
    /// </summary>
    private bool x = true;
    public GUISkin MenuSkin;
    private bool hizdugme;
    private bool frendugme;
    public GameObject puanyazisi;
    public GameObject puanyazisi1000;
    private bool pausemi = false;
    public AudioClip kazasesi;
    private Texture gaz;
    private int oyunbitincepuan;
    private bool scorevarmi;
    private Texture fren;
    public Texture gazPedali400;
    public Texture frenPedali400;
    private GUIText guiText1;
    /// <summary>
    /// Makes sure the coins from a run are added to the saved total only once, even though OnGUI
    /// runs many times after a crash.
    /// </summary>
    private bool bikere = true;
    private int birikenPara;
    private int ilkkonum;
    private int sonkonum;
    private int seconds = 3;
    private int atilanmakas;
    private int yandangecme;
    private GUIText score;
    private GUIText countdown;
    public Texture pause;
    /// <summary>
    /// Stays false until Countdown shows "GO"; until then touches are ignored and the car only
    /// coasts.
    /// </summary>
    private bool dugmeaktif;
    private double aracz;
    private double aracx;
    private double aracc;
    private string aracoz;
    private bool cikmak = false;
    private int puan;
    private double j;
    private double k;
    private BoxCollider box;
    void Start(){
        box = transform.collider as BoxCollider;
        makas = 0;
        Vector3 olcek = transform.localScale;
        olcek.x = 1.2f;
        olcek.y = 1.2f;
        olcek.z = 1.2f;
        transform.localScale = olcek;
        // The car's length (j) and width (k) in world units after the 1.2 scale. puanlama uses
        // them to start its linecasts at the car's corners and sides.
        j = box.size.z * transform.localScale.z;
        k = box.size.x * transform.localScale.x;
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        sphere = GameObject.Find("Surucu");
        hiz = 0.1f;
        //Oyun başlayınca hareket etmesi icin
        guiText1 = GameObject.FindWithTag("Player").GetComponent(typeof(GUIText)) as GUIText;
        // Start z, integer-truncated. It is subtracted from the crash z to get the distance shown
        // on the summary.
        ilkkonum = (int)transform.position.z;
        InvokeRepeating("puanlama",0.5f,0.1f);
        countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
        score = GameObject.FindWithTag("Respawn").GetComponent(typeof(GUIText)) as GUIText;
        // The first three characters of the saved vehicle code must be digits, or
        // Substring/double.Parse throws. For example, "523" gives acceleration bonus 0.0005,
        // steering factor 1.0 and brake bonus 0.0003.
        aracoz = PreviewLabs.PlayerPrefs.GetString("currentArac");
        aracz = double.Parse(aracoz.Substring(0,1))/10000;
        aracx = double.Parse(aracoz.Substring(1,1))/5;
        aracc = double.Parse(aracoz.Substring(2,1))/10000;
        InvokeRepeating("Countdown",0.5f,1f);
    }
    void Update(){
        // Only the first touch counts. The lower-left third of the screen brakes and the
        // lower-right third accelerates, matching the pedal buttons drawn in OnGUI. A touch
        // anywhere else, or no touch, clears both.
        if (Input.touchCount >=1 && dugmeaktif)
            {
                Touch gaco;
                gaco = Input.touches[0];
                if(gaco.phase != TouchPhase.Ended && gaco.phase != TouchPhase.Canceled)
                {
                    if(gaco.position.x<Screen.width/3 && gaco.position.y<Screen.height/2)
                    {
                        frendugme = true;
                    }
                    else
                    {
                        frendugme=false;
                    }
                    if(gaco.position.x>Screen.width*2/3 && gaco.position.y<Screen.height/2)
                    {
                        hizdugme = true;
                    }
                    else
                    {
                        hizdugme =false;
                    }
                }
            }
            else
            {
                frendugme = false;
                hizdugme = false;
            }
            // Escape freezes the game and opens the quit/rate overlay. It is ignored while paused
            // or after a crash.
            if (Input.GetKeyDown(KeyCode.Escape) && pausemi==false && isCrashed==false)
            {
                Time.timeScale=0;
                cikmak=true;
            }
            vitesDegisimi();
            moveCar();
            // Brake takes priority over gas, and with neither the car slowly coasts. The bound is
            // checked before the change, so hiz can end slightly past 0.1 or 0.8. Coasting loses
            // 0.0003*50 = 0.015 per second.
            if(frendugme){
                if (hiz<= 0.1f){} else {
                hiz = (float)(hiz - (0.01f + aracc)*Time.deltaTime*50);}
            }else
            if(hizdugme){
                    if ( hiz >= 0.8f){}
                    else{
                    hiz = (float)(hiz + (0.0002f + aracz)*Time.deltaTime*50);}
            } else {//eksiltme yavaslama
                if( hiz <= 0.1f){}
                else{
                hiz =hiz - 0.0003f*Time.deltaTime*50;
                }
            }
        }
        /// <summary>
        /// Moves the car forward at hiz*100 units per second, for example 80 at the 0.8 cap. The
        /// "Surucu" object moves the same distance, but along its own forward axis.
        /// </summary>
        void moveCar(){
            if(isCrashed==false){
            transform.Translate(Vector3.forward*(hiz)*100 * Time.deltaTime, Space.World);
            sphere.transform.Translate(Vector3.forward*(hiz)*100 * Time.deltaTime);}
            else {
            transform.Translate(Vector3.forward*(0));
            sphere.transform.Translate(Vector3.forward*(0));}
        }
            /// <summary>
            /// Tilt steers the car sideways, scaled by the vehicle's steering factor and by speed.
            /// The x bounds are checked before the move, so the car can go slightly past 92 or 108.
            /// The tilt is also written straight into the rotation quaternion's y and z components
            /// to lean the car.
            /// </summary>
            void FixedUpdate() {
            Vector3 oldang = Vector3.zero;
            oldang.x = -Input.acceleration.y;

            if(oldang.x<0) if(transform.position.x>92) transform.Translate ((float)(oldang.x*aracx*hiz*Time.deltaTime*50), 0 ,0, Space.World);
            if(oldang.x>0) if(transform.position.x<108) transform.Translate ((float)(oldang.x*aracx*hiz*Time.deltaTime*50), 0 ,0, Space.World);
            Quaternion donus = transform.rotation;
            donus.y = oldang.x*0.06f;
            transform.rotation = donus;
            donus = transform.rotation;
            donus.z = oldang.x*0.1f*hiz;
            transform.rotation = donus;
        }
    /// <summary>
    /// Runs every 0.1 s and only above speed 0.6. The first two linecast pairs find a vehicle
    /// behind on one side and another ahead on the other. Threading that gap while tilting toward
    /// it scores 1000. Otherwise a 2-unit ray from either side scores 100 for a close pass. makas
    /// latches after a score and is cleared only on a tick where all four checks miss, so each pass
    /// counts once.
    /// </summary>
    void puanlama(){
        double araca = 0;
        double aracb = 0;
        // This local shadows the brake-bonus field of the same name inside this method.
        double aracc = 0;
        araca = transform.position.x;
        aracb = transform.position.y;
        aracc = transform.position.z;
        //point system for every well done overtaking
        if(hiz>0.6f){
            // Ray from the rear-left corner going 3 left and 2 back, together with a ray from the
            // front-right corner going 3 right and 2 forward.
            if(Physics.Linecast(new Vector3((float)(araca-k/2),(float)aracb,(float)(aracc-j/2)),new Vector3((float)(araca-k/2-3),(float)aracb,(float)(aracc-j/2-2)))
               &&Physics.Linecast(new Vector3((float)(araca+k/2),(float)aracb,(float)(aracc+j/2)),new Vector3((float)(araca+k/2+3),(float)aracb,(float)(aracc+j/2+2)))){
                if(-Input.acceleration.y<-0.1f && makas==0){
                    makas = 1;
                    puan = puan + 1000;
                    atilanmakas++;
                    Instantiate(puanyazisi1000, new Vector3((float)araca, (float)(aracb+5), (float)aracc), Quaternion.identity);
                    }
            }
            else if(Physics.Linecast(new Vector3((float)(araca-k/2),(float)aracb,(float)(aracc+j/2)),new Vector3((float)(araca-k/2-3),(float)aracb,(float)(aracc+j/2+2)))
                    &&Physics.Linecast(new Vector3((float)(araca+k/2),(float)aracb,(float)(aracc-j/2)),new Vector3((float)(araca+k/2+3),(float)aracb,(float)(aracc-j/2-2)))){
                if(-Input.acceleration.y>0.1f && makas==0){
                    makas = 1;
                    puan = puan + 1000;
                    atilanmakas++;
                    Instantiate(puanyazisi1000, new Vector3((float)araca, (float)(aracb+5), (float)aracc), Quaternion.identity);
                }
            }
            else if(Physics.Linecast(new Vector3((float)((araca+k/2)),(float)aracb,(float)aracc),new Vector3((float)((araca+k/2)+2),(float)aracb,(float)aracc))){
                if(makas==0){
                makas=1;
                puan=puan+100;
                yandangecme++;
                Instantiate(puanyazisi, new Vector3((float)(araca+1), (float)(aracb+5), (float)aracc), Quaternion.identity);
                }
            }
            else if(Physics.Linecast(new Vector3((float)((araca-k/2)),(float)aracb,(float)aracc),new Vector3((float)((araca-k/2-2)),(float)aracb,(float)aracc))){
                if(makas==0){
                makas = 1;
                puan = puan + 100;
                yandangecme++;
                Instantiate(puanyazisi, new Vector3((float)(araca-2), (float)(aracb+5), (float)aracc), Quaternion.identity);
                }
            }
            else {makas = 0;} //false oldugunda
            // The score text is refreshed only on ticks above the 0.6 speed threshold.
            guiText1.text = puan.ToString();
        }}
    /// <summary>
    /// Any trigger contact ends the run. Setting timeScale to 0 stops physics and the invoked
    /// timers, but OnGUI keeps drawing the summary.
    /// </summary>
    void OnTriggerEnter() {
        if (x==true){
            scorevarmi = PreviewLabs.PlayerPrefs.HasKey("score1");
            if(scorevarmi){
            oyunbitincepuan = PreviewLabs.PlayerPrefs.GetInt("score1");}
            sonHiz =(int)hiz;
            x=false;
        }
        isCrashed = true;
        sonkonum = (int)transform.position.z;
        guiText1.enabled = false;
        audio.Stop ();
        score.enabled=false;
        AudioSource.PlayClipAtPoint(kazasesi, sphere.transform.position);
        Time.timeScale = 0;
    }
    /// <summary>
    /// The overlay is drawn whenever cikmak is set. Otherwise it draws the driving HUD with the
    /// pause menu before a crash, or the results screen after one.
    /// </summary>
    void OnGUI() 
{
    var width = Screen.width;
    var height = Screen.height;
    GUI.skin = MenuSkin;
    if(cikmak)
    {
    GUI.Box (new Rect(0, 0, width, height), "");
    GUI.Label (new Rect(width/8, height/6, width*3/4, height/3), "PLEASE RATE GAME");
    if(GUI.Button(new Rect(width/8, height*2/3, width/4, width/8), "QUIT"))
      {
        Application.Quit();
      }
       if(GUI.Button(new Rect(width*5/8, height*2/3, width/4, width/8), "RATE"))
      {
        Application.OpenURL("market://details?id=com.example.trafficracer");
      }
    } 
    if(isCrashed==false && cikmak==false){
    	GUI.skin = MenuSkin;
    	if(GUI.Button(new Rect(width-10-(width/12), 10, width/12, width/12), pause))
      	{
        pausemi = true;
            Time.timeScale=0;
        }
        // The pedal buttons are drawn only as pictures; their click results are ignored, and input
        // comes from the touch zones in Update.
        GUI.Button(new Rect(width*2/3, height/2, width/3, height/2), gazPedali400);
        GUI.Button(new Rect(0, height/2, width/3, height/2), frenPedali400);
    if(pausemi)
    {
    	GUI.Box (new Rect(0, 0, width, height), "");
      if(GUI.Button(new Rect(width/4, height/6, width/2, height/6), "Resume Game"))
      {
        Time.timeScale=1f;
        pausemi = false;
      }
      if(GUI.Button(new Rect(width/4, height/12*5, width/2, height/6), "Restart Game"))
      {
        Application.LoadLevel("Bolum6");
              Time.timeScale=1f;
              pausemi = false;
      }
      if(GUI.Button(new Rect(width/4, height/12*8, width/2, height/6), "Main Menu"))
      {
        Application.LoadLevel("Menu");
              Time.timeScale=1f;
              pausemi = false;
      }

   }
    }
    else if(isCrashed == true)
    {
      GUI.Box (new Rect(0, 0, width, height), "");
      
       if(GUI.Button(new Rect(0, height*17/24 ,width*1/2 , height/10), "restart"))
      {
        Application.LoadLevel("Bolum6");
            Time.timeScale=1f;
      }
      if(GUI.Button(new Rect(width/2, height*17/24 ,width*1/2 , height/10),"main menu"))
      {
        Application.LoadLevel("Menu");
            Time.timeScale=1f;
      }

      GUI.Label(new Rect(width/8, height/20 ,width/3 , height/12), "MILES DRIVEN");
      // Distance is (crash z - start z)/10 with integer division, so 1234 units show as 123. It
      // earns one coin per mile.
      GUI.Label(new Rect(width/2, height/20 ,width/5 , height/12),((sonkonum-ilkkonum)/10).ToString()+" miles");
      GUI.Label(new Rect(width/2+width/5+10, height/20 ,width/3 , height/12),((sonkonum-ilkkonum)/10).ToString()+" coins");
      GUI.Label(new Rect(width/8, height/60*11 ,width/3 , height/12), "CLOSE OVERTAKES");
      GUI.Label(new Rect(width/2, height/60*11 ,width/5 , height/12),yandangecme.ToString());
      GUI.Label(new Rect(width/2+width/5+10, height/60*11 ,width/3 , height/12),(yandangecme*10).ToString()+" coins");
      GUI.Label(new Rect(width/8, height/60*19 ,width/3 , height/12), "GAP PASSING");
      GUI.Label(new Rect(width/2, height/60*19 ,width/5 , height/12),atilanmakas.ToString());
      GUI.Label(new Rect(width/2+width/5+10, height/60*19 ,width/3 , height/12),(atilanmakas*1000).ToString()+" coins");
      GUI.Label(new Rect(width/8, height*5/12 ,width/3 , height/12), "TOTAL");
      // Coins are miles plus 10 per close pass plus 1000 per gap pass. For example, 123 + 5*10 +
      // 2*1000 = 2173. The score puan instead counts 100 per close pass.
      GUI.Label(new Rect(width/2+width/5+10, height*5/12 ,width/3 , height/12),(((sonkonum-ilkkonum)/10)+(yandangecme*10)+(atilanmakas*1000)).ToString()+" coins");
      // The comparison is against the best score read at the crash. The write repeats on every
      // OnGUI call until a button changes the level.
      if(scorevarmi==false){
      GUI.Label(new Rect(width/8, height*7/12 ,width/3 , height/12), "NEW HIGHSCORE");
      GUI.Label(new Rect(width/2+width/5+10, height*7/12 ,width/3 , height/12),puan.ToString());
      PreviewLabs.PlayerPrefs.SetInt("score1", puan);
      }
      else if(puan>oyunbitincepuan){
      GUI.Label(new Rect(width/8, height*7/12 ,width/3 , height/12), "NEW HIGHSCORE");
      GUI.Label(new Rect(width/2+width/5+10, height*7/12 ,width/3 , height/12),puan.ToString());
      PreviewLabs.PlayerPrefs.SetInt("score1", puan);
      }
      
      if(bikere==true){
                if(!PreviewLabs.PlayerPrefs.HasKey("birikenPara"))
                {
                PreviewLabs.PlayerPrefs.SetInt("birikenPara",(sonkonum-ilkkonum)/10+(yandangecme*10)+(atilanmakas*1000));
                }
                else
                {
                  birikenPara= PreviewLabs.PlayerPrefs.GetInt("birikenPara");
                            PreviewLabs.PlayerPrefs.SetInt("birikenPara",birikenPara + (sonkonum-ilkkonum)/10+(yandangecme*10)+(atilanmakas*1000));
                }
                bikere = false;
                // Flush writes the saved score and coin total out before the player leaves the
                // screen.
                PreviewLabs.PlayerPrefs.Flush();
            }
    }
}

 /// <summary>
 /// Sets the engine pitch from speed in four bands, so pitch drops at each band edge like a gear
 /// change. For example, 0.19 gives 1.9, 0.3 gives 2.0 and 0.4 gives 1.6. Speeds in the small gaps
 /// between bands, or 0.7 and up, leave the pitch unchanged.
 /// </summary>
 void vitesDegisimi(){
        double pitchArac =10;
        if(hiz>0.1f && hiz < 0.2f){
            audio.pitch = (float)(pitchArac*hiz);
        }
        else if(hiz> 0.21f && hiz<0.35f){
            audio.pitch = (float)(pitchArac/1.5*hiz);
        }
        else if(hiz>0.36f && hiz<0.5f){
            audio.pitch = (float)(pitchArac*2*hiz/5);
        }
        else if(hiz>0.51f && hiz<0.7f){
            audio.pitch = (float)(pitchArac*2*hiz/7);
        }
    }
/// <summary>
/// Called once per second: it shows 3, 2, 1, then "GO" and enables the controls, and on the next
/// call hides the text and stops repeating.
/// </summary>
void Countdown() {
    if(seconds==0)
    {
        seconds--;
        countdown.text = "GO";
        dugmeaktif = true;
    }
    else if(seconds==-1)
    {
       countdown.enabled=false;
       CancelInvoke("Countdown");
    }
    else
    {
        countdown.text = seconds.ToString();
        seconds--;
    }
}
}
