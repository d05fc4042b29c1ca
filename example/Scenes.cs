/*
 * Registers with Host a builder for each scene, one of them shared by all ten levels, and each
 * builder makes the main camera first and then the scene's objects. Objects come from the helpers
 * at the end or from Host.Prefab; scripts are added and their public fields pointed at other
 * objects of the same scene. Names count as much as fields: CustomerBehaviour, DollarScript and
 * BuyResearchScript find playPause, fundsArea and nextButton by name at Start.
 */
using UnityEngine;

// The scenes that Unity's editor holds for the game, built in code: the objects, names, tags, prefabs
// and inspector values that the scripts look up. Missing art is a blank Sprite.
public static class Scenes {
	/// <summary>
	/// Entry i is registered as level id i + 1: StartingOut is 1, Mugger 5, BigLeagues 10.
	/// </summary>
	public static readonly string[] levels = { "StartingOut", "GettingStarted", "AllAboutSales", "Profitable", "Mugger", "Taxman", "RoadTrafficAccident", "ChristmasCompetition", "ShopTilYouDrop", "BigLeagues" };
	public const float levelTimeLength = 60f;

	public static void Register() {
		Host.AddScene("menuScene", menu);
		Host.AddScene("loadingScene", loading);
		Host.AddScene("levelLoadScene", levelLoad);
		Host.AddScene("researchScene", research);
		Host.AddScene("creditsScene", credits);
		for (int i = 0; i < levels.Length; i++) {
			// A fresh copy on each pass gives each lambda its own id; capturing i would read 10
			// after the loop and build level 11.
			int levelid = i + 1;
			Host.AddScene(levels[i], () => level(levelid));
		}
		Host.AddScene("Outcome", outcome);
	}

	static void menu() {
		mainCamera();
		obj("playManagerStarter", 0, 0).AddComponent<PlayManagerScript>().pm = playManager();
		label("playButton", "Play", 0, 2).gameObject.AddComponent<PlayButtonScript>().level = "levelLoadScene";
		label("researchButton", "Research", 0, 0).gameObject.AddComponent<PlayButtonScript>().level = "researchScene";
		label("creditsButton", "Credits", 0, -2).gameObject.AddComponent<PlayButtonScript>().level = "creditsScene";
		label("quitButton", "Quit", 0, -4).gameObject.AddComponent<QuitScript>();
	}

	static void loading() {
		mainCamera();
		label("loading", "Loading", 0, 0).gameObject.AddComponent<LoadingScript>().dot = sprite(Host.Prefab("dot")).transform;
	}

	static void levelLoad() {
		mainCamera();
		GameObject cover = Host.Prefab("levelCover");
		child(cover, "levelCoverText").AddComponent<TextMesh>();
		LevelBrowseScript browse = label("nextButton", "Next", 1.5f, -4).gameObject.AddComponent<LevelBrowseScript>();
		browse.pm = playManager();
		browse.levelCoverPrefab = cover.transform;
		browse.levelTitle = label("levelTitle", "", 0, 3);
		browse.levelDescription = label("levelDescription", "", 0, 1);
		PlayButtonScript start = label("startButton", "Start", 0, -2).gameObject.AddComponent<PlayButtonScript>();
		start.level = "";	// the level shown, which LevelBrowseScript keeps in persistentScript.currentLevel
		browse.startButton = start.transform;
		label("previousButton", "Previous", -1.5f, -4).gameObject.AddComponent<PreviousButtonScript>();
		back();
	}

	static void research() {
		mainCamera();
		GameObject funds = obj("globalFunds", 0, 5);
		globalFundsScript gfs = funds.AddComponent<globalFundsScript>();
		gfs.f = label("fundsText", "", -1, 5);
		gfs.b = label("bullionText", "", 1, 5);
		ResearchScript rs = label("nextButton", "Next", 1.5f, -4).gameObject.AddComponent<ResearchScript>();
		rs.researchTitle = label("researchTitle", "", 0, 3);
		rs.researchDescriptionText = label("researchDescription", "", 0, 1);
		rs.researchCostText = label("researchCost", "", 0, -1);
		rs.notEnoughFunds = label("notEnoughFunds", "Not enough funds", 0, 0).gameObject;
		// BuyResearchScript finds ResearchScript with GameObject.Find("nextButton"), so the Next
		// label must keep that name.
		rs.buyButton = label("buyButton", "Buy", 0, -2).gameObject.AddComponent<BuyResearchScript>().transform;
		rs.pm = playManager();
		rs.funds = funds.transform;
		label("previousButton", "Previous", -1.5f, -4).gameObject.AddComponent<PreviousResearchScript>();
		back();
	}

	static void credits() {
		mainCamera();
		label("webButton", "Website", 0, 0).gameObject.AddComponent<WebpageButton>().URL = "https://example.com/";
		back();
	}

	static void outcome() {
		mainCamera();
		label("outcome", "", 0, 2).gameObject.AddComponent<OutcomeScript>();
		PlayButtonScript next = label("continueButton", "Continue", 0, -4).gameObject.AddComponent<PlayButtonScript>();
		next.level = "levelLoadScene";
		next.returnFromLevel = true;	// the music that LoadingScript paused for the level plays again
	}

	/// <summary>
	/// levelid is 1 to 10; levels differ only in the extras at the end and in
	/// ObjectivesManagerScript.levelid.
	/// </summary>
	static void level(int levelid) {
		mainCamera();

		// clock and pause button, with the level's music
		TimerScript timer = sprite(obj("playPause", -3.3f, 6)).AddComponent<TimerScript>();
		// CustomerBehaviour and DollarScript find this object by the name playPause and move only
		// while its TimerScript.getPauseState() is true.
		timer.gameObject.AddComponent<AudioSource>();
		timer.levelTimeLength = levelTimeLength;
		timer.timerText = label("Timer", "", -0.5f, 6);
		// Program.Show prints a sprite's name only when it has one, so these named sprites show up
		// and the unnamed ones from sprite() do not.
		timer.playState = new Sprite { name = "play" };
		timer.pauseState = new Sprite { name = "pause" };
		timer.r = new Sprite { name = "results" };
		timer.reset = label(Host.Prefab("resetButton"), "Reset").gameObject.AddComponent<resetScript>().transform;
		timer.reset.GetComponent<resetScript>().level = "";	// the level being played
		timer.menu = label(Host.Prefab("menuButton"), "Menu").gameObject.AddComponent<backToMenuScript>().transform;
		timer.menu.GetComponent<backToMenuScript>().level = "menuScene";
		GameObject results = sprite(Host.Prefab("results"));
		results.transform.position = new Vector3(-1, 0, -3);
		ResultsScript rs = results.AddComponent<ResultsScript>();
		rs.checkBox = sprite(Host.Prefab("tick")).transform;
		rs.crossBox = sprite(Host.Prefab("cross")).transform;
		rs.OutcomeLine = label(Host.Prefab("OutcomeLine"), "");
		timer.results = results.transform;

		// the funds area banks the dollars that reach it
		GameObject fundsArea = obj("fundsArea", 2.6f, 5.6f, "fundsArea");
		// DollarScript moves collected or autocollect dollars straight to this object's position,
		// so they always end inside this radius-0.6 trigger.
		circle(fundsArea, 0.6f, true);
		// Unlike the source on playPause, this one does not start by itself.
		fundsArea.AddComponent<AudioSource>().playOnAwake = false;
		MoneyHandler mh = fundsArea.AddComponent<MoneyHandler>();
		mh.countText = label("fundsText", "", 2.6f, 6.3f);
		// The cDollar template gets CompensationDollarScript, whose Awake sets autocollect; the
		// others get DollarScript.
		mh.dollar = dollar("dollar", "Dollar").transform;
		mh.doubleDollar = dollar("doubleDollar", "Dollar").transform;
		mh.multiDollar = dollar("multiDollar", "Dollar").transform;
		mh.compensationDollar = dollar("compensationDollar", "cDollar").transform;
		// A customer template for MoneyHandler, built like the street's customers.
		mh.customer = walker(Host.Prefab("customer"), "customer", 0.4f).AddComponent<CustomerBehaviour>().transform;
		GameObject shop = sprite(Host.Prefab("shop"));
		shop.transform.position = new Vector3(0.3f, 4.5f, 0);	// the first shop's place
		circle(shop, 0.8f, true);
		mh.shop = shop.AddComponent<ShopScript>().transform;
		mh.pm = playManager();

		obj("ObjectivesManager", 0, 0).AddComponent<ObjectivesManagerScript>().levelid = levelid;

		// a panel for each salesperson, a hiring slot for each one after the first
		for (int i = 0; i < 4; i++) {
			// Rows step down 2.1303604 from y 3.5: i = 0 to 3 gives 3.5, about 1.37, -0.76 and
			// -2.89.
			GameObject panel = sprite(obj("salesPanel" + (i + 1), 2.6f, 3.5f - 2.1303604f * i, "select"));
			panel.AddComponent<MoveSelectScript>().id = i;
			GameObject data = child(panel, "salesData");
			data.tag = "salesData";
			data.AddComponent<salesDataScript>().t = data.AddComponent<TextMesh>();
		}
		obj("moveTouch", 0, 0).AddComponent<MoveTouchScript>();
		// Built like the first salesperson on the street; every hire slot gets it as its template.
		GameObject salesPerson = salesperson(Host.Prefab("salesperson"));
		for (int i = 1; i < 4; i++) {
			// Slots start at i = 1, on the rows of panels 2 to 4, one unit right of them; the
			// first salesperson is on the street already.
			hireScript slot = sprite(obj("hireSlot" + (i + 1), 3.6f, 3.5f - 2.1303604f * i, "hiring")).AddComponent<hireScript>();
			slot.id = i;
			slot.salesPerson = salesPerson.transform;
			slot.closed = new Sprite { name = "closed" };
		}
		// At x 3.25 on the first hire slot's row, y about 1.37.
		TextMesh hireCost = label("hireCostText", "", 3.25f, 3.5f - 2.1303604f);
		hireCost.gameObject.tag = "hireCostText";
		hireCost.gameObject.AddComponent<hireCostTextScript>().hireCostText = hireCost;

		// the street: the first salesperson and the passing customers
		salesperson(obj("salesperson", -0.5f, 0));
		for (int i = 0; i < 4; i++) {
			// They start on a diagonal, y 6.8 down to 2.3; below y -5.1 CustomerBehaviour puts
			// each back at y 6.8 to 15.8, x -1.7 to 1.0, with its wealth reset.
			walker(obj("customer", -1.2f + 0.6f * i, 6.8f - 1.5f * i), "customer", 0.4f).AddComponent<CustomerBehaviour>();
		}

		// each level's own
		if (levelid == 5 || levelid == 10) walker(obj("thief", 0, 9), "thief", 0.4f).AddComponent<ThiefBehaviour>();
		// With the line above: 5 (Mugger) gets the thief, 6 (Taxman) the taxman, 7 the car, 8 two
		// merchants, and 10 (BigLeagues) all of them.
		if (levelid == 6 || levelid == 10) walker(obj("taxman", -0.3f, 8), "taxman", 0.4f).AddComponent<TaxmanScript>();
		if (levelid == 7 || levelid == 10) {
			GameObject car = walker(obj("car", -2.6f, -6.55f), "car", 0.7f);
			car.AddComponent<VehicleBehaviourScript>().compensationDollar = mh.compensationDollar;
		}
		if (levelid == 8 || levelid == 10) {
			for (int i = 0; i < 2; i++) {
				GameObject merchant = walker(obj("merchant", -1 + 1.5f * i, 2 - 4 * i), "otherSales", 5);
				merchant.transform.localScale = new Vector3(0.1f, 0.1f, 1);
				merchant.AddComponent<competitionScript>();
			}
		}
	}

	static GameObject salesperson(GameObject g) {
		walker(g, "sales", 5);
		// The 0.1 scale shrinks the radius-5 circle to a world radius of 0.5.
		g.transform.localScale = new Vector3(0.1f, 0.1f, 1);
		g.AddComponent<SalesBehaviour>();
		GameObject id = child(g, "salesID");
		id.AddComponent<TextMesh>();
		id.AddComponent<salesIDTextScript>();
		return g;
	}

	/// <summary>
	/// Every street mover gets its tag, a blank sprite, a solid circle and a Rigidbody2D here.
	/// </summary>
	static GameObject walker(GameObject g, string tag, float radius) {
		g.tag = tag;
		sprite(g);
		circle(g, radius, false);
		g.AddComponent<Rigidbody2D>();
		return g;
	}

	/// <summary>
	/// A radius-0.25 trigger on a prefab instance; the cDollar tag gets CompensationDollarScript,
	/// any other tag DollarScript.
	/// </summary>
	static GameObject dollar(string name, string tag) {
		GameObject g = sprite(Host.Prefab(name));
		g.tag = tag;
		circle(g, 0.25f, true);
		if (tag == "cDollar") g.AddComponent<CompensationDollarScript>();
		else g.AddComponent<DollarScript>();
		return g;
	}

	/// <summary>
	/// OutcomeScript finds the persistentScript by the playManager tag set here.
	/// </summary>
	static Transform playManager() {
		GameObject pm = Host.Prefab("playManager");
		pm.tag = "playManager";
		pm.AddComponent<persistentScript>();
		pm.AddComponent<AudioSource>();	// the music
		return pm.transform;
	}

	/// <summary>
	/// Camera.main looks up the camera by the MainCamera tag given here.
	/// </summary>
	static void mainCamera() {
		GameObject g = obj("Main Camera", 0, 0, "MainCamera");
		g.AddComponent<Camera>();
		g.AddComponent<camera>();
	}

	static void back() {
		label("backButton", "Back", 0, -5).gameObject.AddComponent<backToMenuScript>().level = "menuScene";
	}

	static GameObject obj(string name, float x, float y, string tag = "Untagged") {
		GameObject g = new GameObject(name);
		g.tag = tag;
		g.transform.position = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Setting parent keeps the world position, so localPosition is zeroed afterwards to put the
	/// child on its parent.
	/// </summary>
	static GameObject child(GameObject parent, string name) {
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = new Vector3(0, 0, 0);
		return g;
	}

	static TextMesh label(string name, string text, float x, float y) {
		return label(obj(name, x, y), text);
	}

	static TextMesh label(GameObject g, string text) {
		TextMesh t = g.AddComponent<TextMesh>();
		t.text = text;
		return t;
	}

	static GameObject sprite(GameObject g) {
		g.AddComponent<SpriteRenderer>().sprite = new Sprite();
		return g;
	}

	/// <summary>
	/// Triggers report overlaps without blocking: the funds area, shop and dollars are triggers;
	/// every walker's circle is solid.
	/// </summary>
	static void circle(GameObject g, float radius, bool trigger) {
		CircleCollider2D c = g.AddComponent<CircleCollider2D>();
		c.radius = radius;
		c.isTrigger = trigger;
	}
}
