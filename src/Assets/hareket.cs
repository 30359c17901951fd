/*
 * Moves the player car forward along world z at a speed set by touch zones each frame, and steers
 * it sideways by device tilt within fixed x bounds. It also awards score for close passes, which
 * it detects with line casts. Start reads a car setting string from PreviewLabs.PlayerPrefs and
 * schedules puanlama every 0.1 s and Countdown every second; Countdown finally sets dugmeaktif,
 * which lets Update read touches. OnTriggerEnter sets isCrashed and zeroes Time.timeScale, after
 * which OnGUI shows the result screen, saves "score1" and adds the run's coins to "birikenPara"
 * once. The "Surucu" object is moved by the same forward step as this one.
 */
using System;
using UnityEngine;
using PreviewLabs;
[Serializable]
public class hareket : MonoBehaviour
{
	private GameObject sphere;

	private bool isCrashed;

	public float hiz;

	/// <summary>
	/// Scoring latch: 0 means a pass may be scored; any bonus sets it to 1, and it returns to 0
	/// only on a tick where no cast hits, so one pass scores once.
	/// </summary>
	private int makas;

	public Texture gazPedali400;

	private int oyunbitincepuan;

	private bool scorevarmi;

	public Texture frenPedali400;

	private GUIText guiText1;

	public AudioClip kazasesi;

	private bool hizdugme;

	public GameObject puanyazisi;

	public GameObject puanyazisi1000;

	private bool frendugme;

	private int sonHiz;

	/// <summary>
	/// One-shot guard so only the first trigger reads the saved high score and sonHiz.
	/// </summary>
	private bool x = true;

	private bool pausemi;

	/// <summary>
	/// Keeps the coin total from being added again on later OnGUI calls after the crash.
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

	private bool dugmeaktif;

	private double aracz;

	private double aracx;

	private double aracc;

	private string aracoz;

	private bool cikmak;

	public GUISkin MenuSkin;

	private int puan;

	/// <summary>
	/// World length (j) and width (k) of the box collider, used to place the scoring casts at the
	/// car's sides and corners.
	/// </summary>
	private double j;

	private double k;

	private BoxCollider box;

	public virtual void Start()
	{
		// Each scale axis is forced to 1 before j and k are taken, so they equal the collider's
		// own size.
		box = (BoxCollider)transform.collider;
		makas = 0;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Vector3 olcek = transform.localScale;
		olcek.x = 1;
		transform.localScale = olcek;
		olcek = transform.localScale;
		olcek.y = 1;
		transform.localScale = olcek;
		olcek = transform.localScale;
		olcek.z = 1;
		transform.localScale = olcek;
		j = box.size.z * transform.localScale.z;
		k = box.size.x * transform.localScale.x;
		sphere = GameObject.Find("Surucu");
		InvokeRepeating("puanlama", 0.5f, 0.1f);
		hiz = 0.1f;
		guiText1 = GameObject.FindWithTag("Player").GetComponent(typeof(GUIText)) as GUIText;
		ilkkonum = (int)transform.position.z;
		countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
		score = GameObject.FindWithTag("Respawn").GetComponent(typeof(GUIText)) as GUIText;
		aracoz = PreviewLabs.PlayerPrefs.GetString("currentArac");
		// Each of the first three characters is parsed as one digit; for example "352" gives aracz
		// 0.0003, aracx 0.6 and aracc 0.0002. A shorter string or a non-numeric character there
		// makes Substring or Parse throw.
		aracz = double.Parse(aracoz.Substring(0, 1)) / 10000;
		aracx = double.Parse(aracoz.Substring(1, 1)) / 5;
		aracc = double.Parse(aracoz.Substring(2, 1)) / 10000;
		InvokeRepeating("Countdown", 0.5f, 1f);
	}

	public virtual void Update()
	{
		// Touches count only after Countdown enables dugmeaktif, and only the first touch is read.
		if (Input.touchCount >= 1 && dugmeaktif)
		{
			Touch touch = Input.touches[0];
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Touch y starts at the screen bottom, so these zones are the bottom-left and
				// bottom-right thirds, the same areas where OnGUI draws the brake and gas images.
				if (touch.position.x < Screen.width / 3 && touch.position.y < Screen.height / 2)
					frendugme = true;
				else
					frendugme = false;

				if (touch.position.x > Screen.width * 2 / 3 && touch.position.y < Screen.height / 2)
					hizdugme = true;
				else
					hizdugme = false;
			}
		}
		else
		{
			frendugme = false;
			hizdugme = false;
		}

		// Escape zeroes the time scale and raises the quit panel drawn by OnGUI.
		if (Input.GetKeyDown(KeyCode.Escape) && !pausemi && !isCrashed)
		{
			Time.timeScale = 0f;
			cikmak = true;
		}

		vitesDegisimi();
		moveCar();
		// Steps are multiplied by deltaTime*50, so at 50 fps they equal the written amounts; with
		// aracz 0.0003, gas adds 0.0005 per frame. Braking runs only above 0.1 and gas only below
		// 0.7, so one last step can pass either limit. While the time scale is zero, deltaTime is
		// zero and hiz stays frozen.
		if (frendugme == true)
		{
			if (hiz > 0.1f)
				hiz = (float)(hiz - (0.01f + aracc) * Time.deltaTime * 50);
		}
		else if (hizdugme == true)
		{
			if (hiz < 0.7f)
				hiz = (float)(hiz + (0.0002f + aracz) * Time.deltaTime * 50);
		}
		else if (hiz > 0.1f)
			hiz -= 0.0003f * Time.deltaTime * 50;
	}

	public virtual void moveCar()
	{
		// Forward travel is hiz*100 units per second; the starting hiz of 0.1 gives 10 units per
		// second.
		if (!isCrashed)
		{
			transform.Translate(Vector3.forward * hiz * 100 * Time.deltaTime, Space.World);
			sphere.transform.Translate(Vector3.forward * hiz * 100 * Time.deltaTime, Space.World);
		}
		else
		{
			transform.Translate(Vector3.forward * 0, Space.World);
			sphere.transform.Translate(Vector3.forward * 0, Space.World);
		}
	}

	public virtual void FixedUpdate()
	{
		Vector3 acc = Vector3.zero;
		// The device's y tilt is the lateral input; a negative value moves the car toward lower x.
		acc.x = -Input.acceleration.y;
		if (acc.x < 0)
			if (transform.position.x > 91.256f)
				transform.Translate((float)(acc.x * aracx * hiz * Time.deltaTime * 50), 0, 0, Space.World);
		if (acc.x > 0)
			if (transform.position.x < 108.79f)
				transform.Translate((float)(acc.x * aracx * hiz * Time.deltaTime * 50), 0, 0, Space.World);
		Quaternion donus = transform.rotation;
		// These lines write raw quaternion components, not angles.
		donus.y = acc.x * 0.06f;
		transform.rotation = donus;
		donus = transform.rotation;
		donus.z = acc.x * 0.1f * hiz;
		transform.rotation = donus;
	}

	public virtual void puanlama()
	{
		double a = transform.position.x;
		double b = transform.position.y;
		double c = transform.position.z;
		// Scoring runs only above hiz 0.4. Low-x lanes earn more per tick: at hiz 0.5 with x below
		// 92, puan gains 10 every 0.1 s, and between 95 and 98 it gains 2, because 2.5 is
		// truncated.
		if (hiz > 0.4f)
		{
			if (transform.position.x < 92)
				puan = (int)(puan + hiz * 20);
			else if (transform.position.x < 95)
				puan = (int)(puan + hiz * 10);
			else if (transform.position.x < 98)
				puan = (int)(puan + hiz * 5);
			// One cast runs outward and back from the rear-left corner and one outward and forward
			// from the front-right corner. When both hit while tilting toward lower x, the pass
			// earns 1000.
			if (Physics.Linecast(new Vector3((float)(a - k / 2), (float)b, (float)(c - j / 2)), new Vector3((float)(a - k / 2 - 4), (float)b, (float)(c - j / 2 - 3))) && Physics.Linecast(new Vector3((float)(a + k / 2), (float)b, (float)(c + j / 2)), new Vector3((float)(a + k / 2 + 4), (float)b, (float)(c + j / 2 + 3))))
			{
				if (-Input.acceleration.y < -0.1f && makas == 0)
				{
					makas = 1;
					puan += 1000;
					atilanmakas++;
					UnityEngine.Object.Instantiate(puanyazisi1000, new Vector3((float)a, (float)(b + 5), (float)c), Quaternion.identity);
				}
			}
			else if (Physics.Linecast(new Vector3((float)(a - k / 2), (float)b, (float)(c + j / 2)), new Vector3((float)(a - k / 2 - 4), (float)b, (float)(c + j / 2 + 3))) && Physics.Linecast(new Vector3((float)(a + k / 2), (float)b, (float)(c - j / 2)), new Vector3((float)(a + k / 2 + 4), (float)b, (float)(c - j / 2 - 3))))
			{
				if (-Input.acceleration.y > 0.1f && makas == 0)
				{
					makas = 1;
					puan += 1000;
					atilanmakas++;
					UnityEngine.Object.Instantiate(puanyazisi1000, new Vector3((float)a, (float)(b + 5), (float)c), Quaternion.identity);
				}
			}
			else if (Physics.Linecast(new Vector3((float)(a + k / 2), (float)b, (float)c), new Vector3((float)(a + k / 2 + 2), (float)b, (float)c)))
			{
				if (makas == 0)
				{
					makas = 1;
					puan += 100;
					yandangecme++;
					UnityEngine.Object.Instantiate(puanyazisi, new Vector3((float)(a + 1), (float)(b + 5), (float)c), Quaternion.identity);
				}
			}
			else if (Physics.Linecast(new Vector3((float)(a - k / 2), (float)b, (float)c), new Vector3((float)(a - k / 2 - 2), (float)b, (float)c)))
			{
				if (makas == 0)
				{
					makas = 1;
					puan += 100;
					yandangecme++;
					UnityEngine.Object.Instantiate(puanyazisi, new Vector3((float)(a - 2), (float)(b + 5), (float)c), Quaternion.identity);
				}
			}
			else
				makas = 0;

			// The label updates only while hiz is above 0.4.
			guiText1.text = puan.ToString();
		}
	}

	public virtual void OnTriggerEnter()
	{
		if (x)
		{
			scorevarmi = PreviewLabs.PlayerPrefs.HasKey("score1");
			if (scorevarmi)
				oyunbitincepuan = PreviewLabs.PlayerPrefs.GetInt("score1");
			// Runs before OnGUI can overwrite "score1", so the later comparison uses the high
			// score that was saved before this run.
			sonHiz = (int)hiz;
			x = false;
		}

		isCrashed = true;
		sonkonum = (int)transform.position.z;
		guiText1.enabled = false;
		audio.Stop();
		score.enabled = false;
		AudioSource.PlayClipAtPoint(kazasesi, sphere.transform.position);
		// Zeroing the time scale stops movement and the scheduled invokes, and OnGUI switches to
		// the result screen.
		Time.timeScale = 0f;
	}

	public virtual void OnGUI()
	{
		int a = Screen.width;
		int b = Screen.height;
		GUI.skin = MenuSkin;
		if (cikmak)
		{
			GUI.Box(new Rect(0, 0, a, b), string.Empty);
			GUI.Label(new Rect(a / 8, b / 6, a * 3 / 4, b / 3), "PLEASE RATE GAME");
			if (GUI.Button(new Rect(a / 8, b * 2 / 3, a / 4, a / 8), "QUIT"))
				Application.Quit();
			if (GUI.Button(new Rect(a * 5 / 8, b * 2 / 3, a / 4, a / 8), "RATE"))
				Application.OpenURL("market://details?id=com.example.trafficracer");
		}

		// The pedal buttons only draw images; their results are ignored because Update reads the
		// same screen areas directly.
		if (!isCrashed && !cikmak)
		{
			GUI.skin = MenuSkin;
			if (GUI.Button(new Rect(a - 10 - a / 12, 10, a / 12, a / 12), pause))
			{
				pausemi = true;
				Time.timeScale = 0f;
			}

			GUI.Button(new Rect(a * 2 / 3, b / 2, a / 3, b / 2), gazPedali400);
			GUI.Button(new Rect(0, b / 2, a / 3, b / 2), frenPedali400);
			if (pausemi)
			{
				GUI.Box(new Rect(0, 0, a, b), string.Empty);
				if (GUI.Button(new Rect(a / 4, b / 6, a / 2, b / 6), "Resume Game"))
				{
					Time.timeScale = 1f;
					pausemi = false;
				}

				if (GUI.Button(new Rect(a / 4, b / 12 * 5, a / 2, b / 6), "Restart Game"))
				{
					Application.LoadLevel("BolumBir");
					Time.timeScale = 1f;
					pausemi = false;
				}

				if (GUI.Button(new Rect(a / 4, b / 12 * 8, a / 2, b / 6), "Main Menu"))
				{
					Application.LoadLevel("Menu");
					Time.timeScale = 1f;
					pausemi = false;
				}
			}
		}
		else if (isCrashed)
		{
			GUI.Box(new Rect(0, 0, a, b), string.Empty);
			if (GUI.Button(new Rect(0, b * 17 / 24, a * 1 / 2, b / 10), "restart"))
			{
				Application.LoadLevel("BolumBir");
				Time.timeScale = 1f;
			}

			if (GUI.Button(new Rect(a / 2, b * 17 / 24, a * 1 / 2, b / 10), "main menu"))
			{
				Application.LoadLevel("Menu");
				Time.timeScale = 1f;
			}

			GUI.Label(new Rect(a / 8, b / 20, a / 3, b / 12), "MILES DRIVEN");
			// Distance is integer-divided by 10; for example, 1234 units of z travel shows 123.
			GUI.Label(new Rect(a / 2, b / 20, a / 5, b / 12), (sonkonum - ilkkonum) / 10 + " miles");
			GUI.Label(new Rect(a / 2 + a / 5 + 10, b / 20, a / 3, b / 12), (sonkonum - ilkkonum) / 10 + " coins");
			GUI.Label(new Rect(a / 8, b / 60 * 11, a / 3, b / 12), "CLOSE OVERTAKES");
			GUI.Label(new Rect(a / 2, b / 60 * 11, a / 5, b / 12), yandangecme.ToString());
			GUI.Label(new Rect(a / 2 + a / 5 + 10, b / 60 * 11, a / 3, b / 12), (yandangecme * 10) + " coins");
			GUI.Label(new Rect(a / 8, b / 60 * 19, a / 3, b / 12), "GAP PASSING");
			GUI.Label(new Rect(a / 2, b / 60 * 19, a / 5, b / 12), atilanmakas.ToString());
			GUI.Label(new Rect(a / 2 + a / 5 + 10, b / 60 * 19, a / 3, b / 12), (atilanmakas * 1000) + " coins");
			GUI.Label(new Rect(a / 8, b * 5 / 12, a / 3, b / 12), "TOTAL");
			// Example total: 123 + 3 close overtakes * 10 + 1 gap pass * 1000 = 1153 coins.
			GUI.Label(new Rect(a / 2 + a / 5 + 10, b * 5 / 12, a / 3, b / 12), (sonkonum - ilkkonum) / 10 + yandangecme * 10 + atilanmakas * 1000 + " coins");
			// The score is saved when none existed or when it beats the value read at crash time;
			// this repeats on every OnGUI call while the screen is shown.
			if (!scorevarmi)
			{
				GUI.Label(new Rect(a / 8, b * 7 / 12, a / 3, b / 12), "NEW HIGHSCORE");
				GUI.Label(new Rect(a / 2 + a / 5 + 10, b * 7 / 12, a / 3, b / 12), puan.ToString());
				PreviewLabs.PlayerPrefs.SetInt("score1", puan);
			}
			else if (puan > oyunbitincepuan)
			{
				GUI.Label(new Rect(a / 8, b * 7 / 12, a / 3, b / 12), "NEW HIGHSCORE");
				GUI.Label(new Rect(a / 2 + a / 5 + 10, b * 7 / 12, a / 3, b / 12), puan.ToString());
				PreviewLabs.PlayerPrefs.SetInt("score1", puan);
			}

			// Adds this run's coins to the stored total once, then flushes to storage.
			if (bikere)
			{
				if (!PreviewLabs.PlayerPrefs.HasKey("birikenPara"))
					PreviewLabs.PlayerPrefs.SetInt("birikenPara", (sonkonum - ilkkonum) / 10 + yandangecme * 10 + atilanmakas * 1000);
				else
				{
					birikenPara = PreviewLabs.PlayerPrefs.GetInt("birikenPara");
					PreviewLabs.PlayerPrefs.SetInt("birikenPara", birikenPara + (sonkonum - ilkkonum) / 10 + yandangecme * 10 + atilanmakas * 1000);
				}

				bikere = false;
				PreviewLabs.PlayerPrefs.Flush();
			}
		}
	}

	public virtual void vitesDegisimi()
	{
		double pitchArac = 10;
		// Each speed band restarts the pitch curve: 0.15 gives 1.5, 0.3 gives 2.0, 0.4 gives 1.6
		// and 0.6 gives about 1.71. Speeds in the small gaps between bands leave the pitch
		// unchanged.
		if (hiz > 0.1f && hiz < 0.2f)
			audio.pitch = (float)(pitchArac * hiz);
		else if (hiz > 0.21f && hiz < 0.35f)
			audio.pitch = (float)(pitchArac / 1.5f * hiz);
		else if (hiz > 0.36f && hiz < 0.5f)
			audio.pitch = (float)(pitchArac * 2 * hiz / 5);
		else if (hiz > 0.51f && hiz < 0.7f)
			audio.pitch = (float)(pitchArac * 2 * hiz / 7);
	}

	public virtual void Countdown()
	{
		// seconds goes 3, 2, 1, then GO, which enables touch, then hides the text. With calls at
		// 0.5 s and every second after, GO appears at 3.5 s.
		if (seconds == 0)
		{
			seconds--;
			countdown.text = "GO";
			dugmeaktif = true;
		}
		else if (seconds == -1)
		{
			countdown.enabled = false;
			CancelInvoke("Countdown");
		}
		else
		{
			countdown.text = seconds.ToString();
			seconds--;
		}
	}
}
