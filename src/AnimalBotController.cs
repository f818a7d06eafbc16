/*
 * Holds a bot's current and maximum health as plain fields.
 */
using UnityEngine;

public class AnimalBotController : MonoBehaviour {

	public int healthCurrent;
	public int healthMax;
}
