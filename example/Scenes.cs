using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's scenes, as the host builds them: the objects the scripts look up by name or get from the
/// inspector, with blank placeholder sprites and sounds. Objects start in the order they are made.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Each key must match a level string given to SceneSC below (e.g. "MyDash", "Lang"), or that
	/// scene can't be reached by name.
	/// </summary>
	public static void Register() {
		Engine.scenes["Boot"] = Boot;
		Engine.scenes["Lang"] = Lang;
		Engine.scenes["Menu"] = Menu;
		Engine.scenes["Shop"] = Shop;
		Engine.scenes["Level1"] = Level1;
		Engine.scenes["MyDash"] = MyDash;
		Engine.scenes["Donate"] = Donate;
		Engine.scenes["Video"] = Video;
		Engine.scenes["Reklama"] = Reklama;
	}

	/// <summary>
	/// The parent is set first and the position after, so x, y and z are always world coordinates,
	/// never offsets from the parent; a child at y -99 under posa at -100 sits one unit above it.
	/// </summary>
	static GameObject Make(string name, float x = 0f, float y = 0f, float z = 0f, Transform parent = null) {
		var go = new GameObject(name);
		go.transform.SetParent(parent);
		go.transform.position = new Vector3(x, y, z);
		return go;
	}

	/// <summary>
	/// The placeholder sprite carries the object's name.
	/// </summary>
	static GameObject Picture(string name, float x = 0f, float y = 0f, float z = 0f, Transform parent = null) {
		GameObject go = Make(name, x, y, z, parent);
		go.AddComponent<SpriteRenderer>().sprite = new Sprite(name);
		return go;
	}

	static TextMesh Text(string name, string text = "", float x = 0f, float y = 0f, Transform parent = null) {
		// z -1 puts every text nearer the camera at z -10 than pictures made at z 0.
		TextMesh t = Make(name, x, y, -1f, parent).AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	// A label whose text is a key of Global.lang (FontSC) and a tap that loads a scene.
	static void Label(string name, string key, string level, float y) {
		// The key is also the starting text, so the label reads the key until FontSC replaces it.
		TextMesh t = Text(name, key, 0f, y);
		t.gameObject.AddComponent<FontSC>();
		t.gameObject.AddComponent<SceneSC>().level = level;
	}

	static Transform Camera() {
		GameObject cam = Make("Main Camera", 0f, 0f, -10f);
		cam.AddComponent<Camera>();
		return cam.transform;
	}

	// Empty level: back to Global.backLevel.
	static void Back() { Picture("back_btn", -2f, -4.3f).AddComponent<SceneSC>(); }

	static void Boot() {
		Camera();
		// Global gets an object of its own, named as the scripts look it up.
		Make("Global").AddComponent<Global>();
	}

	static void Lang() {
		Camera();
		Picture("EN", 0f, 1f).AddComponent<LangSC>().lan = "EN";
		Picture("RU", 0f, -1f).AddComponent<LangSC>().lan = "RU";
	}

	static void Menu() {
		Label("START", "START", "Level1", 2f);
		Label("SHOP", "SHOP", "Shop", 1f);
		Label("LeaderBoard", "LeaderBoard", "MyDash", 0f);
		Label("Reklama", "Reklama", "Reklama", -1f);
		Label("Get many coins", "Get many coins", "Video", -2f);
		Label("Premium", "Buy premium", "Donate", -3f);
		GameObject flag = Picture("flag", 2f, 4f);
		Lang_btn lb = flag.AddComponent<Lang_btn>();
		lb.EN = new Sprite("flag_EN");
		lb.RU = new Sprite("flag_RU");
		flag.AddComponent<SceneSC>().level = "Lang";
		// Objects at y -100 or -50 are out of view until a script moves them.
		Text("+50", "", 0f, -100f);
		Picture("SLOY", 0f, -100f);
		// The rate prompt, as posa's children, so that they come forward with it.
		Transform posa = Picture("posa", 0f, -100f).transform;
		Text("Osenko", "Osenko", 0f, -99f, posa).gameObject.AddComponent<FontSC>();
		string[] answers = { "Yes", "No", "Later" };
		// The answers sit at x -1.5, 0 and 1.5; TYPE is the index: 0 Yes, 1 No, 2 Later.
		for (int i = 0; i < answers.Length; i++) {
			TextMesh answer = Text(answers[i], answers[i], -1.5f + i * 1.5f, -101f, posa);
			answer.gameObject.AddComponent<FontSC>();
			answer.gameObject.AddComponent<OsenkoSC>().TYPE = i;
		}
		// Found by name; the tests expect it gone for premium.
		Make("AdMobPlugin");
		GameObject ads = Picture("ads_btn", -2f, -4f);
		ads.AddComponent<Button>();
		ads.AddComponent<UnityAdsButton>();
		Picture("share", 0f, -4f).AddComponent<ShareSC>().TYPE = 1;
		Picture("share_record", 0.8f, -4f).AddComponent<ShareSC>().TYPE = 2;
		Picture("share_fb", 1.6f, -4f).AddComponent<Share_FB>();
		Picture("share_vk", 2.4f, -4f).AddComponent<Share_VK>();
		// After the labels, so that their FontSC has run when MenuSC writes its own texts.
		Camera().gameObject.AddComponent<MenuSC>();
	}

	static void Shop() {
		Text("record", "", -2f, 4.3f);
		Text("coint", "", -2f, 4.7f);
		for (int i = 0; i < 5; i++) Text("text" + i, "", 0f, -1.5f - i * 0.5f);
		Picture("Button_buy", 0f, -4f).AddComponent<BuySC>();
		// Three tiles a row: i % 3 gives x -1.5, 0 or 1.5 and i / 3 gives y 2 or 0.2, so pers4
		// sits at (0, 0.2).
		for (int i = 0; i < 6; i++) Picture("pers" + i, -1.5f + i % 3 * 1.5f, 2f - i / 3 * 1.8f).AddComponent<MarketSC>().TYPE = i;
		// Last: Unity promises no order of Starts, so the tiles start before InitSC.
		Camera().gameObject.AddComponent<InitSC>();
	}

	static void Level1() {
		Transform cam = Camera();
		// The collider is on Water's own object, so a fall into it can be hit by name.
		Make("Water", 0f, -2.5f, -2f).AddComponent<WaterSC>().gameObject.AddComponent<BoxCollider2D>();
		Picture("fon", 0f, 0f, 2f, Make("Back1", 0f, 0f, 2f).transform).AddComponent<Rotate_fonSC>();
		// Children of the camera follow it as it climbs.
		Text("score", "", 0f, 4.5f, cam);
		Text("record", "", -2f, 4.3f, cam);
		Text("coint", "", -2f, 4.7f, cam);
		Text("PAU", "", 0f, 0f, cam);
		GameObject pause = Picture("pause_btn");
		Picture("back_btn", 0f, -1f, -3f, cam).AddComponent<SceneSC>();
		Fitto apple = Picture("apple_btn", 0f, 0f, 0f, cam).AddComponent<Fitto>();
		apple.TYPE = 1;
		apple.ax = -0.6f;
		apple.ay = 1.4f;
		GameObject sound = Picture("sound_btn", 0f, 0f, 0f, cam);
		sound.AddComponent<SoundSC>();
		Fitto fit = sound.AddComponent<Fitto>();
		fit.TYPE = 2;
		fit.ax = 0.6f;
		fit.ay = -0.6f;
		Picture("sound_on", 0f, -100f);
		Picture("sound_off", 0f, -100f);
		Make("AdMobPlugin");
		// x 100 keeps the death panel aside; the tests expect it at x 0 after a death.
		GameObject sloy = Picture("SLOY", 100f, 0f, 5f, cam);
		Text("text00", "", 100f, 1f, sloy.transform);
		Text("to_dash", "LeaderBoard", 100f, -1f, sloy.transform).gameObject.AddComponent<SceneSC>().level = "MyDash";

		// Templates: PlayerSC copies them, named by index; Set_platSC and ScinSC give them the chosen skin.
		for (int n = 0; n < 2; n++) {
			GameObject plat = Picture("platform" + n, 0f, -50f);
			plat.tag = "PLATFORM";
			plat.AddComponent<PolygonCollider2D>().isTrigger = true;
			plat.AddComponent<Rigidbody2D>().isKinematic = true;
			Set_platSC sp = plat.AddComponent<Set_platSC>();
			sp.txt = "plat";
			sp.num = n;
			// Six skin pictures per template, named plat{skin}_{template}, e.g. plat3_1.
			for (int j = 0; j < 6; j++) Picture("plat" + j + "_" + n, 0f, -50f);
		}
		Hazard("mob");
		Hazard("mob2", "laser", "line");
		Hazard("holes", "lift");
		Pickup("coin", 1);
		Pickup("Bonus_1", 3).AddComponent<Bonus_MoveSC>();
		Pickup("Bonus_2", 2).AddComponent<Bonus_MoveSC>();
		for (int j = 0; j < 6; j++) Picture("mob_" + j, 0f, -50f);

		GameObject player = Picture("Player");
		player.AddComponent<Rigidbody2D>();
		player.AddComponent<PolygonCollider2D>();
		player.AddComponent<ScinSC>();
		PlayerSC ps = player.AddComponent<PlayerSC>();
		// Each clip's index is its place in this list, e.g. sounds[0] is jump.
		string[] names = { "jump", "sound1", "sound2", "coin", "sound4", "hit", "sound6", "sound7", "splash", "sound9", "big", "ice" };
		ps.sounds = new AudioClip[names.Length];
		for (int i = 0; i < names.Length; i++) ps.sounds[i] = new AudioClip(names[i]);
		ps.paubtn = pause.transform;
		ps.dop_pl = new Sprite("play");
		ps.dop_pa = new Sprite("pause");
	}

	// A hazard template; its first child is dop (the laser or the lift), the second the laser's line.
	static void Hazard(string name, params string[] children) {
		GameObject mob = Picture(name, 0f, -50f);
		mob.AddComponent<PolygonCollider2D>();
		mob.AddComponent<Rigidbody2D>().isKinematic = true;
		MobSC sc = mob.AddComponent<MobSC>();
		foreach (string child in children) Picture(child, 0f, -50f, 0f, mob.transform);
		// Only the first child becomes dop; with no children dop stays unset.
		if (children.Length > 0) sc.dop = mob.transform.GetChild(0);
	}

	static GameObject Pickup(string name, int type) {
		GameObject go = Picture(name, 0f, -50f);
		// Pickups share the COINS tag; TYPE tells them apart: 1 the coin, 3 and 2 the bonuses.
		go.tag = "COINS";
		go.AddComponent<Rigidbody2D>().isKinematic = true;
		go.AddComponent<CoinSC>().TYPE = type;
		return go;
	}

	static void MyDash() {
		Camera();
		TextMesh info = Text("info", "", 0f, 4f);
		MyDashSC dash = Picture("reg").AddComponent<MyDashSC>();
		dash.info = info;
		dash.skin = new GUISkin();
		Row("posa");
		Row("posa_my");
		Picture("Line", 0f, -100f);
		Back();
	}

	// A leaderboard row: place, name, record and time.
	static void Row(string name) {
		GameObject row = Make(name, 0f, -100f);
		PosSC pos = row.AddComponent<PosSC>();
		// Columns at x -2, -1, 1 and 2 hold place, name, record and time.
		pos.txt0 = Text("txt0", "", -2f, -100f, row.transform);
		pos.txt1 = Text("txt1", "", -1f, -100f, row.transform);
		pos.txt2 = Text("txt2", "", 1f, -100f, row.transform);
		pos.txt3 = Text("txt3", "", 2f, -100f, row.transform);
	}

	static void Donate() {
		Camera();
		Text("coint", "", -2f, 4.7f);
		Picture("SLOY", 0f, -100f, -5f);
		for (int i = 0; i < 5; i++) {
			// Lots are stacked one unit apart, from y 2 down to -2.
			TextMesh t = Text("lot" + i, "", 0f, 2f - i);
			DonateSC d = t.gameObject.AddComponent<DonateSC>();
			d.TYPE = i;
			d.txt = t;
		}
		Back();
	}

	static void Video() {
		Camera();
		UnityAD_SC ad = Make("video").AddComponent<UnityAD_SC>();
		ad.coint = Text("coint", "", -2f, 4.7f);
		ad.info = Text("info", "", 0f, 1f);
		Picture("SLOY", 0f, -100f);
		Back();
	}

	static void Reklama() {
		Camera();
		Text("coint", "", -2f, 4.7f);
		Make("Reklama").AddComponent<ReklamaSC>();
		Picture("SLOY", 0f, -100f);
		Back();
	}
}
