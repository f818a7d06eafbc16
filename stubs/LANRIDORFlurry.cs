// Stand-in for the Flurry analytics service: logs each event with Debug.Log instead of sending it.
using UnityEngine;

public class LANRIDORFlurry : MonoBehaviour {

	public void pSetEventKeyVal(string key, string val) {
		Debug.Log("Flurry event: " + key + " = " + val);
	}
}
