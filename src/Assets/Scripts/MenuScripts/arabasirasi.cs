/*
 * Drives a car-picker showroom that spawns one car prefab at a fixed point and swaps it for a
 * neighbour, wrapping around 18 entries. Ownership, prices, paint choice, balance and three-digit
 * stat strings live in PreviewLabs.PlayerPrefs, keyed by the spawned clone's name or by index.
 * Start must run first, since it fills the parallel arrays every other method indexes by araba.
 * Each switch, purchase or repaint then updates the lock, price and buy visuals, and the switches
 * resize three stat bars.
 */
using UnityEngine;

[System.Serializable]
public class arabasirasi : MonoBehaviour{

	public GameObject car1;
	public GameObject car2;
	public GameObject car3;
	public GameObject car4;
	public GameObject car5;
	public GameObject car6;
	public GameObject car7;
	public GameObject car8;
	public GameObject car9;
	public GameObject car10;
	public GameObject car11;
	public GameObject car12;
	public GameObject car13;
	public GameObject car14;
	public GameObject car15;
	public GameObject car16;
	public GameObject car17;
	public GameObject car18;
	
	public Material material1;
	public Material material2;
	public Material material3;
	public Material material4;
	public Material material5;
	public Material material6;
	public Material material7;
	public Material material8;
	public Material material9;
	public Material material10;
	public Material material11;
	public Material material12;
	public Material material13;
	public GameObject lockObject;
	public Material material14;
	public Material material15;
	public Material material16;
	public Material material17;
	public Material material18;
	public GameObject accleration;
	public GameObject handling;
	public GameObject brake;
	public TextMesh cash;
	public TextMesh cash1;
	public TextMesh score1;
	public GameObject playButton;
	
	private Renderer carRenderer;
	/// <summary>
	/// Parallel arrays of 18: one araba index picks the prefab, clone name, material and price of
	/// the same car, so all four must stay in step if cars are added or reordered.
	/// </summary>
	private GameObject[] arabalar = new GameObject[18];
	private string[] arabaisimleri =  new string[18];
	private Material[] materyaller = new Material[18];
	private int[] fiyatlistesi = new int[18];
	private Color[] renkler = new Color[3];
	/// <summary>
	/// Index of the car on show, 0 to 17; because it is public, its inspector value decides which
	/// car Start spawns.
	/// </summary>
	public int araba;
	private int i;

	public int birikenPara;
	public TextMesh fiyat;
	public GameObject buyButton1;
	private int arabasilme;
	public void Start () {


		arabalar [0] = car1;
		arabalar [1] = car2;
		arabalar [2] = car3;
		arabalar [3] = car4;
		arabalar [4] = car5;
		arabalar [5] = car6;
		arabalar [6] = car7;
		arabalar [7] = car8;
		arabalar [8] = car9;
		arabalar [9] = car10;
		arabalar [10] = car11;
		arabalar [11] = car12;
		arabalar [12] = car13;
		arabalar [13] = car14;
		arabalar [14] = car15;
		arabalar [15] = car16;
		arabalar [16] = car17;
		arabalar [17] = car18;
		
		materyaller [0] = material1;
		materyaller [1] = material2;
		materyaller [2] = material3;
		materyaller [3] = material4;
		materyaller [4] = material5;
		materyaller [5] = material6;
		materyaller [6] = material7;
		materyaller [7] = material8;
		materyaller [8] = material9;
		materyaller [9] = material10;
		materyaller [10] = material11;
		materyaller [11] = material12;
		materyaller [12] = material13;
		materyaller [13] = material14;
		materyaller [14] = material15;
		materyaller [15] = material16;
		materyaller [16] = material17;
		materyaller [17] = material18;


		// Prices are indexed like arabalar; satinAl deducts them, and the switch methods display
		// them for locked cars. Entry 0 is free.
		fiyatlistesi [0] = 0;
		fiyatlistesi [1] = 3000;
		fiyatlistesi [2] = 16000;
		fiyatlistesi [3] = 5000;
		fiyatlistesi [4] = 8000;
		fiyatlistesi [5] = 5000;
		fiyatlistesi [6] = 3000;
		fiyatlistesi [7] = 3000;
		fiyatlistesi [8] = 3000;
		fiyatlistesi [9] = 4000;
		fiyatlistesi [10] = 9000;
		fiyatlistesi [11] = 4000;
		fiyatlistesi [12] = 6000;
		fiyatlistesi [13] = 3000;
		fiyatlistesi [14] = 5000;
		fiyatlistesi [15] = 14000;
		fiyatlistesi [16] = 20000;
		fiyatlistesi [17] = 21000;
		
		
		// GameObject.Find reaches the shown car through these names, because Unity names an
		// instantiated copy after its source with "(Clone)" appended. The prefabs must therefore
		// be named car_01 to car_18 in this order, or Find will not locate the car to destroy.
		arabaisimleri [0] = "car_01(Clone)";
		arabaisimleri [1] = "car_02(Clone)";
		arabaisimleri [2] = "car_03(Clone)";
		arabaisimleri [3] = "car_04(Clone)";
		arabaisimleri [4] = "car_05(Clone)";
		arabaisimleri [5] = "car_06(Clone)";
		arabaisimleri [6] = "car_07(Clone)";
		arabaisimleri [7] = "car_08(Clone)";
		arabaisimleri [8] = "car_09(Clone)";
		arabaisimleri [9] = "car_10(Clone)";
		arabaisimleri [10] = "car_11(Clone)";
		arabaisimleri [11] = "car_12(Clone)";
		arabaisimleri [12] = "car_13(Clone)";
		arabaisimleri [13] = "car_14(Clone)";
		arabaisimleri [14] = "car_15(Clone)";
		arabaisimleri [15] = "car_16(Clone)";
		arabaisimleri [16] = "car_17(Clone)";
		arabaisimleri [17] = "car_18(Clone)";

		// Index order matters: renkdegistir(0) paints white, (1) yellow and (2) gray, and any
		// other argument throws IndexOutOfRangeException.
		renkler[2] = Color.gray;
		renkler[1] = Color.yellow;
		renkler[0] = Color.white;

		if(!PreviewLabs.PlayerPrefs.HasKey("score1"))
			score1.text = "0";
		else
			score1.text = PreviewLabs.PlayerPrefs.GetInt("score1").ToString ();
		// Seeded only when the first key is missing. Each value holds three single digits, for
		// acceleration, handling and brake in that order, as aracOzellikleriAyarla reads them.
		if(!PreviewLabs.PlayerPrefs.HasKey("aracOzellikleri1"))
		{
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri1", "345");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri2", "335");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri3", "766");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri4", "357");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri5", "655");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri6", "445");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri7", "335");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri8", "444");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri9", "335");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri10", "445");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri11", "655");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri12", "234");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri13", "444");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri14", "334");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri15", "344");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri16", "556");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri17", "767");
			PreviewLabs.PlayerPrefs.SetString("aracOzellikleri18", "656");
		}
		// Overwritten at the end of Start by aracOzellikleriAyarla with the stats of the car on
		// show.
		PreviewLabs.PlayerPrefs.SetString ("currentArac", "345");
		
		if(!PreviewLabs.PlayerPrefs.HasKey("birikenPara"))
			birikenPara = 0;
		else
			birikenPara = PreviewLabs.PlayerPrefs.GetInt("birikenPara");
		
		// Cars 0 to 7 are marked owned on every start; later checks test only whether the lock key
		// exists, not its value.
		for(i=0;i<8;i++)
			PreviewLabs.PlayerPrefs.SetInt(arabaisimleri[i]+"lock",1);
		
		// Here only the lock sign follows ownership. The price label and buy button are hidden
		// either way, and the play button's collider keeps its scene state.
		if(PreviewLabs.PlayerPrefs.HasKey(arabaisimleri[araba]+"lock")==true)
			lockObject.renderer.enabled = false;
		fiyat.renderer.enabled = false;
		buyButton1.renderer.enabled = false;

		Instantiate(arabalar[araba],new Vector3(6.241827f,-1.4f,0),Quaternion.identity);
		
		aracOzellikleriAyarla();
	}
	
	/// <summary>
	/// Finds and destroys the shown clone, then spawns index araba+1, with 17 wrapping to 0. The
	/// lock sign, play collider, price label and buy button then follow the new car's lock key, and
	/// the stat bars are redrawn.
	/// </summary>
	public void sagakaydir () {
		if(araba != 17)
		{
			Destroy(GameObject.Find(arabaisimleri[araba]));
			Instantiate(arabalar[araba+1],new Vector3(6.241827f,-1.4f,0),Quaternion.identity);
			araba++;
		}
		else
		{
			Destroy(GameObject.Find(arabaisimleri[araba]));
			Instantiate(arabalar[0],new Vector3(6.241827f,-1.4f,0),Quaternion.identity);
			araba = 0;
		}
		
		if(PreviewLabs.PlayerPrefs.HasKey(arabaisimleri[araba]+"lock")==true)
		{
			lockObject.renderer.enabled = false;
			playButton.collider.enabled= true;
			fiyat.renderer.enabled = false;
			buyButton1.renderer.enabled = false;
		}
		else
		{
			lockObject.renderer.enabled = true;
			playButton.collider.enabled = false;
			fiyat.renderer.enabled = true;
			buyButton1.renderer.enabled = true;
			fiyat.text = fiyatlistesi[araba].ToString();
		}
		aracOzellikleriAyarla();
	}
	
	/// <summary>
	/// Mirror of sagakaydir that steps backwards, with index 0 wrapping to 17.
	/// </summary>
	public void solakaydir () {
		if(araba != 0)
		{
			Destroy(GameObject.Find(arabaisimleri[araba]));
			Instantiate(arabalar[araba-1],new Vector3(6.241827f,-1.4f,0),Quaternion.identity);
			araba--;
		}
		else
		{
			Destroy(GameObject.Find(arabaisimleri[araba]));
			Instantiate(arabalar[17],new Vector3(6.241827f,-1.4f,0),Quaternion.identity);
			araba = 17;
		}
		
		if(PreviewLabs.PlayerPrefs.HasKey(arabaisimleri[araba]+"lock")==true)
		{
			lockObject.renderer.enabled = false;
			playButton.collider.enabled= true;
			fiyat.renderer.enabled = false;
			buyButton1.renderer.enabled = false;
		}
		else
		{
			lockObject.renderer.enabled = true;
			playButton.collider.enabled = false;
			fiyat.renderer.enabled = true;
			buyButton1.renderer.enabled = true;
			fiyat.text = fiyatlistesi[araba].ToString();
		}
		aracOzellikleriAyarla();
	}
	
	/// <summary>
	/// Changes both colour properties on the Material held in materyaller rather than on the
	/// spawned instance, respawns the car, and saves the colour index under the clone name,
	/// flushing at once.
	/// </summary>
	public void renkdegistir(int i){
		
		
		Destroy(GameObject.Find(arabaisimleri[araba]));
		materyaller[araba].SetColor("_Color", renkler[i]);
		materyaller[araba].SetColor("_ReflectColor", renkler[i]);
		Instantiate(arabalar[araba],new Vector3(6.241827f,-1.4f,0),Quaternion.identity);
		
		
		PreviewLabs.PlayerPrefs.SetInt (arabaisimleri[araba], i );
		PreviewLabs.PlayerPrefs.Flush ();
	}

	/// <summary>
	/// Flushes pending store changes on quit; Start's writes and the currentArac string are not
	/// flushed anywhere else.
	/// </summary>
	public void OnApplicationQuit () {
		PreviewLabs.PlayerPrefs.Flush ();
	}
	
	/// <summary>
	/// Buys the shown car if the saved balance covers its price. For example, a balance of 5000 and
	/// a price of 3000 leaves 2000, shown on both cash labels; the lock key is then set, the buy
	/// visuals hide and the play collider turns on. Otherwise only "yok" is logged.
	/// </summary>
	public void satinAl()
	{
		// Reads the stored balance instead of trusting the field, so money spent elsewhere, such
		// as on map unlocks, is taken into account.
		birikenPara = PreviewLabs.PlayerPrefs.GetInt("birikenPara");
		if(birikenPara >= fiyatlistesi[araba])
		{ 
			PreviewLabs.PlayerPrefs.SetInt("birikenPara", (birikenPara - fiyatlistesi[araba]));
			birikenPara = PreviewLabs.PlayerPrefs.GetInt("birikenPara");
			cash.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
			cash1.text = PreviewLabs.PlayerPrefs.GetInt("birikenPara").ToString();
			PreviewLabs.PlayerPrefs.SetInt(arabaisimleri[araba]+"lock", 1);
			buyButton1.renderer.enabled = false;
			lockObject.renderer.enabled = false;
			fiyat.renderer.enabled=false;
			playButton.collider.enabled = true;
			PreviewLabs.PlayerPrefs.Flush();
		}
		else
			print("yok");

		
	}
	
	public void secilenAraciKaydet()
	{
		PreviewLabs.PlayerPrefs.SetInt ("arac", araba);
		PreviewLabs.PlayerPrefs.Flush();
	}
	/// <summary>
	/// Reads the stat string for key number araba+1 (the keys start at 1), copies it to currentArac
	/// and turns each digit into a bar. The bar's z scale is 0.02 per point and its z position is
	/// -2.45 minus 0.1 per point, so a digit of 5 gives scale 0.1 at z -2.95.
	/// </summary>
	public void aracOzellikleriAyarla()
	{
		int acceleration;
		int handling;
		int brake;
		string a;
		a = PreviewLabs.PlayerPrefs.GetString ("aracOzellikleri" + (araba + 1));
		// Each one-character Substring must be a digit; a string shorter than three characters, or
		// one holding a non-digit, makes Substring or int.Parse throw.
		acceleration = int.Parse (a.Substring (0, 1));
		handling = int.Parse (a.Substring (1, 1));
		brake = int.Parse (a.Substring (2, 1));

		PreviewLabs.PlayerPrefs.SetString ("currentArac", a);
		
		
		float acclerationSize = 0.02f * acceleration;
		Vector3 acclerationScale = accleration.transform.localScale;
		acclerationScale.z = acclerationSize;
		accleration.transform.localScale= acclerationScale;

		float acclerationPos2 = -2.45f + 0.00f -0.1f * acceleration;
		Vector3 acclerationPos = accleration.transform.position;
		acclerationPos.z=acclerationPos2;
		accleration.transform.position = acclerationPos;


		float handlingSize = 0.02f * handling;
		// "this." is required because the local ints named handling and brake hide the fields of
		// the same name.
		Vector3 handlingScale = this.handling.transform.localScale;
		handlingScale.z = handlingSize;
		this.handling.transform.localScale = handlingScale;
		
		float handlingPos2 = -2.45f + 0.00f -0.1f * handling;
		Vector3 handlingPos = this.handling.transform.position;
		handlingPos.z = handlingPos2;
		this.handling.transform.position = handlingPos;

		float brakeSize = 0.02f * brake;
		Vector3 brakeScale = this.brake.transform.localScale;
		brakeScale.z = brakeSize;
		this.brake.transform.localScale = brakeScale;
		
		float brakePos2 = -2.45f + 0.00f - brake * 0.1f;
		Vector3 brakePos = this.brake.transform.position;
		brakePos.z = brakePos2;
		this.brake.transform.position= brakePos;


	}
	
	
	
}
