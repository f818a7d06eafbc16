/*
 * Holds the player's items, recipe list and score; Awake publishes Instance and SetPause sets
 * Time.timeScale.
 */
using UnityEngine;

public class PlayerData {
	public RecipeList recList;
	// Item counts, indexed by ItemType.
	public int[] items = new int[System.Enum.GetValues(typeof(ItemType)).Length];
}

public class GameController : MonoBehaviour {

	public static GameController Instance;

	public PlayerData playerData = new PlayerData();
	public int scores;
	public float fbGridSize;

	public GameObject btnCreator;
	public GameObject plaingpanel;
	public GameObject inventorypanel;

	void Awake () {
		Instance = this;
	}

	public void LootTheItem(ItemType it) {
		playerData.items[(int)it]++;
	}

	public void ConsumeItem(ItemType it) {
		playerData.items[(int)it]--;
	}

	public void SetPause(bool pause) {
		// At 0, the stub's deltaTime becomes 0, so forces and physics steps stop moving objects.
		Time.timeScale = pause ? 0 : 1;
	}
}
