/*
 * Trigger zone that swaps the active recipe list, pauses and opens the inventory while the player
 * is inside; leaving restores the Main list.
 */
using UnityEngine;

public class CraftArea : MonoBehaviour {

	public RecipeList recList;

	private void OnTriggerEnter(Collider col) {
		if(col.CompareTag("Player")) {
			GameController.Instance.playerData.recList = recList;
			GameController.Instance.SetPause(true);

			GameController.Instance.plaingpanel.SetActive(false);
			GameController.Instance.inventorypanel.SetActive(true);
		}
	}

	private void OnTriggerExit(Collider col) {
		if(col.CompareTag("Player")) {
			GameController.Instance.playerData.recList = RecipeList.Main;
		}
	}
}
