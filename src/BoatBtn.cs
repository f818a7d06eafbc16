/*
 * UI handler that makes the player leave whichever boat last registered itself here.
 */
using UnityEngine;

public class BoatBtn : MonoBehaviour {

	public GameObject boat;

	public void SkipBoat() {
		if(boat != null) {
			boat.GetComponent<Boat>().SetInBoatFalse();
		}
	}
}
