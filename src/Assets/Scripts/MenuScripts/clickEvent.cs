/*
 * Handles touch input for the main menu: each new touch is raycast from kamera, and the object it
 * hits picks the action. Menu buttons turn the camera 90 degrees through the RotateObject
 * coroutine, and car-picker buttons call the arabasirasi component cached in Start. Map buttons
 * either pay to unlock a map in PreviewLabs.PlayerPrefs or record its scene name, which
 * RotateObject loads once its turn ends. The Escape key quits.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class clickEvent : MonoBehaviour {
	
	public GameObject singlePlayer;
	public GameObject settings;
	public GameObject scores;
	public GameObject sagok;
	public GameObject solok;
	public GameObject ileri;
	public GUISkin MenuSkin;
	public TextMesh cash;
	public TextMesh cash1;
	public GameObject geri;
	public GameObject speedparking;
	/// <summary>
	/// Scene to load when the current camera turn finishes; an empty value means no load, and once
	/// set it is never cleared here.
	/// </summary>
	private string haritaAdi = string.Empty;
	public GameObject geri4;
	public GameObject topapps;
	public GameObject geri2;
	public GameObject geri3;
	public GameObject buy;
	public GameObject harita1;
	public GameObject harita2;
	public GameObject twitter;
	public GameObject rate;
	public GameObject harita3;
	public GameObject harita4;
	public GameObject harita5;
	public GameObject harita6;
	public TextMesh harita2fiyat;
	public TextMesh harita3fiyat;
	public TextMesh harita4fiyat;
	public TextMesh harita5fiyat;
	public TextMesh harita6fiyat;
	public GameObject harita2lock;
	public GameObject harita3lock;
	public GameObject harita4lock;
	public GameObject harita5lock;
	public GameObject harita6lock;
	public GUIText guitext;
	public Camera kamera;

	private int birikenPara;
	/// <summary>
	/// 0 while no finger is down and 1 while one is. A touch is raycast only on the frame deger is
	/// still 0, so holding a finger fires one action rather than one per frame.
	/// </summary>
	private int deger;
	public GameObject arabasirasi;
	private arabasirasi script;

	private AndroidJavaClass javaClass;
	private AndroidJavaClass javaClass1;
	private AndroidJavaClass javaClass2;
	
	public void Start () {

		// Cached once here; Update calls into it, so the arabasirasi object must carry that
		// component.
		script = arabasirasi.GetComponent<arabasirasi>();

	
	}
	
	public void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
			Application.Quit();
		
		if (Input.touchCount > 0){

						if (deger == 0) {
						
								RaycastHit hit = new RaycastHit ();
								// Only the first touch is used; its screen position is cast
								// through kamera for up to 1000 units.
								Ray ray = kamera.ScreenPointToRay (new Vector3(Input.GetTouch(0).position.x,Input.GetTouch(0).position.y, 0));
										
								if (Physics.Raycast (ray, out hit, 1000)){
					
									// Branches are tested in order and the first match wins. Each
									// turn is 90 degrees about the given axis over half a second,
									// applied relative to the camera's current rotation.
									if(hit.collider.gameObject == singlePlayer){
										StartCoroutine (RotateObject (kamera.transform, Vector3.up* 90, 0.5f));
		
									}else if(hit.collider.gameObject == settings ){
											StartCoroutine (RotateObject (kamera.transform, Vector3.right*90, 0.5f));
									}else if(hit.collider.gameObject == scores){
											
											StartCoroutine (RotateObject (kamera.transform, Vector3.up* -90, 0.5f));
											
									} else if(hit.collider.gameObject == this.topapps){
										
									} else if(hit.collider.gameObject == this.twitter){
										
										// The twitter, rate and speedparking buttons each open a
										// store listing through Application.OpenURL.
										Application.OpenURL("market://details?id=com.example.labirent");
										
									} else if(hit.collider.gameObject == this.rate){
										
										Application.OpenURL("market://details?id=com.example.highwayracer");
										
									}else if(hit.collider.gameObject == sagok){
											script.sagakaydir ();
									}else if(hit.collider.gameObject == solok){
											script.solakaydir ();
									}else if(hit.collider.gameObject == ileri){
											// The chosen car is saved before the camera starts
											// turning.
											script.secilenAraciKaydet();
											StartCoroutine (RotateObject (kamera.transform, Vector3.up* 90, 0.5f));
							
									}else if(hit.collider.gameObject == geri || hit.collider.gameObject == geri2 ){
											StartCoroutine (RotateObject (kamera.transform, Vector3.up* -90, 0.5f));
									}else if(hit.collider.gameObject == buy && buy.renderer.enabled)
									{
										
											// Reached only while buy's renderer is on, so a hidden
											// buy button ignores touches; satinAl still checks the
											// balance itself.
											script.satinAl();
										
									}else if(hit.collider.gameObject == geri4){
											StartCoroutine (RotateObject (kamera.transform, Vector3.up* 90, 0.5f));
									}else if(hit.collider.gameObject == geri3){
									
									StartCoroutine (RotateObject (kamera.transform, Vector3.left* 90, 0.5f));
									
								}else if(hit.collider.gameObject == speedparking){
									
										Application.OpenURL("market://details?id=com.example.speedparking");
									
									}else if(hit.collider.gameObject == harita1){
									// Map 1 needs no purchase: its scene name is set here and
									// loaded when the turn ends.
									haritaAdi = "Bolumiki";
									StartCoroutine (RotateObject(kamera.transform, Vector3.right*-90, 0.5f));
									
											
								}else if(hit.collider.gameObject == harita2){
									
									// A locked map is bought rather than opened. If the stored
									// balance reaches the price (10000 here, then 20000, 30000,
									// 50000 and 60000 for maps 3 to 6), the price is deducted, the
									// map key is set, the lock and price hide, and the store is
									// flushed. For example, a balance of 25000 for map 3 leaves
									// 5000. With too little money nothing happens, and the map
									// opens only on a later touch once its key exists.
									if(!PreviewLabs.PlayerPrefs.HasKey("harita2"))
									
									{
									
										
										if (PreviewLabs.PlayerPrefs.HasKey ("birikenPara") == true && PreviewLabs.PlayerPrefs.GetInt ("birikenPara") >= 10000) {
											birikenPara = PreviewLabs.PlayerPrefs.GetInt ("birikenPara");
											PreviewLabs.PlayerPrefs.SetInt ("birikenPara", (birikenPara - 10000));
											cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
											cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
						
											PreviewLabs.PlayerPrefs.SetInt ("harita2", 1);
											harita2lock.renderer.enabled = false;
											harita2fiyat.renderer.enabled = false;
											PreviewLabs.PlayerPrefs.Flush();
						
										}
									}else {
										
										haritaAdi = "Bolum5";
                                        StartCoroutine(RotateObject(kamera.transform, Vector3.right * -90, 0.5f));
										
									}
									
								}else if(hit.collider.gameObject == harita3){
									
						
										if(!PreviewLabs.PlayerPrefs.HasKey("harita3"))
											
										{
											
											
											if (PreviewLabs.PlayerPrefs.HasKey ("birikenPara") == true && PreviewLabs.PlayerPrefs.GetInt ("birikenPara") >= 20000) {
												birikenPara = PreviewLabs.PlayerPrefs.GetInt ("birikenPara");
												PreviewLabs.PlayerPrefs.SetInt ("birikenPara", (birikenPara - 20000));
												cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
												cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
												PreviewLabs.PlayerPrefs.SetInt ("harita3", 1);
												harita3lock.renderer.enabled = false;
												harita3fiyat.renderer.enabled = false;
												PreviewLabs.PlayerPrefs.Flush();
												
											}
										}else{
											
											haritaAdi = "Bolumuc";
                                            StartCoroutine(RotateObject(kamera.transform, Vector3.right * -90, 0.5f));
								}
									
							}else if(hit.collider.gameObject == harita4){
									
									
								if(!PreviewLabs.PlayerPrefs.HasKey("harita4"))
									
								{
									
									
									if (PreviewLabs.PlayerPrefs.HasKey ("birikenPara") == true && PreviewLabs.PlayerPrefs.GetInt ("birikenPara") >= 30000) {
										birikenPara = PreviewLabs.PlayerPrefs.GetInt ("birikenPara");
										PreviewLabs.PlayerPrefs.SetInt ("birikenPara", (birikenPara - 30000));
										cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
										cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
										PreviewLabs.PlayerPrefs.SetInt ("harita4", 1);
										harita4lock.renderer.enabled = false;
										harita4fiyat.renderer.enabled = false;
										PreviewLabs.PlayerPrefs.Flush();
										
									}
								}else{
										haritaAdi = "BolumDort";
                                        StartCoroutine(RotateObject(kamera.transform, Vector3.right * -90, 0.5f));
									
								}
								
							}else if(hit.collider.gameObject == harita5){
									
									
					
									if(!PreviewLabs.PlayerPrefs.HasKey("harita5"))
										
									{
											
											
											if (PreviewLabs.PlayerPrefs.HasKey ("birikenPara") == true && PreviewLabs.PlayerPrefs.GetInt ("birikenPara") >= 50000) {
												birikenPara = PreviewLabs.PlayerPrefs.GetInt ("birikenPara");
												PreviewLabs.PlayerPrefs.SetInt ("birikenPara", (birikenPara - 50000));
												cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
												cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
												PreviewLabs.PlayerPrefs.SetInt ("harita5", 1);
												harita5lock.renderer.enabled = false;
												harita5fiyat.renderer.enabled = false;
												PreviewLabs.PlayerPrefs.Flush();
												
											}
									}else{
											
											haritaAdi = "Bolum6";
                                            StartCoroutine(RotateObject(kamera.transform, Vector3.right * -90, 0.5f));
										
									}
								
							}else if(hit.collider.gameObject == harita6){
								
								
								
								if(!PreviewLabs.PlayerPrefs.HasKey("harita6"))
									
								{
									
									
									if (PreviewLabs.PlayerPrefs.HasKey ("birikenPara") == true && PreviewLabs.PlayerPrefs.GetInt ("birikenPara") >= 60000) {
										birikenPara = PreviewLabs.PlayerPrefs.GetInt ("birikenPara");
										PreviewLabs.PlayerPrefs.SetInt ("birikenPara", (birikenPara - 60000));
										cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
										cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
										PreviewLabs.PlayerPrefs.SetInt ("harita6", 1);
										harita6lock.renderer.enabled = false;
										harita6fiyat.renderer.enabled = false;
										PreviewLabs.PlayerPrefs.Flush();
										
									}
								}else{
										haritaAdi = "BolumBir";
                                        StartCoroutine(RotateObject(kamera.transform, Vector3.right * -90, 0.5f));
									
								}
								
							}
					
				}
				
			}
				// Set after every touch frame and cleared in the else branch once no finger
				// remains.
				deger = 1;
				}else{
					deger = 0;
				}
	}
	
	
	private bool rotating;
	
	/// <summary>
	/// Turns thisTransform by the given degrees relative to its start rotation. t grows by
	/// deltaTime/seconds each frame, so with 0.5 s it rises by 2 per second and reaches the end
	/// rotation after about half a second; Slerp clamps any t past 1.
	/// </summary>
	public IEnumerator RotateObject (Transform thisTransform, Vector3 degrees, float seconds){
		
		// A touch during a running turn starts a coroutine that exits here, so turns never
		// overlap; a map name set by that touch is still loaded when the running turn ends.
		if(rotating) yield break;
		rotating = true;
		
		Quaternion startRotation = thisTransform.rotation;
      	Quaternion endRotation = thisTransform.rotation * Quaternion.Euler(degrees);
        float t = 0;
        float rate = (1/seconds);
        while(t < 1) {
            t += Time.deltaTime * rate;
          	thisTransform.rotation = Quaternion.Slerp(startRotation, endRotation, t);
            yield return null;
        }
        rotating = false;
		// The scene loads only after the turn completes, so the camera finishes its move before
		// the scene changes.
		if(haritaAdi != string.Empty)
			Application.LoadLevel(haritaAdi);

    }
	
}
