// The start: plays Unity's part. It builds the scene that the scripts expect, runs frames and acts
// as the player, printing what each job did.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;

public class Program {

	// Empties the scene and builds it anew, with the inspector's values.
	public static void LoadScene() {
		// Clearing removes every object of an earlier load from Find's reach; PlayerPrefs sit in
		// their own static dictionary and survive, which lets saved builds come back after the
		// second load.
		Frames.Clear();
		// Added first, so in the first frame its Awake, which sets GameController.Instance, runs
		// before every other component's Awake and Start.
		GameController gc = new GameObject("GameController").AddComponent<GameController>();
		gc.plaingpanel = new GameObject("PlayingPanel");
		gc.inventorypanel = new GameObject("InventoryPanel");
		gc.btnCreator = new GameObject("BtnCreator");
		gc.fbGridSize = 1;

		GameObject plr = new GameObject("FPSController");
		// The tests expect the craft area to react to this tagged player and not to an untagged
		// collider.
		plr.tag = "Player";
		plr.AddComponent<Rigidbody>();
		plr.AddComponent<FirstPersonController>();
		plr.AddComponent<Collider>();
		new GameObject("BOATBTN").AddComponent<BoatBtn>();

		Boat boat = new GameObject("Boat").AddComponent<Boat>();
		boat.gameObject.AddComponent<Rigidbody>();
		boat.speed = 10;
		boat.speedRot = 1;

		BuildSaver bs = new GameObject("_BUILDSAVER").AddComponent<BuildSaver>();
		// Five slots; the tests expect the first build in slot 1, the fifth in slot 0 and the
		// sixth in slot 1 again.
		bs.builds = new Build[5];
		for(int i = 0; i < bs.builds.Length; i++) {
			bs.builds[i] = new Build();
		}

		new GameObject("LANRIDORFlurry").AddComponent<LANRIDORFlurry>();
		BuyRes buy = new GameObject("Mag").AddComponent<BuyRes>();
		buy.gc = gc;
		buy.imgRes = buy.gameObject.AddComponent<Image>();
		buy.txtRes = new GameObject("TxtRes").AddComponent<Text>();
		buy.txtCount = new GameObject("TxtCount").AddComponent<Text>();
		buy.txtCost = new GameObject("TxtCost").AddComponent<Text>();
		buy.itemt = ItemType.Wood;
		// With count 3 and cost 5, Main expects 2 scores to buy nothing and 10 scores to give 3
		// wood and leave 5.
		buy.count = 3;
		buy.cost = 5;
		buy.txt = "Wood";
		buy.sp = new Sprite();

		new GameObject("CraftArea").AddComponent<CraftArea>().recList = RecipeList.Workbench;

		AnimalBotController bot = new GameObject("Bot").AddComponent<AnimalBotController>();
		// 30 of 120 is a quarter, so the tests expect the red bar at 0.25 and the white at 0.75.
		bot.healthCurrent = 30;
		bot.healthMax = 120;
		BotHPBar bar = new GameObject("BotHPBar").AddComponent<BotHPBar>();
		// Bot, bar and BarMesh form a chain, so a parent lookup from the bar reaches the
		// AnimalBotController and a child lookup reaches the Renderer.
		bar.transform.parent = bot.transform;
		new GameObject("BarMesh").AddComponent<Renderer>().transform.parent = bar.transform;
		bar.redBar = new GameObject("RedBar").transform;
		bar.whiteBar = new GameObject("WhiteBar").transform;

		GameObject cam = new GameObject("Camera");
		// Camera.main finds the camera by this tag.
		cam.tag = "MainCamera";
		cam.AddComponent<Camera>();

		Creator cr = new GameObject("Creator").AddComponent<Creator>();
		cr.plrtr = plr.transform;
		cr.target = new GameObject("Target").transform;
		new GameObject("DataLoader").AddComponent<DataLoader>();
	}

	static void Main () {
		LoadScene();
		// One frame runs every Awake and Start, so Instance is set for the next line.
		Frames.Run(1);
		GameController gc = GameController.Instance;
		Collider plr = GameObject.Find("FPSController").GetComponent<Collider>();

		Boat boat = GameObject.Find("Boat").GetComponent<Boat>();
		// The stub fires no triggers, so boarding is sent by hand to every component of the boat.
		boat.gameObject.SendMessage("OnTriggerEnter", plr);
		Debug.Log("Boat: boarded " + boat.inBoat);
		CrossPlatformInputManager.SetAxis("Vertical", 1);
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		// 50 frames at 0.02 seconds each is one second of full forward and turn input.
		Frames.Run(50);
		Debug.Log("Boat: at " + boat.transform.position + " heading " + boat.transform.rotation.eulerAngles.y + ", player at " + plr.transform.position);
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		CrossPlatformInputManager.SetAxis("Horizontal", 0);
		GameObject.Find("BOATBTN").GetComponent<BoatBtn>().SkipBoat();
		// The tests expect reboarding to be refused for about five seconds after leaving, so this
		// prints false.
		boat.gameObject.SendMessage("OnTriggerEnter", plr);
		Debug.Log("Boat: left, reboarded at once " + boat.inBoat);

		BotHPBar bar = GameObject.Find("BotHPBar").GetComponent<BotHPBar>();
		Debug.Log("Health bar: red " + bar.redBar.localScale.x + ", white " + bar.whiteBar.localScale.x);

		GameObject area = GameObject.Find("CraftArea");
		area.SendMessage("OnTriggerEnter", plr);
		Debug.Log("Craft area: recipes " + gc.playerData.recList + ", inventory open " + gc.inventorypanel.activeSelf + ", time scale " + Time.timeScale);
		area.SendMessage("OnTriggerExit", plr);
		Debug.Log("Craft area left: recipes " + gc.playerData.recList);

		BuyRes buy = GameObject.Find("Mag").GetComponent<BuyRes>();
		gc.scores = 2;
		buy.BuyR();
		Debug.Log("Shop with 2 scores: wood " + gc.playerData.items[(int)ItemType.Wood] + ", scores " + gc.scores);
		gc.scores = 10;
		buy.BuyR();
		Debug.Log("Shop with 10 scores: wood " + gc.playerData.items[(int)ItemType.Wood] + ", scores " + gc.scores + ", shop open " + buy.gameObject.activeSelf);

		Creator cr = GameObject.Find("Creator").GetComponent<Creator>();
		// Gives one wall for CreateObj to spend; the frame below lets Creator move its preview.
		gc.LootTheItem(ItemType.BWall);
		cr.objtype = ItemType.BWall;
		cr.obj = new GameObject("Wall");
		cr.target.position = new Vector3(3.2f, 0, 5.1f);
		plr.transform.rotation = Quaternion.Euler(0, 100, 0);
		Frames.Run(1);
		Debug.Log("Build preview at " + cr.transform.position + ", scale " + cr.transform.localScale);
		cr.CreateObj();
		Debug.Log("Placed wall at " + cr.obj.transform.position + " turned " + cr.obj.transform.rotation.eulerAngles + ", walls left " + gc.playerData.items[(int)ItemType.BWall]);
		GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>().SaveAllBuilds();

		LoadScene();
		// 220 frames covers both the wall rebuild, which the tests check after 12 frames, and
		// recipe loading, which they check after 210.
		Frames.Run(220);
		GameObject wall = GameObject.Find("BWall(Clone)");
		Debug.Log("Reloaded " + wall.name + " at " + wall.transform.position + " turned " + wall.transform.rotation.eulerAngles);
		foreach(CraftingRecipe r in GameObject.Find("DataLoader").GetComponent<DataLoader>().recipes) {
			string s = "Recipe: " + r.result + " from";
			foreach(CraftingIngredient i in r.ingredients) {
				s += " " + i.count + " " + i.type;
			}
			Debug.Log(s);
		}
	}
}
