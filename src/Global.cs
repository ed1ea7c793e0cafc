/*
 * Boots the game and holds shared state that other scripts read through static fields. Start
 * restores the best score, the premium and sound flags and the rating state from PlayerPrefs, and
 * registers five purchase SKUs with OpenIAB. It then grants the daily coin bonus once per calendar
 * day by comparing a stored date string with today. It ends by loading the Lang scene when no
 * language is saved, or by calling Setlang and loading Menu. Setlang rebuilds the lang text table
 * for EN or RU and schedules a reminder notification whose delay depends on the current hour.
 */
using UnityEngine;
using System;

public class Global : MonoBehaviour {

	/// <summary>
	/// Daily bonus for non-premium players, premiumBonus for premium ones, nameBonus for a name on the
	/// leaderboard. All are also baked into texts when Setlang runs.
	/// </summary>
	public static int dailyBonus=100;
	public static int premiumBonus=300;
	public static int nameBonus=300;

	public static int applePrice=50;

	public static string language="RU";
	public static bool gotDailyBonus=false;
	public static bool WriteDash=true;
	public static bool prem=false;
	public static bool soundOn=true;
	public static int rateState;
	public static int max;
	public static string backLevel;
	/// <summary>
	/// Only Setlang fills this table, with the same keys for EN and RU. Until it runs, or after it
	/// runs with any other code, the table is empty and lookups such as lang["Best"] throw
	/// KeyNotFoundException.
	/// </summary>
	public static System.Collections.Generic.Dictionary<string, string> lang=new System.Collections.Generic.Dictionary<string, string>();
	public static string googleKey="YOUR_GOOGLE_PLAY_PUBLIC_KEY";
	public static string SKU="lot";
	public static string leaderboard ="YOUR_LEADERBOARD_ID";
	/// <summary>
	/// Start fills indices 0 to 4 only; the other slots stay null.
	/// </summary>
	public static string[] achievements=new string[30];

	public static string url="http://games.example/WaryJump/";

	void Start () {
		// GetInt returns 0 for a missing key, so a first launch reads max as 0 and leaves prem
		// false.
		max = PlayerPrefs.GetInt("MAX");
		if(PlayerPrefs.GetInt("PREM")!=0)
			prem=true;
		backLevel="Menu";
		Application.targetFrameRate = 45;
		Time.timeScale=1;
		achievements[0]="YOUR_ACHIEVEMENT_ID_0";//get10
		achievements[1]="YOUR_ACHIEVEMENT_ID_1";//get50
		achievements[2]="YOUR_ACHIEVEMENT_ID_2";//get100
		achievements[3]="YOUR_ACHIEVEMENT_ID_3";//get500
		achievements[4]="YOUR_ACHIEVEMENT_ID_4";//get1000
		// Any nonzero DisSound turns sound off; a missing key reads as 0, so sound defaults to on.
		if(PlayerPrefs.GetInt("DisSound")==0)
			soundOn=true;
		else
			soundOn=false;
		// Maps SKU+0 through SKU+4, that is lot0 to lot4, to the same names on the Google Play
		// store.
		for(int i=0;i<=4;i++){
			OnePF.OpenIAB.mapSku(SKU+i, OnePF.OpenIAB_Android.STORE_GOOGLE, SKU+i); 
			OnePF.Options options = new OnePF.Options();
			options.storeKeys.Add(OnePF.OpenIAB_Android.STORE_GOOGLE, googleKey); 
			OnePF.OpenIAB.init(options); 
		}

		rateState=	PlayerPrefs.GetInt("OZENKO");

		// This is the local date as yyyy-MM-dd. A new day is detected only by string inequality
		// with DATE, so any change of date counts, not only a later one.
		string system_date = System.DateTime.Now.ToString("yyyy-MM-dd");
		// START_DATE is written once, when the key is missing, and is not read here.
		if(PlayerPrefs.GetString("START_DATE")==string.Empty){
			PlayerPrefs.SetString("START_DATE", system_date);
		}
		if (PlayerPrefs.GetString("DATE") != system_date){
			// An empty DATE means the first launch: no bonus and no rating step, only the date is
			// stored. Example: a first run on day A stores A; a run on day B adds 100 coins (300
			// with premium) to COINS and sets gotDailyBonus; a second run on day B changes
			// nothing.
			if (PlayerPrefs.GetString("DATE") != string.Empty){
				// OZENKO moves from 0 to 1 on the first new day after install; MenuSC shows the
				// SLOY and posa layers while rateState is 1.
				if(rateState==0){
					rateState=1;PlayerPrefs.SetInt("OZENKO",rateState);}
				gotDailyBonus=true;
				if(!prem)
					PlayerPrefs.SetInt("COINS",PlayerPrefs.GetInt("COINS")+dailyBonus);
				else
					PlayerPrefs.SetInt("COINS",PlayerPrefs.GetInt("COINS")+premiumBonus);
			}
			PlayerPrefs.SetString("DATE", system_date);
			PlayerPrefs.Save();
		}

		language=	PlayerPrefs.GetString("LANG");

		// On the Lang path Setlang is not called here, so lang stays empty until something else
		// calls it.
		if(language==string.Empty){
			
			Application.LoadLevel("Lang");}
		else{
			Setlang(language);
			Application.LoadLevel("Menu");
		}


	}

	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Clears lang and refills it for "EN" or "RU" only. For any other code the table stays empty
	/// and the lang["Label notif ..."] lookup at the end throws. Returns true whenever it returns.
	/// </summary>
	public static bool Setlang(string lan){
		lang.Clear();

		if(lan=="EN"){
			lang.Add("START","Start");
			lang.Add("SHOP","Skins");
			lang.Add("Best","Best");
			lang.Add("best","best");
			lang.Add("name","name");
			lang.Add("time","time");
			lang.Add("Score","-");
			lang.Add("Unlock on","Unlock on");
			lang.Add("OK","OK");
			lang.Add("Reklama","Get coins");
			lang.Add("Buy","Buy");
			lang.Add("coins","coins");
			lang.Add("coins_many"," coins");
			lang.Add("coins_many2","coins");
			lang.Add("Get many coins","Get free coins");
			lang.Add("(Wait...)","(Waiting video end)");
			lang.Add("Video not support!","Video not support!");
			lang.Add("Loading video...","Loading video");
			lang.Add("Video completed","Video completed");
			lang.Add("Video was skipped","Video was skipped");
			lang.Add("Video failed to show","Video failed to show (check internet connection!)");
			lang.Add("Name already exists","Name already exists");
			lang.Add("Name not valid","Name not valid");
			// Bonus amounts are joined into texts when this runs; changing dailyBonus, premiumBonus,
			// nameBonus or applePrice later does not update lang until Setlang runs again.
			lang.Add("Enter name (A..z, 0..9)","Enter name\n[A..z, 0..9, -, _, @, *]\nand get +"+nameBonus+" free coins");
			lang.Add("Wary Jump | GoPlay!","Wary Jump | Go to Play!");
			lang.Add("WaryJump | My new record","WaryJump | My new record");
			lang.Add("Buy premium","Buy premium");
			lang.Add("You have premium","You have premium");
			lang.Add("Premium Version","Premium Version");
			lang.Add("LeaderBoard","Top Players");
			lang.Add("Reconnect internet...","Reconnect internet connection...");
			lang.Add("Wait internet connection","Waiting internet connection...");
			lang.Add("Unlocked","Unlocked");
			lang.Add("Unlock","Unlock");
			lang.Add("Label notif 1","Get +"+dailyBonus+" coins every day, go to play!");
			lang.Add("Label notif 2","Get +"+premiumBonus+" coins every day, go to play!");
			lang.Add("+50 coins","You got +"+dailyBonus+" free coins today");
			lang.Add("+100 coins","You got +"+premiumBonus+" free coins today");
			lang.Add("Osenko","Wanna rate app?");
			lang.Add("Yes","Yes");
			lang.Add("No","No");
			lang.Add("Later","Later");
			lang.Add("x","x");
			lang.Add("Languages","English");
			lang.Add("newrec","New record");
			lang.Add("inreiting","Go to the global\ntop and get +"+nameBonus+" coins now");
			lang.Add("PAUSED","PAUSED");
			lang.Add("Apple_txt","Need "+applePrice+" coins!\n Activate 1 time in round.");}
		if(lan=="RU"){
			lang.Add("START","СТАРТ");
			lang.Add("SHOP","Персонажи");
			lang.Add("Best","Рекорд");
			lang.Add("best","рекорд");
			lang.Add("name","имя");
			lang.Add("time","время");
			lang.Add("Score","-");
			lang.Add("OK","Принять");
			lang.Add("Buy","Купить");
			lang.Add("coins","монеты");
			lang.Add("coins_many","");
			lang.Add("coins_many2","монет");
			lang.Add("Reklama","Монеты");
			lang.Add("Get many coins","Получить монеты");
			lang.Add("(Wait...)"," (Ожидание)");
			lang.Add("Video not support!","Видео не поддерживается!");
			lang.Add("Loading video...","Загрузка видео");
			lang.Add("Video completed","Просмотрено,");
			lang.Add("Video was skipped","Пропущено,");
			lang.Add("Video failed to show","Ошибка сети!");
			lang.Add("Name already exists","Имя уже используется");
			lang.Add("Name not valid","Недопустимое имя");
			lang.Add("Enter name (A..z, 0..9)","Введите имя\n[A..z, 0..9, -, _, @, *]\nи получите +"+nameBonus+" монет");
			lang.Add("Wary Jump | GoPlay!","Wary Jump | Заходи играть!");
			lang.Add("WaryJump | My new record","WaryJump | Мой новый рекорд");
			lang.Add("Buy premium","Премиум версия");
			lang.Add("You have premium","У вас премиум");
			lang.Add("Premium Version","Премиальная версия");
			lang.Add("LeaderBoard","Рекорды");
			lang.Add("Reconnect internet...","Переподключение сети интернет...");
			lang.Add("Wait internet connection","Ожидание подключения к сети...");
			lang.Add("Unlocked","Разблокировано");
			lang.Add("Unlock","Разблокировать");
			lang.Add("Unlock on","Требуется");
			lang.Add("Label notif 1","Получай +"+dailyBonus+" монет каждый день, заходи играть!");
			lang.Add("Label notif 2","Получай +"+premiumBonus+" монет каждый день, заходи играть!");
			lang.Add("+50 coins","Вы получили +"+dailyBonus+" бесплатных монет сегодня");
			lang.Add("+100 coins","Вы получили +"+premiumBonus+" бесплатных монет сегодня");
			lang.Add("Osenko","Оценить приложение?");
			lang.Add("Yes","Да");
			lang.Add("No","Нет");
			lang.Add("Later","Позже");
			lang.Add("x","x");
			lang.Add("Languages","Русский");
			lang.Add("newrec","Новый рекорд");
			lang.Add("inreiting","Прими участие в\nобщем рейтинге и получи +"+nameBonus+" монет");
			lang.Add("PAUSED","ПАУЗА");
			lang.Add("Apple_txt","Необходимо "+applePrice+" монет!\n Можно активировать 1 раз\nза текущий раунд.");}

			// Computes the notification delay from the current hour and minute, read from two
			// separate DateTime.Now calls. Hours 10 to 21 keep 86461. At 22 and 23 the delay
			// shrinks: 23:30 gives 86461-2*3600-30*60 = 77461. From 0 to 9 it grows, and both
			// branches below use the same formula: 02:15 gives 86461+8*3600-15*60 = 114361.
			string mm = DateTime.Now.ToString("mm");
			int min;
			int.TryParse ( mm, out min);
			string hh = DateTime.Now.ToString("HH");
			int hours;
			int.TryParse ( hh, out hours);

			int time=86461;

			if(hours>21)
				time=86461-(hours-21)*3600-min*60;
			if(hours<10&&hours>3)
				time=86461+(10-hours)*3600-min*60;
			if(hours<=3)
				time=86461+(10-hours)*3600-min*60;

			Debug.Log("|"+mm+"|"+hours+"|"+time+"|");

			// Calls a Java class by name through Unity's Android bridge, so this step needs that
			// class present in the Android build.
			AndroidJavaObject notifier=new AndroidJavaObject("com.zeljkosassets.notifications.Notifier");

			// Premium players get the text naming premiumBonus.
			if(!prem)
				notifier.CallStatic("sendNotification","Wary Jump","Wary Jump",Global.lang["Label notif 1"],time);
			else
				notifier.CallStatic("sendNotification","Wary Jump","Wary Jump",Global.lang["Label notif 2"],time);
		return true;
	}

}
