/*
 * Drives the player's car for one level. Touches in the bottom corners brake or accelerate and set
 * the speed `hiz`. The car and the "Surucu" object move forward together, and tilt steers the car
 * sideways within x 92 to 108. Timers started in Start run a countdown, score near misses with
 * line casts, and flash the headlights. A trigger contact freezes time, and OnGUI then shows the
 * results, saves the high score and adds the run's coins. `hiz` is shared by movement, scoring,
 * engine pitch and lights. `isCrashed`, `cikmak` and `pausemi` choose which screen OnGUI draws.
 */
using System;
using UnityEngine;
using Object = UnityEngine.Object;
using PlayerPrefs = PreviewLabs.PlayerPrefs;

[Serializable]
public class hareketBolum3 : MonoBehaviour
{
	private GameObject sphere;

	public float hiz;

	private bool isCrashed;

	private int sonHiz;

	private int oyunbitincepuan;

	private bool scorevarmi;

	private bool x = true;

	public GameObject puanyazisi;

	public GameObject puanyazisi1000;

	public Texture gazPedali400;

	public Texture frenPedali400;

	private bool pausemi;

	public AudioClip kazasesi;

	public GUISkin MenuSkin;

	public GameObject solisik;

	public GameObject sagisik;

	public GameObject sagfar;

	private bool hizdugme;

	private bool frendugme;

	public GameObject solfar;

	private int makas;

	private bool bikere = true;

	private int birikenPara;

	private int ilkkonum;

	private int sonkonum;

	private int seconds = 3;

	private int atilanmakas;

	private int farsayi;

	private int yandangecme;

	private GUIText score;

	private GUIText guiText1;

	private GUIText countdown;

	public Texture pause;

	private bool dugmeaktif;

	private double aracz;

	private double aracx;

	private double aracc;

	private string aracoz;

	private bool cikmak;

	private int puan;

	private bool gitmek;

	private bool gelmek;

	private double j;

	private double k;

	private BoxCollider box;

	public virtual void Start()
	{
		// The collider size is used below to work out the car's world footprint for the scoring
		// rays.
		box = (BoxCollider)transform.collider;
		makas = 0;
		// Sets a uniform scale of 1.2 one axis at a time. This must come before `j` and `k` are
		// computed, or they would use the unscaled size.
		Vector3 localScale = transform.localScale;
		localScale.x = 1.2f;
		transform.localScale = localScale;
		localScale = transform.localScale;
		localScale.y = 1.2f;
		transform.localScale = localScale;
		localScale = transform.localScale;
		localScale.z = 1.2f;
		transform.localScale = localScale;
		// `j` is the car's world length along z and `k` its width along x. For example, a box size
		// z of 4 at scale 1.2 gives `j` = 4.8.
		j = box.size.z * transform.localScale.z;
		k = box.size.x * transform.localScale.x;
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		sphere = GameObject.Find("Surucu");
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		hiz = 0.1f;
		// The starting z. It is later subtracted from the crash z to get distance, so miles =
		// (sonkonum - ilkkonum) / 10.
		ilkkonum = (int)transform.position.z;
		guiText1 = GameObject.FindWithTag("Player").GetComponent(typeof(GUIText)) as GUIText;
		countdown = GameObject.FindWithTag("Finish").GetComponent(typeof(GUIText)) as GUIText;
		score = GameObject.FindWithTag("Respawn").GetComponent(typeof(GUIText)) as GUIText;
		aracoz = PlayerPrefs.GetString("currentArac");
		// The first three characters of the stored string must be digits, or Substring or
		// double.Parse throws. A digit 5 gives aracz 0.0005 (acceleration), aracx 1.0 (steering)
		// and aracc 0.0005 (braking).
		aracz = double.Parse(aracoz.Substring(0, 1)) / 10000;
		aracx = double.Parse(aracoz.Substring(1, 1)) / 5;
		aracc = double.Parse(aracoz.Substring(2, 1)) / 10000;
		// Scoring starts at 4.5 s and the headlights at 5 s. Both begin after the countdown has
		// hidden its text at 4.5 s.
		InvokeRepeating("puanlama", 4.5f, 0.1f);
		InvokeRepeating("Countdown", 0.5f, 1f);
		InvokeRepeating("far", 5, 0.07f);
	}

	public virtual void Update()
	{
		// `dugmeaktif` stays false until Countdown shows "GO", so the pedals do nothing during the
		// countdown. Only the first touch is read.
		if (Input.touchCount >= 1 && dugmeaktif)
		{
			Touch touch = Input.touches[0];
			if (touch.phase != TouchPhase.Ended && touch.phase != TouchPhase.Canceled)
			{
				// Touch coordinates have their origin at the bottom left, so this is the
				// lower-left sixth of the screen. It matches the brake texture that OnGUI draws
				// there.
				if (touch.position.x < Screen.width / 3 && touch.position.y < Screen.height / 2)
				{
					frendugme = true;
				}
				else
				{
					frendugme = false;
				}
				if (touch.position.x > Screen.width * 2 / 3 && touch.position.y < Screen.height / 2)
				{
					hizdugme = true;
				}
				else
				{
					hizdugme = false;
				}
			}
		}
		else
		{
			frendugme = false;
			hizdugme = false;
		}
		// Escape opens the quit screen only while driving and not paused.
		if (Input.GetKeyDown(KeyCode.Escape) && !pausemi && !isCrashed)
		{
			Time.timeScale = 0f;
			cikmak = true;
		}
		vitesDegisimi();
		moveCar();
		// Brake wins over gas, and the brake lights show only while braking.
		if (frendugme)
		{
			solisik.renderer.enabled = true;
			sagisik.renderer.enabled = true;
			if (!(hiz <= 0.1f))
			{
				// The floor check happens before subtracting, so speed can end slightly under 0.1.
				// At 60 fps with aracc 0.0005, each frame removes about 0.0105 * 0.0167 * 50 ≈
				// 0.0088.
				hiz = (float)(hiz - (0.01f + aracc) * Time.deltaTime * 50);
			}
		}
		else if (hizdugme)
		{
			solisik.renderer.enabled = false;
			sagisik.renderer.enabled = false;
			if (!(hiz >= 0.9f))
			{
				// Acceleration is capped at 0.9 in the same way.
				hiz = (float)(hiz + (0.0002f + aracz) * Time.deltaTime * 50);
			}
		}
		else
		{
			solisik.renderer.enabled = false;
			sagisik.renderer.enabled = false;
			if (!(hiz <= 0.1f))
			{
				// With no pedal held, the car slowly loses speed down to 0.1.
				hiz -= 0.0003f * Time.deltaTime * 50;
			}
		}
	}

	/// <summary>
	/// The car and Surucu move by the same world distance, so their z gap stays fixed. At `hiz` 0.5
	/// both move 50 units per second.
	/// </summary>
	public virtual void moveCar()
	{
		if (!isCrashed)
		{
			transform.Translate(Vector3.forward * hiz * 100f * Time.deltaTime, Space.World);
			sphere.transform.Translate(Vector3.forward * hiz * 100f * Time.deltaTime, Space.World);
		}
		else
		{
			transform.Translate(Vector3.forward * 0, Space.World);
			sphere.transform.Translate(Vector3.forward * 0, Space.World);
		}
	}

	/// <summary>
	/// Tilt steering. The negated accelerometer y is the steer amount: negative moves left, allowed
	/// only while x &gt; 92, and positive moves right, allowed only while x &lt; 108. Sideways
	/// speed scales with `hiz` and aracx.
	/// </summary>
	public virtual void FixedUpdate()
	{
		Vector3 zero = Vector3.zero;
		zero.x = 0f - Input.acceleration.y;
		if (!(zero.x >= 0f) && !(transform.position.x <= 92f))
		{
			transform.Translate((float)(zero.x * aracx * hiz * Time.deltaTime * 50), 0, 0, Space.World);
		}
		if (!(zero.x <= 0f) && !(transform.position.x >= 108f))
		{
			transform.Translate((float)(zero.x * aracx * hiz * Time.deltaTime * 50), 0, 0, Space.World);
		}
		// These write raw quaternion y and z components rather than angles. Small tilt values give
		// a small yaw and a roll that grows with speed.
		float y = zero.x * 0.06f;
		Quaternion rotation = transform.rotation;
		rotation.y = y;
		transform.rotation = rotation;
		float z = zero.x * 0.1f * hiz;
		rotation = transform.rotation;
		rotation.z = z;
		transform.rotation = rotation;
	}

	/// <summary>
	/// Runs every 0.1 s and scores only above speed 0.6. `makas` is a latch: an award sets it to 1,
	/// and it clears only when no ray hits, so one pass earns one award.
	/// </summary>
	public virtual void puanlama()
	{
		double x = transform.position.x;
		double y = transform.position.y;
		double z = transform.position.z;
		if (!(hiz <= 0.6f))
		{
			// Diagonal rays from the rear-left and front-right corners both hitting means the car
			// is squeezing between two vehicles. This is the "GAP PASSING" case, worth 1000.
			if (Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z - j / 2.0)), new Vector3((float)(x - k / 2.0 - 6.0), (float)y, (float)(z - j / 2.0 - 5.0))) && Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)(z + j / 2.0)), new Vector3((float)(x + k / 2.0 + 6.0), (float)y, (float)(z + j / 2.0 + 5.0))))
			{
				// The bonus needs the car to be steering left (steer below -0.1). If the tilt is
				// wrong, `makas` is left as it is.
				if (!(-Input.acceleration.y >= -0.1f) && makas == 0)
				{
					makas = 1;
					puan += 1000;
					atilanmakas++;
					Object.Instantiate(puanyazisi1000, new Vector3((float)x, (float)(y + 5.0), (float)z), Quaternion.identity);
				}
			}
			else if (Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)(z + j / 2.0)), new Vector3((float)(x - k / 2.0 - 6.0), (float)y, (float)(z + j / 2.0 + 5.0))) && Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)(z - j / 2.0)), new Vector3((float)(x + k / 2.0 + 6.0), (float)y, (float)(z - j / 2.0 - 5.0))))
			{
				if (!(-Input.acceleration.y <= 0.1f) && makas == 0)
				{
					makas = 1;
					puan += 1000;
					atilanmakas++;
					Object.Instantiate(puanyazisi1000, new Vector3((float)x, (float)(y + 5.0), (float)z), Quaternion.identity);
				}
			}
			else if (Physics.Linecast(new Vector3((float)(x + k / 2.0), (float)y, (float)z), new Vector3((float)(x + k / 2.0 + 2.3f), (float)y, (float)z)))
			{
				if (makas == 0)
				{
					makas = 1;
					puan += 100;
					yandangecme++;
					Object.Instantiate(puanyazisi, new Vector3((float)(x + 1.0), (float)(y + 5.0), (float)z), Quaternion.identity);
				}
			}
			else if (Physics.Linecast(new Vector3((float)(x - k / 2.0), (float)y, (float)z), new Vector3((float)(x - k / 2.0 - 2.3f), (float)y, (float)z)))
			{
				if (makas == 0)
				{
					makas = 1;
					puan += 100;
					yandangecme++;
					Object.Instantiate(puanyazisi, new Vector3((float)(x - 2.0), (float)(y + 5.0), (float)z), Quaternion.identity);
				}
			}
			else
			{
				makas = 0;
			}
			// The score text updates only while above speed 0.6.
			guiText1.text = puan.ToString();
		}
	}

	/// <summary>
	/// The `x` flag makes the stored best score be read once, before OnGUI can overwrite it.
	/// Setting timeScale to 0 makes deltaTime zero, which stops the driving.
	/// </summary>
	public virtual void OnTriggerEnter()
	{
		if (x)
		{
			scorevarmi = PlayerPrefs.HasKey("score1");
			if (scorevarmi)
			{
				oyunbitincepuan = PlayerPrefs.GetInt("score1");
			}
			sonHiz = (int)hiz;
			x = false;
		}
		isCrashed = true;
		sonkonum = (int)transform.position.z;
		guiText1.enabled = false;
		audio.Stop();
		score.enabled = false;
		AudioSource.PlayClipAtPoint(kazasesi, sphere.transform.position);
		Time.timeScale = 0f;
	}

	/// <summary>
	/// OnGUI runs several times per frame, so every write below either repeats harmlessly or is
	/// guarded by `bikere`.
	/// </summary>
	public virtual void OnGUI()
	{
		int width = Screen.width;
		int height = Screen.height;
		GUI.skin = MenuSkin;
		if (cikmak)
		{
			// While `cikmak` is set, the driving and crash screens are skipped because the check
			// below requires !cikmak.
			GUI.Box(new Rect(0f, 0f, width, height), string.Empty);
			GUI.Label(new Rect(width / 8, height / 6, width * 3 / 4, height / 3), "PLEASE RATE GAME");
			if (GUI.Button(new Rect(width / 8, height * 2 / 3, width / 4, width / 8), "QUIT"))
			{
				Application.Quit();
			}
			if (GUI.Button(new Rect(width * 5 / 8, height * 2 / 3, width / 4, width / 8), "RATE"))
			{
				Application.OpenURL("market://details?id=com.example.trafficracer");
			}
		}
		if (!isCrashed && !cikmak)
		{
			GUI.skin = MenuSkin;
			if (GUI.Button(new Rect(width - 10 - width / 12, 10f, width / 12, width / 12), pause))
			{
				pausemi = true;
				Time.timeScale = 0f;
			}
			// These pedal buttons only draw textures, and their results are ignored. Input comes
			// from the matching touch regions in Update.
			GUI.Button(new Rect(width * 2 / 3, height / 2, width / 3, height / 2), gazPedali400);
			GUI.Button(new Rect(0f, height / 2, width / 3, height / 2), frenPedali400);
			if (pausemi)
			{
				GUI.Box(new Rect(0f, 0f, width, height), string.Empty);
				if (GUI.Button(new Rect(width / 4, height / 6, width / 2, height / 6), "Resume Game"))
				{
					Time.timeScale = 1f;
					pausemi = false;
				}
				if (GUI.Button(new Rect(width / 4, height / 12 * 5, width / 2, height / 6), "Restart Game"))
				{
					// timeScale carries over between scene loads, so it is reset to 1 after the
					// pause screen has frozen it.
					Application.LoadLevel("Bolumuc");
					Time.timeScale = 1f;
					pausemi = false;
				}
				if (GUI.Button(new Rect(width / 4, height / 12 * 8, width / 2, height / 6), "Main Menu"))
				{
					Application.LoadLevel("Menu");
					Time.timeScale = 1f;
					pausemi = false;
				}
			}
		}
		else if (isCrashed)
		{
			GUI.Box(new Rect(0f, 0f, width, height), string.Empty);
			if (GUI.Button(new Rect(0f, height * 17 / 24, width * 1 / 2, height / 10), "restart"))
			{
				Application.LoadLevel("Bolumuc");
				Time.timeScale = 1f;
			}
			if (GUI.Button(new Rect(width / 2, height * 17 / 24, width * 1 / 2, height / 10), "main menu"))
			{
				Application.LoadLevel("Menu");
				Time.timeScale = 1f;
			}
			GUI.Label(new Rect(width / 8, height / 20, width / 3, height / 12), "MILES DRIVEN");
			// Coins equal miles. For example, a start z of 100 and a crash z of 2600 give 250
			// miles and 250 coins.
			GUI.Label(new Rect(width / 2, height / 20, width / 5, height / 12), (sonkonum - ilkkonum) / 10 + " miles");
			GUI.Label(new Rect(width / 2 + width / 5 + 10, height / 20, width / 3, height / 12), (sonkonum - ilkkonum) / 10 + " coins");
			GUI.Label(new Rect(width / 8, height / 60 * 11, width / 3, height / 12), "CLOSE OVERTAKES");
			GUI.Label(new Rect(width / 2, height / 60 * 11, width / 5, height / 12), yandangecme.ToString());
			GUI.Label(new Rect(width / 2 + width / 5 + 10, height / 60 * 11, width / 3, height / 12), yandangecme * 10 + " coins");
			GUI.Label(new Rect(width / 8, height / 60 * 19, width / 3, height / 12), "GAP PASSING");
			GUI.Label(new Rect(width / 2, height / 60 * 19, width / 5, height / 12), atilanmakas.ToString());
			GUI.Label(new Rect(width / 2 + width / 5 + 10, height / 60 * 19, width / 3, height / 12), atilanmakas * 1000 + " coins");
			GUI.Label(new Rect(width / 8, height * 5 / 12, width / 3, height / 12), "TOTAL");
			// For example, 250 miles, 3 overtakes and 2 gaps give 250 + 30 + 2000 = 2280 coins.
			// The high score below uses `puan` instead.
			GUI.Label(new Rect(width / 2 + width / 5 + 10, height * 5 / 12, width / 3, height / 12), (sonkonum - ilkkonum) / 10 + yandangecme * 10 + atilanmakas * 1000 + " coins");
			// `oyunbitincepuan` was read at crash time, so the comparison stays against the old
			// best even though SetInt repeats every frame.
			if (!scorevarmi)
			{
				GUI.Label(new Rect(width / 8, height * 7 / 12, width / 3, height / 12), "NEW HIGHSCORE");
				GUI.Label(new Rect(width / 2 + width / 5 + 10, height * 7 / 12, width / 3, height / 12), puan.ToString());
				PlayerPrefs.SetInt("score1", puan);
			}
			else if (puan > oyunbitincepuan)
			{
				GUI.Label(new Rect(width / 8, height * 7 / 12, width / 3, height / 12), "NEW HIGHSCORE");
				GUI.Label(new Rect(width / 2 + width / 5 + 10, height * 7 / 12, width / 3, height / 12), puan.ToString());
				PlayerPrefs.SetInt("score1", puan);
			}
			// `bikere` adds the coins to the running total only once, and Flush then writes the
			// preferences out.
			if (bikere)
			{
				if (!PlayerPrefs.HasKey("birikenPara"))
				{
					PlayerPrefs.SetInt("birikenPara", (sonkonum - ilkkonum) / 10 + yandangecme * 10 + atilanmakas * 1000);
				}
				else
				{
					birikenPara = PlayerPrefs.GetInt("birikenPara");
					PlayerPrefs.SetInt("birikenPara", (sonkonum - ilkkonum) / 10 + birikenPara + yandangecme * 10 + atilanmakas * 1000);
				}
				bikere = false;
				PlayerPrefs.Flush();
			}
		}
	}

	/// <summary>
	/// Engine pitch depends on the speed band. `hiz` 0.3 gives 10 / 1.5 * 0.3 = 2.0, and 0.6 gives
	/// 20 * 0.6 / 7 ≈ 1.71. Between bands and above 0.7, the pitch keeps its last value.
	/// </summary>
	public virtual void vitesDegisimi()
	{
		double pitchArac = 10;
		if (!(hiz <= 0.1f) && !(hiz >= 0.2f))
		{
			audio.pitch = (float)(pitchArac * hiz);
		}
		else if (!(hiz <= 0.21f) && !(hiz >= 0.35f))
		{
			audio.pitch = (float)(pitchArac / 1.5 * hiz);
		}
		else if (!(hiz <= 0.36f) && !(hiz >= 0.5f))
		{
			audio.pitch = (float)(pitchArac * 2.0 * hiz / 5.0);
		}
		else if (!(hiz <= 0.51f) && !(hiz >= 0.7f))
		{
			audio.pitch = (float)(pitchArac * 2.0 * hiz / 7.0);
		}
	}

	/// <summary>
	/// Called every second from 0.5 s: it shows 3, 2 and 1, then "GO" at 3.5 s, which enables
	/// input, and at 4.5 s it hides the text and stops itself.
	/// </summary>
	public virtual void Countdown()
	{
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

	/// <summary>
	/// Toggles every 0.07 s. Above speed 0.7, with something 10 to 30 units ahead, the headlights
	/// flash on for one tick. `farsayi` is set even when nothing is hit, so the next tick always
	/// turns them off.
	/// </summary>
	public virtual void far()
	{
		if (farsayi == 0)
		{
			if (!(hiz <= 0.7f))
			{
				farsayi = 1;
				if (Physics.Linecast(new Vector3(transform.position.x, transform.position.y, transform.position.z + 10f), new Vector3(transform.position.x, transform.position.y, transform.position.z + 30f)))
				{
					sagfar.light.enabled = true;
					solfar.light.enabled = true;
				}
			}
		}
		else
		{
			sagfar.light.enabled = false;
			solfar.light.enabled = false;
			farsayi = 0;
		}
	}
}
