/*
 * Runs a player that hops upward between procedurally generated platforms in three lanes, moving
 * the camera and a slower background with it, and handles hazards, coins, bonuses, death and the
 * level restart. Per-index dictionaries hold the shared layout state: gena fills them, createplat
 * turns them into scene objects, and clear removes the oldest one. Start must run gena before any
 * rnd, smx or smy lookup. In Update, a tap computes a hop once (md), the hop then plays out over t
 * frames, and landing frees one index behind and spawns one ahead. A fatal collision freezes the
 * scene, may start Connect and an ad, and then reloads the level through loser.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Advertisements;

public class PlayerSC : MonoBehaviour {
	/// <summary>
	/// Connect sets this when it shows the record panel; while it is true, loser does not reload
	/// the level.
	/// </summary>
	private bool oko = false;
	public AudioClip[] sounds;
	private string ID;
	private Transform btns;
	private bool rec = false;
	/// <summary>
	/// Run counter loaded from the loser key and written back in Start; OnCollisionEnter2D uses los
	/// % 5 to choose the ad path.
	/// </summary>
	private int los = 0;
	/// <summary>
	/// Frame length of the enlargement bonus: scale grows over its first 10 frames and shrinks over
	/// its last 10.
	/// </summary>
	public int t10 = 152;
	/// <summary>
	/// Frames added to tiwa for each ice pickup (type 3).
	/// </summary>
	private int t20 = 502;
	/// <summary>
	/// Enlargement frames left; while it is above zero, hazards and water knock the player aside
	/// instead of killing.
	/// </summary>
	public int timb=0;
	public int tiwa=0;

	public Transform paubtn;
	public Sprite dop_pl;
	public Sprite dop_pa;	
	public TextMesh paut;
	private bool waterkill=false;

	private int pers=0;
	/// <summary>
	/// Frames left before another bounce sound may play after death.
	/// </summary>
	private int colt = 0;
	public int coins = 0;
	public float tik360 = 0f;
	public float tik3602 = 0f;
	public int tik = 0;
	/// <summary>
	/// Approximate distance moved per frame in a hop; the hop's frame count t is hop length divided
	/// by this.
	/// </summary>
	private float shag = 0.23f;
	/// <summary>
	/// Divisor for background motion, so the background moves at half the camera's vertical rate.
	/// </summary>
	private float a5 = 2f;
	/// <summary>
	/// Horizontal offset of the left and right lanes from center.
	/// </summary>
	private float sh = 1.8f;
	public int perk = 1;
	public float tik2 = 0f;
	private int perk2 = 1;
	public float tik3 = 50f;
	private int perk3 = 1;
	/// <summary>
	/// Layout keyed by platform index: pt picks template platform0 or platform1, smx and smy are
	/// jitter, scx and scy are scale (a negative scx mirrors the sprite).
	/// </summary>
	private Dictionary<int, int> pt = new Dictionary<int, int>();
	public Dictionary<int, float> smx = new Dictionary<int, float>();
	public Dictionary<int, float> smy = new Dictionary<int, float>();
	public Dictionary<int, float> scx = new Dictionary<int, float>();
	public Dictionary<int, float> scy = new Dictionary<int, float>();
	/// <summary>
	/// Per index, 10 if a coin sits on that platform (the mobstr[10] template), else 0.
	/// </summary>
	private Dictionary<int, int> coi = new Dictionary<int, int>();

	/// <summary>
	/// Maps hazard codes 1 to 3 and coin code 10 to template names and instance name prefixes;
	/// Start fills only these four slots.
	/// </summary>
	private string[] mobstr = new string[30];
	/// <summary>
	/// Per-index hazard code, 0 for none; mobsmx and mobsmy hold its offsets.
	/// </summary>
	private Dictionary<int, int> mob = new Dictionary<int, int>();
	public Dictionary<int, float> mobsmx = new Dictionary<int, float>();
	public Dictionary<int, float> mobsmy = new Dictionary<int, float>();
	/// <summary>
	/// Lane per index: 0 left, 1 center, 2 right.
	/// </summary>
	private Dictionary<int, int> rnd = new Dictionary<int, int>();
	/// <summary>
	/// Per-index bonus template number (Bonus_1 or Bonus_2), 0 for none.
	/// </summary>
	private Dictionary<int, int> bonus = new Dictionary<int, int>();
	private int t = 0;//остаток кадров анимации смены платформ
	public int stim=0;
	GameObject[] mas;

	private int stage = 0; //текущая платформа
	private bool md = false; // считалась ли координата смены платформ?

	private float r = 0f;//длина траектории смены платформ
	private float h = 0f;//высота траектории оно же
	private float ang = 0f;//угол для синуса
	private float cas = 0f;//смещение по высоте для камеры

	//переменные
	Vector3 pos = new Vector3(0.0f,0.0f,0.0f);
	Vector3 apos = new Vector3(0.0f,0.0f,0.0f);
	public Vector3 apos2 = new Vector3(0.0f,0.0f,0.0f);
	Vector3 push = new Vector3(0.0f,0.0f,0.0f);

	private float pi = Mathf.PI;

	//компоненты
	public bool dead = false;
	private Transform cam;
	private Transform water;
	private Transform back1;
	private TextMesh scort;
	private TextMesh record;
	public TextMesh coint;
	GameObject retb;
	GameObject apple;

	//переменные перемены положения
	private int seed = 111;//если мир одинаковый то поставить одно и то же зерно 
	private int max = 0;//макс очки
	private int a10 = 8;//кол-во платформ впереди над экраном

	Transform pau;//кнопка паузы
	/// <summary>
	/// Enters the same paused state as the pause button unless time is already stopped; only
	/// Update's paused branch resumes.
	/// </summary>
	private void OnApplicationPause() { 
		if (Time.timeScale != 0f) {
			Time.timeScale = 0f;
			retb.SetActive (true);
			apple.SetActive (false);
			paut.text = Global.lang ["PAUSED"];
			paubtn.GetComponent<SpriteRenderer> ().sprite = dop_pl;
		}
	}

	GameObject lamp;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1f;
		lamp = GameObject.Find ("lamp");

		Global.backLevel = "Menu";
		if (Global.WriteDash) ID = getUniqueID ();
		if (Global.prem) if (GameObject.Find ("AdMobPlugin") != null) { 
						GameObject.Find ("AdMobPlugin").active = false; 
				}
		// Each load of this scene adds one to the saved loser count.
		los = PlayerPrefs.GetInt ("loser"); 
		los++; 
		PlayerPrefs.SetInt ("loser", los);
		PlayerPrefs.Save ();
		btns = GameObject.Find ("sound_btn").transform;
		if (Global.soundOn) {
			btns.GetComponent<SpriteRenderer>().sprite=GameObject.Find ("sound_on").GetComponent<SpriteRenderer>().sprite;
		} else {
			btns.GetComponent<SpriteRenderer>().sprite=GameObject.Find ("sound_off").GetComponent<SpriteRenderer>().sprite;
		}
		max = PlayerPrefs.GetInt ("MAX");
		coins = PlayerPrefs.GetInt ("COINS");
		pers = PlayerPrefs.GetInt ("Pers");
		// Character choice sets body mass; a value outside 0 to 5 leaves the prefab's mass.
		switch (pers) {
		case 0:
			GetComponent<Rigidbody2D>().mass=0.62f;
			break;
		case 1:
			GetComponent<Rigidbody2D>().mass=0.85f;
			break;
		case 2:
			GetComponent<Rigidbody2D>().mass=0.47f;
			break;
		case 3:
			GetComponent<Rigidbody2D>().mass=0.55f;
			break;
		case 4:
			GetComponent<Rigidbody2D>().mass=1.2f;
			break;
		case 5:
			GetComponent<Rigidbody2D>().mass=0.7f;
			break;
		}

		cam = GameObject.Find ("Main Camera").transform;
		water = GameObject.Find ("Water").transform;
		back1 = GameObject.Find ("Back1").transform;
		scort = GameObject.Find ("score").GetComponent<TextMesh>();
		record = GameObject.Find ("record").GetComponent<TextMesh>();
		coint = GameObject.Find ("coint").GetComponent<TextMesh>();

		pau = GameObject.Find ("pause_btn").transform;
		retb = GameObject.Find ("back_btn");
		apple = GameObject.Find ("apple_btn");
		paut = GameObject.Find ("PAU").GetComponent<TextMesh>();
		retb.SetActive (false);
		paut.text=string.Empty;

		// Projects the top-right screen corner into world space and sets the pause button 0.6
		// units inside it; parenting it to the camera keeps it there as the camera climbs.
		pos.x=Screen.width;
		pos.y=Screen.height;
		pos.z=0f;
		pos=Camera.main.ScreenToWorldPoint(pos);
		pos.x=pos.x-0.6f;
		pos.y=pos.y-0.6f;
		pos.z=-3f;
		pau.position=pos;
		pau.SetParent (Camera.main.transform);

		// Mirrors the coin counter and best-score text to the left at the same distance from
		// center.
		pos=coint.transform.position;
		pos.x=-pau.position.x;
		coint.transform.position=pos;
		pos=record.transform.position;
		pos.x=-pau.position.x-0.45f;
		record.transform.position=pos;

		mobstr [1] = "mob";
		mobstr [2] = "mob2";
		mobstr [3] = "holes";
		mobstr [10] = "coin";

		seed = 111;
		// Resets the global Random state; gena also reseeds per index, so the platform layout
		// repeats from run to run.
		Random.seed = seed;
		stage = 0;

		coint.text = "x "+coins;
		scort.text=Global.lang["Score"] + " "+ stage + " "+ Global.lang["Score"];
		record.text=Global.lang["Best"] + " "+ max;

		// gena clamps the start to -2, so indices -2 to 7 are filled here.
		gena (stage-3, stage + a10);//создание платформ в массивах до базовой платформы

		// The player stands 0.07 below the platform's y, the same landing height used after each
		// hop.
		if (rnd [stage] == 0) pos.x = -sh-smx[stage];
		if (rnd [stage] == 1) pos.x = 0+smx[stage];
		if (rnd [stage] == 2) pos.x = sh+smx[stage];
		pos.y = (stage*1.7f)+smy[stage]-0.07f;
		pos.z = -1f;
		transform.position = pos;

		apos.x=0f;
		apos.y=(stage*1.7f)+2.6f;
		apos.z=-10f;
		cam.position=apos;

		apos.x=0f;
		apos.y=(stage/a5)*1.7f;
		apos.z=2f;
		back1.position=apos;

		// createplat does nothing for -3 and spawns only extras, not platforms, for -2 and -1.
		for (int i = stage-3; i < stage + a10; i++) createplat (i); //создание платформ на экране
	}
	
	// Update is called once per frame
	void Update () {
		// Gameplay advances only at full time scale; any other scale goes to the else branch,
		// which only checks for unpausing.
		if (Time.timeScale == 1f) {
		if (tiwa > 0) tiwa--;
		// Example with t10 = 152: BIG sets timb to 152 and scale starts at 1; at timb 142 it
		// reaches 1 + 10/15 ≈ 1.67, stays there until timb is 10, then shrinks by 1/15 per frame.
		if (timb > 0) {//если работает бонус шарика то постоянно задается размер шара
			if (Mathf.Abs (t10 - timb) <= 10) {
				apos.x = 1f + Mathf.Abs (t10 - timb) / 15f;
				apos.y = 1f + Mathf.Abs (t10 - timb) / 15f;
				apos.z = 1f;
				transform.localScale = apos;		
			}
			if (timb <= 10) {
				apos.x = 1f + Mathf.Abs (timb) / 15f;
				apos.y = 1f + Mathf.Abs (timb) / 15f;
				apos.z = 1f;
				transform.localScale = apos;		
			}
			timb--;//контроль времени
			// Restores normal size on the frame the countdown reaches zero.
			if (timb == 0) {//время усмещения бонуса достигло, возвращение нормального размера
				GetComponent<Rigidbody2D>().isKinematic=false;
				apos.x=1f;
				apos.y=1f;
				apos.z=1f;
				transform.localScale=apos;
			}
		}

		if (colt > 0) colt--;
		// Two slowly rising counters, each wrapped back to 0 at 360000.
		tik360 = tik360 + 0.1f;
		if (tik360 >= 360000f) {
			tik360 = 0f;
		}
		tik3602 = tik3602 + 0.14f;
		if (tik3602 >= 360000f) {
			tik3602 = 0f;
		}
		// tik, tik2 and tik3 bounce between about -100 and 100, stepping 2, 2.6 and 2.6 per frame,
		// with perk, perk2 and perk3 holding the direction; they stop moving after death.
		if (!dead) tik = tik + perk*2;
		if (tik > 100) {
			perk = -1;
		}
		if (tik < -100) {
			perk = 1;
		}
		if (!dead) tik2 = tik2 + perk2*2.6f;
		if (tik2 > 100f) {
			perk2 = -1;
		}
		if (tik2 < -100f) {
			perk2 = 1;
		}
		if (!dead) tik3 = tik3 + perk3*2.6f;
		if (tik3 > 100f) {
			perk3 = -1;
		}
		if (tik3 < -100f) {
			perk3 = 1;
		}

		// After death, sinking 0.35 below the water surface plays the splash once and turns the
		// collider off, so the body falls through.
		if (transform.position.y < water.position.y-0.35f) {
			if (dead && !waterkill) {
				transform.GetComponent<PolygonCollider2D>().enabled = false;
				playS (8, 8, 0.15f, 0.7f, 1.1f);
				waterkill = true;
			}
		}

		if (Input.GetKey(KeyCode.Mouse0)) {//кнопка мыши/тачскрина
			 
			apos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
			// Holding in the top-right zone pauses only on the press frame, but goto skips hop
			// setup on every held frame.
			if (apos.x > (pau.position.x - 0.9f)) {
				if (apos.y > (pau.position.y - 0.8f)) {				
						if (apos.y > (pau.position.y - 0.8f)) if (Input.GetKeyDown(KeyCode.Mouse0)) {
							Time.timeScale = 0f;
							retb.SetActive (true);
							apple.SetActive (false);
							paut.text = Global.lang ["PAUSED"];
							paubtn.GetComponent<SpriteRenderer> ().sprite = dop_pl;
						}
						goto nous;
				}
			}
			// md makes the hop computed once; taps during a hop are ignored until landing clears
			// md.
			if (md == false) {
				playS (0,0,0.2f,0.82f, 0.93f);
				if (rnd [stage] == 0)
					pos.x = -sh-smx[stage];
					if (rnd [stage] == 1)
						pos.x = 0+smx[stage];
				if (rnd [stage] == 2)
					pos.x = sh +smx[stage];
				pos.y = (stage*1.7f)+smy[stage];
				pos.z = -1f;

				if (rnd [stage + 1] == 0)
					push.x = -sh-smx[stage+1];
					if (rnd [stage + 1] == 1)
						push.x = 0+smx[stage+1];
					if (rnd [stage + 1] == 2)
						push.x = sh +smx[stage+1];
				push.y = ((stage + 1)*1.7f)+smy[stage+1]-0.07f;
				push.z = -1f;
				// With zero jitter, from (-1.8, 0) to (0, 1.63): r ≈ 2.43, h ≈ 10.6, t = 11. push
				// becomes the per-frame step (start - target)/11, ang = π/12, and the camera rises
				// 1.7/11 per frame, one platform spacing in total.
				r = (push - pos).magnitude;//длина траектории смены платформ
				push = pos - push;

				h = r / shag;
				t = Mathf.RoundToInt (h);
				push = push / t;//t times
				ang = pi / (t + 1);//углы или сколько платформ еще осталось
				cas=1.7f/t;
				md = true;
			}
		}
		nous:
		if (md == true && !dead){//после нажатия подсчет сделан теперь анимация и смена
			// Each frame moves 1/t of the way. The extra -cos(ang·t)/5.8 is positive early and
			// negative late and sums to about zero, so the path arcs up and still lands at the
			// target height.
			if (t > 0) {
				transform.rotation=Quaternion.Euler( 0, 0, 0);
				pos = pos - push;
				pos.y = pos.y - Mathf.Sin (ang * t + pi / 2)/5.8f;
				pos.z = -1f;
				transform.GetComponent<Rigidbody2D>().MovePosition(pos);
				t--;

				apos=cam.position;
				apos.x=0f;
				apos.y= apos.y + cas;
				apos.z=-10f;
				cam.position=apos;

				apos=back1.position;
				apos.x=0f;
				apos.y=apos.y + cas/a5;
				apos.z=2f;
				back1.position=apos;
			} else {
				// Landing frees index stage-3, generates and spawns index stage+a10, and only then
				// advances stage, because clear and gena read the old stage value.
				clear ();//очистка критических массивов
				gena (stage + a10, stage + a10+1);//создание платформ в массивах до базовой платформы
				createplat (stage + a10);
					stage++;
					scort.text=Global.lang["Score"] + " "+ stage + " "+ Global.lang["Score"];    
					// A new best is saved with the time since level load to one decimal place; rec
					// marks the run so a death can post the record.
					if (stage > max) {
						max = stage; 
						PlayerPrefs.SetInt ("MAX", max);
						PlayerPrefs.SetString ("TIMAS", string.Empty + (float.Parse (Time.timeSinceLevelLoad.ToString ("#.#"))));
						PlayerPrefs.Save ();
						Global.max = max;
						rec = true;
					}
					record.text=Global.lang["Best"] + " "+ max;

					if (rnd [stage] == 0)
						push.x = -sh-smx[stage];
					if (rnd [stage] == 1)
						push.x = 0+smx[stage];
					if (rnd [stage] == 2)
						push.x = sh +smx[stage];
					// Snaps y to the new platform's landing height.
					pos.y = (stage*1.7f)+smy[stage]-0.07f;
					pos.z = -1f;
					transform.GetComponent<Rigidbody2D>().MovePosition(pos);

					transform.GetComponent<Rigidbody2D>().freezeRotation=true;
					transform.rotation=Quaternion.Euler( 0, 0, 0);
					transform.GetComponent<Rigidbody2D>().freezeRotation=false;

					apos.x=0f;
					apos.y=(stage*1.7f)+2.6f;
					apos.z=-10f;
					cam.position=apos;

					apos.x=0f;
					// The background also jumps 6.8 for each step of RoundToInt(stage/8f); at
					// stage 16 it sits at 16/2·1.7 + 2·6.8 = 27.2.
					apos.y=(stage/a5)*1.7f+Mathf.RoundToInt(stage/8f)*6.8f;
					apos.z=2f;
					back1.position=apos;
					md=false;
			}
		}
		}
		else {
			// While paused, a press near the pause button resumes; the y threshold here is 0.7,
			// against 0.8 for pausing.
			if (Input.GetKeyDown(KeyCode.Mouse0)) {//кнопка мыши/тачскрина
				
				apos=Camera.main.ScreenToWorldPoint(Input.mousePosition);
				if (apos.x > (pau.position.x - 0.9f)) {
					if (apos.y > (pau.position.y - 0.7f)) {
							retb.SetActive (false);
							apple.SetActive (true);
							paut.text = string.Empty;
							paubtn.GetComponent<SpriteRenderer> ().sprite = dop_pa;
							Time.timeScale = 1f;
					}
				}
			}
		}
	}
	/// <summary>
	/// Frees one index per landing, stage-3, since the loop runs once. Everything hinges on finding
	/// Plat_p, so indices -2 and -1, which never get a platform object, keep their entries. Coins
	/// and bonuses are checked for existence first because a collected coin is already destroyed.
	/// </summary>
	void clear(){//очистка лишних объектов из массивов, которые больше никогда не встретятся за столько кадров игры
		int behind = stage - 3;
		if (behind >= -2) {
			for (int p = behind; p < behind + 1; p++) {
				Transform tr = null;
				if (GameObject.Find ("Plat_" + p) != null) {
					tr = GameObject.Find ("Plat_" + p).transform;
					Destroy (tr.gameObject);
					pt.Remove (p);
					smx.Remove (p);
					smy.Remove (p);
					scx.Remove (p);
					scy.Remove (p);
					if (mob [p] > 0) {
						tr = GameObject.Find (mobstr [mob [p]] + "_" + p).transform;
						Destroy (tr.gameObject);
					}
					mob.Remove (p);
					mobsmx.Remove (p);
					mobsmy.Remove (p);

					if (coi [p] > 0) if (GameObject.Find (mobstr [coi [p]] + "_" + p) != null) {
							tr = GameObject.Find (mobstr [coi [p]] + "_" + p).transform;
							Destroy (tr.gameObject);
						}
					coi.Remove (p);

					if (bonus [p] > 0) if (GameObject.Find ("Bonus_" + p) != null) {
							tr = GameObject.Find ("Bonus_" + p).transform;
							Destroy (tr.gameObject);
						}
					bonus.Remove (p);


				}
			}
		}
	}

	/// <summary>
	/// Spawns the scene objects for one index that gena has filled, using the names clear later
	/// looks up. Platforms start with colliders off; this script turns them on only at death.
	/// </summary>
	void createplat(int i){//создание платформы по номеру
		if (i >= 0) {
			Transform template = GameObject.Find ("platform" + pt [i]).transform;
			Transform copy = Instantiate (template);
			copy.GetComponent<PolygonCollider2D>().enabled = false;
			copy.name = "Plat_" + i;
			if (rnd [i] == 0)
				apos.x = -sh - smx [i];
			if (rnd [i] == 1)
				apos.x = 0 + smx [i];
			if (rnd [i] == 2)
				apos.x = sh + smx [i];
			apos.y = i * 1.7f + smy [i];
			apos.z = 0f;
			copy.position = apos;
			apos.x = scx [i];
			apos.y = scy [i];
			apos.z = 1f;
			copy.localScale = apos;

		}

		if (i >= -2) {
			if (mob [i] > 0) {
				Transform template = GameObject.Find (mobstr [mob [i]]).transform;
				Transform copy = Instantiate (template);
				copy.GetComponent<MobSC> ().TYPE = mob [i];
				copy.GetComponent<MobSC> ().num = i;
				copy.name = mobstr [mob [i]] + "_" + i;
				if (rnd [i] == 0)
					apos.x = -sh - smx [i];
				if (rnd [i] == 1)
					apos.x = 0 + smx [i];
				if (rnd [i] == 2)
					apos.x = sh + smx [i];
				// A type 2 hazard uses its stored x between two lanes instead of the platform's
				// lane x.
				if (mob [i] == 2) {
					apos.x = mobsmx [i];
				}
				apos.y = i * 1.7f + mobsmy [i] + smy [i];
				apos.z = -1.5f;
				copy.position = apos;

				// A type 3 hazard sits just below the platform top, sized like the platform but
				// never mirrored.
				if (mob [i] == 3) {
					apos.y = i * 1.7f + smy [i] - 0.08f * scy [i];
					apos.z = -0.5f;
					copy.position = apos;
					apos.x = Mathf.Abs (scx [i]);
					apos.y = scy [i];
					apos.z = 1f;
					copy.localScale = apos;
				}
			}

			if (coi [i] > 0) {
				Transform template = GameObject.Find (mobstr [coi [i]]).transform;
				Transform copy = Instantiate (template);
				// TYPE 1 makes OnCollisionEnter2D count this object as a coin.
				copy.GetComponent<CoinSC> ().TYPE = 1;
				copy.name = mobstr [coi [i]] + "_" + i;
				if (rnd [i] == 0)
					apos.x = -sh - smx [i];
				if (rnd [i] == 1)
					apos.x = 0 + smx [i];
				if (rnd [i] == 2)
					apos.x = sh + smx [i];
				apos.y = i * 1.7f + smy [i] + 0.132f;
				apos.z = -0.5f;
				copy.position = apos;
			}



			if (bonus [i] > 0) {
				Transform template = GameObject.Find ("Bonus_" + bonus [i]).transform;
				Transform copy = Instantiate (template);
				copy.GetComponent<Bonus_MoveSC> ().num = i;
				copy.name = "Bonus_" + i;
				apos.x = 0;
				// Random.value here depends on whichever seed was set last, so bonus height is not
				// fixed by the layout seed.
				apos.y = i * 1.7f + Random.value;
				apos.z = -0.5f;
				copy.position = apos;
			}
		}
	}

	void OnCollisionEnter2D (Collision2D coll) {
		if (dead && colt <= 0) {
			// Bounce volume scales with speed: at velocity 10 it is 0.2, and it is capped at 0.39.
			float volume = GetComponent<Rigidbody2D>().velocity.magnitude / 50f;
			if (volume > 0.39)
				volume = 0.39f;
			playS (5, 5, volume, 0.4f, 0.5f);
			colt = 4;
		}

		if (dead == false) {
			CoinSC cn = coll.gameObject.GetComponent<CoinSC> ();
			MobSC mb = coll.gameObject.GetComponent<MobSC> ();
			WaterSC wt = coll.gameObject.GetComponent<WaterSC> ();

			// good is cleared before anything else, so a second contact with the same pickup
			// counts nothing.
			if (cn != null) if (cn.good) {
					cn.good = false;
					int spetype = cn.TYPE;
					Destroy (coll.gameObject);
					if (spetype == 1) {
						playS (3, 3, 0.7f, 0.85f, 1.17f);
						// Toggling kinematic and frozen rotation around the reset leaves the body
						// upright after a pickup.
						GetComponent<Rigidbody2D>().isKinematic = true;
						GetComponent<Rigidbody2D>().freezeRotation=true;
						transform.rotation=Quaternion.Euler( 0, 0, 0);
						GetComponent<Rigidbody2D>().freezeRotation=false;
						GetComponent<Rigidbody2D>().isKinematic = false;
						// A coin adds 1, or 5 when Global.prem is set, and the total is saved at
						// once.
						if (!Global.prem) {
							coins++;
						} else {
							coins = coins + 5;
						}
						PlayerPrefs.SetInt ("COINS", coins);
						PlayerPrefs.Save ();
						coint.text = "x "+coins;
					}
					if (spetype == 2) {//бонус увеличения
						BIG();
					}

					if (spetype == 3) {//лёд
					// Ice gives its effect only when the enlargement bonus is not active;
					// otherwise it plays a different sound only.
					if (timb <= 0) {
						playS (11, 11, 0.28f, 0.9f, 1.1f);
						GetComponent<Rigidbody2D>().isKinematic = true;
						GetComponent<Rigidbody2D>().freezeRotation=true;
						transform.rotation=Quaternion.Euler( 0, 0, 0);
						GetComponent<Rigidbody2D>().freezeRotation=false;
						GetComponent<Rigidbody2D>().isKinematic = false;
						tiwa = tiwa + t20;
					}
					else {
						playS (5, 5, 0.6f, 1.22f, 1.4f);
					}
					}
				}



			if (mb != null || wt != null) {
				if (wt != null) {
					playS (8, 8, 0.15f, 0.7f, 1.1f);

				} else {
					playS (5, 5, 0.8f, 0.88f, 1.18f);
				}
				// Death turns the water collider off and makes every tagged platform solid and
				// static, so the body tumbles onto them; coins are frozen too.
				if (timb <= 0) {
					dead = true;
					water.GetComponent<BoxCollider2D>().enabled = false;
					mas = GameObject.FindGameObjectsWithTag ("PLATFORM"); 
					for (int p = 0; p < mas.Length; p++) {
						mas [p].GetComponent<PolygonCollider2D>().isTrigger = false;
						mas [p].GetComponent<Rigidbody2D>().isKinematic = true;
						mas [p].GetComponent<PolygonCollider2D>().enabled = true;
					}
					mas = GameObject.FindGameObjectsWithTag ("COINS"); 
					for (int p = 0; p < mas.Length; p++) {
						mas [p].GetComponent<Rigidbody2D>().isKinematic = true;
						mas [p].GetComponent<CoinSC>().enabled = false;
					}
					Transform other = coll.gameObject.transform;
					apos = transform.position - other.position;
					apos.Normalize ();
					apos2 = apos;
					apos.z = 0;
					// Knockback points from the hit object's center toward the player. Standing
					// still, y is forced to 0.2 with force 42 to 60; mid-hop, the force is 25 to
					// 30. Water sets the player as a trigger so it sinks instead.
					if (wt == null) {
						if (t <= 0) {
							apos.y = 0.2f;
							GetComponent<Rigidbody2D>().AddForce (apos * (42 + Random.value * 18));
						} else {
							GetComponent<Rigidbody2D>().AddForce (apos * (25 + Random.value * 5));
						}
					} else {
						GetComponent<PolygonCollider2D>().isTrigger = true;
					}
					GetComponent<Rigidbody2D>().gravityScale = 1.5f;
					// If NOREGA is 1, rec is cleared, but Connect still starts when
					// Global.WriteDash is set.
					if (rec) {
						if (PlayerPrefs.GetInt ("NOREGA") == 1) {
							rec = false;
						}
						if (Global.WriteDash
							) {
							StartCoroutine (Connect ());
						}
					}
					// Every fifth run (los 5, 10, …) with no new record goes to the ad path unless
					// Global.prem is set; all other cases reload after 3.5 seconds.
					if (los % 5 == 0 && !rec) {
						if (!Global.prem) {
							reka ();
						} else {
							Invoke ("loser",3.5f);
						}
					} else {
						Invoke ("loser",3.5f);
					}
					rec = false;
				} else {
					// While enlarged, the player survives and throws the hazard away instead: 4300
					// to 4783 force mid-hop, 1000 to 1283 at rest. The hazard then becomes a
					// trigger with its script disabled.
					GetComponent<Rigidbody2D>().isKinematic = true;
					if (mb != null) {
						if (mb.TYPE == 2) {
							mb.dop.SetParent (null);
							Destroy (mb.dop.gameObject, 15);
						}
						Transform other = coll.gameObject.transform; 
						apos = transform.position - other.position; 
						apos.Normalize ();
						mb.GetComponent<Rigidbody2D>().isKinematic = false;
						mb.GetComponent<Rigidbody2D>().gravityScale = 2f;
						if (t > 0) { 
							mb.GetComponent<Rigidbody2D>().AddForce (-apos * (4300 + Random.value * 483)); 
						} else {
							mb.GetComponent<Rigidbody2D>().AddForce (-apos * (1000 + Random.value * 283)); 
						}
						mb.GetComponent<PolygonCollider2D>().isTrigger = true;
						mb.enabled = false;
					}
					GetComponent<Rigidbody2D>().isKinematic = false;
				}
			}
		}
	}
	/// <summary>
	/// Reloads the level unless Connect has shown the record panel.
	/// </summary>
	void loser(){
		if (!oko) { Application.LoadLevel ("Level1"); }
	}

	/// <summary>
	/// Fills layout entries for indices a1 up to b1 - 1, with a1 clamped to -2.
	/// </summary>
	void gena(int a1, int b1){//создание платформ в массивах до базовой платформы
		float gd = 0f;
		bool na = false;
		if (a1 < -2)
			a1 = -2;
		for (int i = a1; i < b1; i++) {
			// Seeding each index with i+695 makes its lane, jitter and hazards the same whatever
			// order indices are generated in.
			Random.seed = seed = i+695;
			if (!bonus.ContainsKey (i))
				bonus.Add (i, 0);
			if (!rnd.ContainsKey (i))
				rnd.Add (i, 0);
			// The lane roll gives about 1/4 left, 1/2 center and 1/4 right; rerolling makes sure a
			// lane never repeats the previous one.
			rnd [i] = Mathf.RoundToInt (Random.value * 2);//0 1 2
			if (i >= 1 && rnd.ContainsKey (i - 1)) {//чтобы 2 одинаковых подряд не были
				while (rnd [i - 1] == rnd [i])
					rnd [i] = Mathf.RoundToInt (Random.value * 2);
			}
			if (!pt.ContainsKey (i))
				pt.Add (i, 0);
			pt [i] = Mathf.RoundToInt (Random.value);
			if (!smx.ContainsKey (i))
				smx.Add (i, 0f);
			// Side lanes shift up to ±0.6 outward or inward; the center lane gets no x jitter.
			smx [i] = ((Random.value * 2) - 1) *0.6f;
			if (rnd [i] == 1)
				smx [i] = 0f;
			if (!smy.ContainsKey (i)) smy.Add (i, 0f);
			smy [i] = ((Random.value * 2) - 1)/2.1f;
			if (!scx.ContainsKey (i))
				scx.Add (i, 0f);
			// Scale is 0.8 to 1.2 on each axis, and x is negated half the time to mirror the
			// platform.
			scx [i] = 0.8f + (Random.value / 2.5f);
			if (!scy.ContainsKey (i))
				scy.Add (i, 0f);
			scy [i] = 0.8f + (Random.value / 2.5f);
			if (Random.value < 0.5f)
				scx [i] = scx [i] * (-1);
			if (!mob.ContainsKey (i))
				mob.Add (i, 0);
			if (!mobsmx.ContainsKey (i))
				mobsmx.Add (i, 0f);
			if (!mobsmy.ContainsKey (i))
				mobsmy.Add (i, 0f);
			if (!coi.ContainsKey (i))
				coi.Add (i, 0);
			// Hazard chance grows with height: 0.45 + i/45 gives 0.67 at i = 10 and reaches the
			// 0.92 cap from i = 22.
			if (i > 3) {//ЕСЛИ ОПАСНОСТЬ СЛУЧАЙНОСТИ БЕЗУСЛОВНО по номеру платформы понижать порог а можно и без условий тоже яснен по номеру
				gd = 0.45f + i / 45f;
				if (gd > 0.92f)
					gd = 0.92f;
				na = Random.value <= gd;
				if (na) {
					// gd is reused as a kind roll, 0 to 5: 0 to 3 try type 1, 4 tries type 2, 5
					// gives type 3.
					gd = Mathf.RoundToInt (Random.value * 5);//ДЛЯ ОПАСНОСТЕЙ СЛУЧАЙНЫХ четкое количество видов не ОПАСНОСТЕЙ в единицу измерения
					// Type 1 is skipped when index i-4 also has type 1.
					if (mob.ContainsKey (i - 4) && gd <= 3 && mob [i - 4] != 1 && i > 3) {
						mob [i] = 1;
						if (rnd [i] == 0)
							apos.x = -sh - smx [i];
						if (rnd [i] == 1)
							apos.x = 0 + smx [i];
						if (rnd [i] == 2)
							apos.x = sh + smx [i];
						mobsmx [i] = apos.x + (Random.value * 2 - 1) * 0.3f;
						// Vertical offset is 0.2, 1.03 or 1.86; above index 220 it is 0.2, 0.63 or
						// 1.06.
						mobsmy [i] = Mathf.RoundToInt (Random.value * 2) * 0.83f + 0.2f;
						if (i > 220) {
							mobsmy [i] = Mathf.RoundToInt (Random.value * 2) * 0.43f + 0.2f;//т.е. чем раньше тем медленней в столько то раз
						}
						// Above 240, the pattern 2, 1, 1 on the three previous indices turns this
						// one into type 3.
						if (i > 240 && mob [i - 3] == 2 && mob [i - 2] == 1 && mob [i - 1] == 1) {
							mob [i] = 3;//подставляем под полет лазера на другую сторону опасность и с этого места она тоже пропадает
						}
					}
					if (mob.ContainsKey (i - 2) && rnd.ContainsKey (i - 1) && gd == 4 && mob [i - 2] != 2 && i >= 5) {
						mob [i] = 2;
						if (rnd [i] == 0)
							apos.x = -sh - smx [i];
						if (rnd [i] == 1)
							apos.x = 0 + smx [i];
						if (rnd [i] == 2)
							apos.x = sh + smx [i];
						if (rnd [i - 1] == 0)
							apos.y = -sh - smx [i];
						if (rnd [i - 1] == 1)
							apos.y = 0 + smx [i];
						if (rnd [i - 1] == 2)
							apos.y = sh + smx [i];
						// If the two lanes are less than 1.68 apart, it becomes type 3 (65%) or
						// nothing.
						if (Mathf.Abs (apos.x - apos.y) < 1.68f) {
							if (Random.value <= 0.65f) {
								mob [i] = 3;//подставляем под дырку при низкой разности особенность с ямой
							} else {
								mob [i] = 0;
							}
						}
						// Both branches give the midpoint, ±1/16; lanes at -2.1 and 2.1 put the
						// hazard near 0.
						if (apos.x > apos.y) {
							mobsmx [i] = apos.y + Mathf.Abs (apos.x - apos.y) / 2;
						} else {
							mobsmx [i] = apos.x + Mathf.Abs (apos.x - apos.y) / 2;
						}
						mobsmx [i] = mobsmx [i] + (Random.value * 2 - 1) / 16f;
						mobsmy [i] = 0;
						// Two type 2 hazards less than 1.7 apart in x on consecutive indices are
						// not kept: this one becomes type 3 (72%) or nothing.
						if (mob [i - 1] == 2 && Mathf.Abs (mobsmx [i] - mobsmx [i - 1]) < 1.7f) {
							if (Random.value <= 0.72f) {
								mob [i] = 3;
								//на одном направлении два лазера слишком близко
							} else {
								mob [i] = 0;
							}
						}
						// A type 1 hazard two indices back that is already spawned is moved
						// off-screen.
						if (mob [i - 2] == 1) {
							apos.x = -100;
							apos.y = -100;
							apos.z = 3;
							if (GameObject.Find ("mob_" + (i - 2)) != null) GameObject.Find ("mob_" + (i - 2)).transform.position = apos;//вырвали лазер окружнотти из под него
						}
					}
					if (gd == 5f && i > 8) {
						mob [i] = 3;
					}
				}
			}
			if (mob [i] == -1) mob [i] = 0;

			//бонусы
			if (i > 25) {
				// Every 23rd index above 25 gets bonus 2 at 38%; indices 35, 60 and 97 always get
				// it.
				if (i % 23 == 0) {
					gd = 0.38f;
					if (Random.value <= gd) {
						bonus [i] = 2;
					}
				}
				if (i == 35 || i == 60 || i == 97) {
					bonus [i] = 2;
				}
			}
			if (i > 23) {
				// Every 43rd index gets bonus 1, certain up to 100 (chance 1.1) and 95% above;
				// index 24 always gets it. This runs after bonus 2, so it wins on a shared index.
				if (i % 43 == 0) {
					if (i <= 100) {
						gd = 1.1f;
					} else {
						gd = 0.95f;
					}
					if (Random.value <= gd) {
						bonus [i] = 1;
					}
				}
				if (i == 24) {
					bonus [i] = 1;
				}
			}

			if (i >= 11) { //монетки
				// Reseeding from the clock makes coin placement differ between runs; the next
				// index reseeds from i+695 before its layout. The coin chance is 0.15 + i/200,
				// capped at 0.25 from i = 20, and needs no coin at i-2.
				Random.seed = Mathf.RoundToInt (Time.realtimeSinceStartup * 1000);
				gd = 0.15f + (float)i / 200;
				if (gd > 0.25f)
					gd = 0.25f;
				na = Random.value <= gd;
				if (coi.ContainsKey (i - 2) && na && coi [i - 2] == 0) {
					coi [i] = 10;
				}
			}
		}
	}

	/// <summary>
	/// Plays one clip on a temporary AudioSource, with volume scaled by 1.2 and a random pitch
	/// between sm1 and sm2; each call here passes the same clip index twice.
	/// </summary>
	public void playS(int snd1, int snd2, float vol, float sm1, float sm2){
		if (Global.soundOn) {
			vol = vol*1.2f;
			// Reseeds the shared Random state, which changes later unseeded rolls.
			Random.seed = Mathf.RoundToInt (Random.value*Time.frameCount);
			float pitch=Random.Range(sm1,sm2);
			float clipIndex=Random.Range((float)snd1,(float)snd2);
			snd1=Mathf.RoundToInt(clipIndex);
			GameObject soundObject = new GameObject ("Temp sound " + snd1);
			AudioSource source = soundObject.AddComponent<AudioSource> ();
			source.pitch = pitch;
			source.clip = sounds [snd1];
			source.volume = vol;
			source.Play ();
			// The temporary object is destroyed after twice the clip's length.
			Destroy (soundObject, sounds [snd1].length * 2f);
		}
	}
		
	/// <summary>
	/// Whatever the ad result, restores time scale and reloads shortly after.
	/// </summary>
	private void HandleShowResult(ShowResult result)
	{
		Time.timeScale=1f;
		Invoke ("loser", 0.2f);
	}
	/// <summary>
	/// Readiness is checked again here because showka runs 3.3 seconds after reka; the placement
	/// depends on whether sound is on.
	/// </summary>
	private void showka(){
		if (Advertisement.IsReady ()) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			if (Global.soundOn) {
				Advertisement.Show ("video_ingame", options);
			} else {
				Advertisement.Show ("video_ingame_mute", options);
			}
		} else {
			Invoke ("loser",0.2f);
		}
	}
	/// <summary>
	/// Unsupported or not-ready ads go straight to the normal 3.5-second reload.
	/// </summary>
	private void reka(){
		if (!Advertisement.isSupported) {
			Invoke ("loser",3.5f);
		} else {
			if (Advertisement.IsReady ()) {
				Invoke ("showka",3.3f);
			} else {
				Invoke ("loser",3.5f);
			}
		}
	}

	/// <summary>
	/// Reads the device's android_id setting through the current activity's content resolver, via
	/// the Android JNI bridge.
	/// </summary>
	public string getUniqueID() {
		AndroidJavaClass up = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ca = up.GetStatic<AndroidJavaObject>("currentActivity");
		AndroidJavaObject resolver = ca.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaClass secure = new AndroidJavaClass("android.provider.Settings$Secure");
		string androidId = secure.CallStatic<string>("getString", resolver, "android_id");
		return androidId; }
		/// <summary>
		/// Posts ID and saved PlayerPrefs values to set_rec.php. ID is set only in Start when
		/// Global.WriteDash is on.
		/// </summary>
		IEnumerator Connect()
		{
			WWWForm form = new WWWForm();
		form.AddField ("id", ID);
		form.AddField("user",string.Empty);
		form.AddField("record",PlayerPrefs.GetInt("MAX"));
		form.AddField("time", PlayerPrefs.GetString ("TIMAS"));
		form.AddField ("en", "EN");
		form.AddField ("pers", PlayerPrefs.GetInt ("Pers"));
		form.AddField ("loser", PlayerPrefs.GetInt ("loser"));
		form.AddField ("lang", PlayerPrefs.GetString ("LANG"));
		form.AddField ("start", PlayerPrefs.GetString ("START_DATE"));
		form.AddField ("coins", PlayerPrefs.GetInt ("COINS"));
		
		WWW connect = new WWW (Global.url+"set_rec.php", form);
		yield return connect;
		
		
		Debug.Log(connect.text);
		// On REG with a best of at least 30 and NOREGA not set, oko stops the reload and the SLOY
		// panel is moved to x = 0 with the new record text.
		if (connect.text == "REG") {
			if (PlayerPrefs.GetInt ("NOREGA") != 1) {
				if (max >= 30) {
					oko = true;
					if (GameObject.Find ("SLOY") != null) {
						GameObject.Find ("text00").GetComponent<TextMesh> ().text = Global.lang ["newrec"] + " "+max+"! "+Global.lang ["inreiting"];

						pos = GameObject.Find ("SLOY").transform.position;
						pos.x = 0f;
						pos.z = -3f;
						GameObject.Find ("SLOY").transform.position = pos;
					}
				}
			}
		}



		
		
	}

	/// <summary>
	/// A repeat pickup during the bonus sets timb to t10 - 10, so scale stays at its maximum
	/// instead of growing from 1 again.
	/// </summary>
	public void BIG(){
		playS (10, 10, 0.45f, 0.82f, 0.9f);
		GetComponent<Rigidbody2D>().isKinematic=true;
		GetComponent<Rigidbody2D>().freezeRotation=true;
		transform.rotation=Quaternion.Euler( 0, 0, 0);
		GetComponent<Rigidbody2D>().freezeRotation=false;
		GetComponent<Rigidbody2D>().isKinematic=false;
		if (timb == 0) {
			timb = t10;
		} else {
			timb = t10 - 10;
		}
	}


}//мейн
