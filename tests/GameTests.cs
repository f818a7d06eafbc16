/*
 * Rebuilds the example scene through Program.LoadScene and drives the game scripts through the
 * stub engine by sending trigger messages, setting input axes, calling public methods and running
 * frames, then asserts on transforms, item counts, PlayerPrefs keys and log output. PlayerPrefs
 * and Time.timeScale are static, so the constructor resets both before loading; one frame then
 * runs every Awake and Start, which sets GameController.Instance. The cases cover the boat and its
 * reboard delay, the health bar, snapped building placement, saving and reloading builds, the
 * shop, the craft area and recipe data.
 */
using System;
using System.IO;
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityStandardAssets.Characters.FirstPerson;
using Xunit;

// One class, so the shared scene is never used by two tests at once; each test gets a fresh scene.
public class GameTests {

	GameController gc;
	GameObject plr;

	public GameTests() {
		PlayerPrefs.DeleteAll();
		Time.timeScale = 1;
		Program.LoadScene();
		Frames.Run(1);
		gc = GameController.Instance;
		plr = GameObject.Find("FPSController");
	}

	[Fact]
	public void BoatSeatsAndCarriesThePlayer() {
		Boat boat = GameObject.Find("Boat").GetComponent<Boat>();
		boat.gameObject.SendMessage("OnTriggerEnter", plr.GetComponent<Collider>());
		Assert.True(boat.inBoat);
		Assert.False(plr.GetComponent<Rigidbody>().useGravity);
		Assert.False(plr.GetComponent<FirstPersonController>().m_UseHeadBob);
		// A scale of 1 on BOATBTN is what the test takes as the leave button being shown.
		Assert.Equal(1, GameObject.Find("BOATBTN").transform.localScale.x);

		CrossPlatformInputManager.SetAxis("Vertical", 1);
		Frames.Run(10);
		CrossPlatformInputManager.SetAxis("Vertical", 0);
		Assert.True(boat.transform.position.z > 0);
		// The player is expected to ride at the boat's z and 0.3 above it.
		Assert.Equal(boat.transform.position.z, plr.transform.position.z);
		Assert.Equal(boat.transform.position.y + 0.3f, plr.transform.position.y);
	}

	[Fact]
	public void BoatWaitsFiveSecondsBeforeReboarding() {
		Boat boat = GameObject.Find("Boat").GetComponent<Boat>();
		BoatBtn btn = GameObject.Find("BOATBTN").GetComponent<BoatBtn>();
		// Called before boarding as well, so leaving while not aboard must not break the later
		// boarding.
		btn.SkipBoat();
		boat.gameObject.SendMessage("OnTriggerEnter", plr.GetComponent<Collider>());
		btn.SkipBoat();
		Assert.True(plr.GetComponent<Rigidbody>().useGravity);
		Assert.Equal(0, btn.transform.localScale.x);

		boat.gameObject.SendMessage("OnTriggerEnter", plr.GetComponent<Collider>());
		Assert.False(boat.inBoat);
		// 240 frames is 4.8 seconds, still refused; 20 more reach 5.2 seconds, when boarding is
		// accepted, bracketing the five-second wait.
		Frames.Run(240);
		boat.gameObject.SendMessage("OnTriggerEnter", plr.GetComponent<Collider>());
		Assert.False(boat.inBoat);
		Frames.Run(20);
		boat.gameObject.SendMessage("OnTriggerEnter", plr.GetComponent<Collider>());
		Assert.True(boat.inBoat);
	}

	[Fact]
	public void HealthBarShowsHealthOnlyWhileVisible() {
		BotHPBar bar = GameObject.Find("BotHPBar").GetComponent<BotHPBar>();
		Assert.Equal(0.25f, bar.redBar.localScale.x);
		Assert.Equal(0.75f, bar.whiteBar.localScale.x);

		// Health 60 would give a red scale of 0.5, but with the renderer hidden the bar is
		// expected to stay at 0.25.
		bar.rend.isVisible = false;
		GameObject.Find("Bot").GetComponent<AnimalBotController>().healthCurrent = 60;
		Frames.Run(1);
		Assert.Equal(0.25f, bar.redBar.localScale.x);
	}

	/// <summary>
	/// Loots one item so CreateObj has one to consume, aims the target and player yaw, then runs a
	/// frame so the preview updates.
	/// </summary>
	Creator Place(ItemType it, float yaw) {
		Creator cr = GameObject.Find("Creator").GetComponent<Creator>();
		gc.LootTheItem(it);
		cr.objtype = it;
		cr.obj = new GameObject("Placed");
		cr.target.position = new Vector3(3.2f, 0, 5.1f);
		plr.transform.rotation = Quaternion.Euler(0, yaw, 0);
		Frames.Run(1);
		return cr;
	}

	[Fact]
	public void CreatorPlacesASnappedBuilding() {
		Creator cr = Place(ItemType.BWall, 100);
		Assert.Equal(new Vector3(4, 0, 6), cr.transform.position);
		Assert.Equal(90, cr.transform.rotation.eulerAngles.y);
		Assert.Equal(new Vector3(2.72f, 2.72f, 0.272f), cr.transform.localScale);

		cr.CreateObj();
		Assert.Equal(new Vector3(4, 0, 6), cr.obj.transform.position);
		// After placing, the wall count is back to 0, the build is in slot 1 and objtype is reset
		// to Fists.
		Assert.Equal(new Vector3(270, 180, 0), cr.obj.transform.rotation.eulerAngles);
		Assert.Equal(0, gc.playerData.items[(int)ItemType.BWall]);
		Assert.Equal(ItemType.BWall, GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>().builds[1].it);
		Assert.Equal(ItemType.Fists, cr.objtype);
	}

	[Fact]
	public void CreatorOffsetsStairsAndRoofs() {
		Creator cr = Place(ItemType.BStair, 0);
		cr.CreateObj();
		Assert.Equal(new Vector3(4, 0.2f, 6), cr.obj.transform.position);
		Assert.Equal(new Vector3(0, 90, 0), cr.obj.transform.rotation.eulerAngles);

		cr = Place(ItemType.BRoof, 0);
		Assert.Equal(new Vector3(4, 1, 6), cr.transform.position);
		Assert.Equal(new Vector3(2.7f, 0.272f, 2.7f), cr.transform.localScale);
	}

	[Fact]
	public void BuildsAreSavedAndReloaded() {
		Place(ItemType.BWall, 100).CreateObj();
		GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>().SaveAllBuilds();
		// Keys carry the slot number, so the empty slot 0 writes no keys.
		Assert.Equal("BWall", PlayerPrefs.GetString("bd1t"));
		Assert.Equal(6, PlayerPrefs.GetFloat("bd1z"));
		Assert.False(PlayerPrefs.HasKey("bd0t"));
		Assert.Equal(1, PlayerPrefs.GetInt("currentNum"));

		Program.LoadScene();
		Frames.Run(12);
		GameObject wall = GameObject.Find("BWall(Clone)");
		Assert.Equal(new Vector3(4, 0, 6), wall.transform.position);
		Assert.Equal(new Vector3(270, 180, 0), wall.transform.rotation.eulerAngles);
		Assert.Equal(1, GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>().currentNum);
	}

	[Fact]
	public void BuildRingWrapsToSlotZero() {
		BuildSaver bs = GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>();
		for(int i = 0; i < 5; i++) {
			bs.AddBuild(ItemType.BBox, plr.transform);
		}
		Assert.Equal(0, bs.currentNum);
		Assert.Equal(ItemType.BBox, bs.builds[0].it);
		bs.AddBuild(ItemType.BBed, plr.transform);
		Assert.Equal(ItemType.BBed, bs.builds[1].it);
	}

	[Fact]
	public void ShopSellsOnlyForEnoughScores() {
		BuyRes buy = GameObject.Find("Mag").GetComponent<BuyRes>();
		// 4 scores is below the cost of 5, so nothing changes.
		gc.scores = 4;
		buy.BuyR();
		Assert.Equal(0, gc.playerData.items[(int)ItemType.Wood]);
		Assert.Equal(4, gc.scores);

		StringWriter log = new StringWriter();
		// The stub's Debug.Log writes to Console, so redirecting it captures the log line checked
		// below.
		Console.SetOut(log);
		gc.scores = 10;
		gc.SetPause(true);
		buy.BuyR();
		Assert.Equal(3, gc.playerData.items[(int)ItemType.Wood]);
		Assert.Equal(5, gc.scores);
		Assert.Equal(1, Time.timeScale);
		// Buying is expected to unpause and deactivate the shop, so Find no longer returns it.
		Assert.Null(GameObject.Find("Mag"));
		Assert.Contains("Buy Item = Wood", log.ToString());
	}

	[Fact]
	public void CraftAreaSwitchesRecipesForThePlayerOnly() {
		GameObject area = GameObject.Find("CraftArea");
		GameObject other = new GameObject("Rock");
		// A collider on the untagged Rock object must change neither the recipe list nor
		// timeScale.
		area.SendMessage("OnTriggerEnter", other.AddComponent<Collider>());
		Assert.Equal(RecipeList.Main, gc.playerData.recList);
		Assert.Equal(1, Time.timeScale);

		area.SendMessage("OnTriggerEnter", plr.GetComponent<Collider>());
		Assert.Equal(RecipeList.Workbench, gc.playerData.recList);
		Assert.Equal(0, Time.timeScale);
		Assert.True(gc.inventorypanel.activeSelf);
		Assert.False(gc.plaingpanel.activeSelf);

		area.SendMessage("OnTriggerExit", other.GetComponent<Collider>());
		Assert.Equal(RecipeList.Workbench, gc.playerData.recList);
		area.SendMessage("OnTriggerExit", plr.GetComponent<Collider>());
		Assert.Equal(RecipeList.Main, gc.playerData.recList);
	}

	[Fact]
	public void DataLoaderReadsTheRecipes() {
		// Runs 210 frames, 4.2 seconds of stub time, before the recipes are read.
		Frames.Run(210);
		CraftingRecipe[] recipes = GameObject.Find("DataLoader").GetComponent<DataLoader>().recipes;
		Assert.Equal(3, recipes.Length);
		Assert.Equal(ItemType.BFloor, recipes[1].result);
		Assert.Equal(2, recipes[1].ingredients.Length);
		Assert.Equal(ItemType.Stone, recipes[1].ingredients[1].type);
		Assert.Equal(2, recipes[1].ingredients[1].count);
		Assert.Equal(3, recipes[2].ingredients[0].count);
	}
}
