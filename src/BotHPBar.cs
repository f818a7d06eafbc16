/*
 * World-space health bar that faces the camera and splits its width between a red and a white bar.
 */
using UnityEngine;

public class BotHPBar : MonoBehaviour {

	public AnimalBotController bot;
	public Transform camTrf;

	public Renderer rend;
	public Transform redBar;
	public Transform whiteBar;

	public float percentage;

	void Start () {
		if(bot == null) {
			bot = GetComponentInParent<AnimalBotController>();
		}
		if(camTrf == null) {
			camTrf = Camera.main.transform;
		}
		if(rend == null) {
			rend = GetComponentInChildren<Renderer>();
		}
	}
	
	void Update () {
		// Skips work while off-screen. For example, 30 of 120 health gives red 0.25 and white
		// 0.75.
		if(rend.isVisible) {
			percentage = (float)bot.healthCurrent / bot.healthMax;
		redBar.localScale = new Vector3(percentage, redBar.localScale.y, redBar.localScale.z);

		whiteBar.localScale = new Vector3(1 - percentage, redBar.localScale.y, redBar.localScale.z);

		transform.rotation = camTrf.rotation;
		}
	}
}
