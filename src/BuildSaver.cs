/*
 * Records placed buildings in a fixed-size ring buffer and saves them to PlayerPrefs under keys
 * "bd" + slot + field. Shortly after start, Update recreates them from their prefab names in
 * Resources.
 */
using UnityEngine;

[System.Serializable]
public class Build {
	/// <summary>
	/// Fists marks a slot that SaveAllBuilds leaves unwritten.
	/// </summary>
	public ItemType it;
	public float x;
	public float y;
	public float z;
	/// <summary>
	/// a, b and c hold the Euler rotation in degrees.
	/// </summary>
	public float a;
	public float b;
	public float c;
}

public class BuildSaver : MonoBehaviour {

	public Build[] builds;

	int k;

	GameObject g;

	public int currentNum;

	public void AddBuild(ItemType it, Transform tr) {
		// Advances before writing and wraps to 0. With 3 slots, currentNum 2 becomes 3 and then 0,
		// so the oldest entry is overwritten.
		currentNum++;
		if(currentNum >= builds.Length) {
			currentNum = 0;
		}

		builds[currentNum].it = it;
		builds[currentNum].x = tr.position.x;
		builds[currentNum].y = tr.position.y;
		builds[currentNum].z = tr.position.z;
		builds[currentNum].a = tr.rotation.eulerAngles.x;
		builds[currentNum].b = tr.rotation.eulerAngles.y;
		builds[currentNum].c = tr.rotation.eulerAngles.z;
	}

	public void SaveAllBuilds() {
		Debug.Log("START SAVE ALL BUILDINGS");
		for(int i = 0; i < builds.Length; i++) {
			if(builds[i].it != ItemType.Fists) {
				PlayerPrefs.SetString("bd" + i + "t", builds[i].it.ToString());
				PlayerPrefs.SetFloat("bd" + i + "x", builds[i].x);
				PlayerPrefs.SetFloat("bd" + i + "y", builds[i].y);
				PlayerPrefs.SetFloat("bd" + i + "z", builds[i].z);
				PlayerPrefs.SetFloat("bd" + i + "a", builds[i].a);
				PlayerPrefs.SetFloat("bd" + i + "b", builds[i].b);
				PlayerPrefs.SetFloat("bd" + i + "c", builds[i].c);
			}
		}

		PlayerPrefs.SetInt("currentNum", currentNum);
		Debug.Log("SAVE ALL BUILDINGS");
	}

	public void LoadAllBuilds() {

		if(PlayerPrefs.HasKey("currentNum")) {
			currentNum = PlayerPrefs.GetInt("currentNum");
		}
		else {
			currentNum = 0;
		}

		for(int i = 0; i < builds.Length; i++) {
			if(PlayerPrefs.HasKey("bd" + i + "t")) {
				// The saved type name doubles as the Resources path of the prefab to spawn.
				Instantiate(Resources.Load(PlayerPrefs.GetString("bd" + i + "t")), new Vector3(PlayerPrefs.GetFloat("bd" + i + "x"), PlayerPrefs.GetFloat("bd" + i + "y"), PlayerPrefs.GetFloat("bd" + i + "z")), Quaternion.Euler(PlayerPrefs.GetFloat("bd" + i + "a"), PlayerPrefs.GetFloat("bd" + i + "b"), PlayerPrefs.GetFloat("bd" + i + "c")));
			}
		}
	}

	void Update() {
		// Waits ten frames, loads once on the eleventh, then parks k at 20 so loading never
		// repeats.
		if(k < 10) {
			k++;
		}
		else if(k == 10) {
			k = 20;
			LoadAllBuilds();
		}
	}
}
