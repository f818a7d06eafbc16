/*
 * Lets the player ride a physics boat. Touching its trigger attaches the player, FixedUpdate turns
 * input into force and torque, and Update keeps the player pinned above the hull. Leaving goes
 * through SetInBoatFalse, which starts a cooldown so the trigger cannot re-board the player at
 * once.
 */
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;
using UnityEngine.SceneManagement;
using UnityStandardAssets.Characters.FirstPerson;

public class Boat : MonoBehaviour {
  /// <summary>
  /// Re-boarding cooldown in seconds. Update counts it down and clamps it to exactly 0, which
  /// OnTriggerEnter requires.
  /// </summary>
  public float timer;

  public float speed;
  public float speedRot;

  Rigidbody rb;
  public Transform pltr;

  public bool inBoat;

  public GameObject btn;

  public void SetInBoatFalse() {
    // Gives five seconds before the still-overlapping trigger may re-board the player.
    timer = 5;
    inBoat = false;
    pltr.GetComponent<Rigidbody>().useGravity = true;
    pltr.GetComponent<FirstPersonController>().m_UseHeadBob = true;
    btn.transform.localScale = new Vector3(0,0,0);
  }

  // Use this for initialization
  void Awake () {
    btn = GameObject.Find("BOATBTN");
    pltr = GameObject.Find("FPSController").transform;

    rb = GetComponent<Rigidbody>();
  }

  private void OnTriggerEnter(Collider col) {
    // The exact zero comparison works because Update snaps any non-positive timer to 0.
    if(col.CompareTag("Player") && timer == 0) {
      inBoat = true;
      pltr.GetComponent<Rigidbody>().useGravity = false;
      pltr.GetComponent<FirstPersonController>().m_UseHeadBob = false;
      btn.transform.localScale = new Vector3(1,1,1);
      // Turns the player to face the boat's heading while keeping their pitch and roll.
      pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
      btn.GetComponent<BoatBtn>().boat = gameObject;
    }

    
  }

  private void FixedUpdate() {
    if(inBoat) {
      // 0.3 acts as a dead zone, so small stick drift neither pushes nor turns the boat.
      if(Mathf.Abs(CrossPlatformInputManager.GetAxis("Vertical")) > 0.3f) {
        pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
        rb.AddForce(transform.forward * speed * CrossPlatformInputManager.GetAxis("Vertical"));
      }

      if(Mathf.Abs(CrossPlatformInputManager.GetAxis("Horizontal")) > 0.3f) {
        pltr.rotation = Quaternion.Euler(pltr.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, pltr.rotation.eulerAngles.z);
        rb.AddTorque(transform.up * speedRot * CrossPlatformInputManager.GetAxis("Horizontal"));
      }
    }
  }

  void Update() {
    if(timer > 0) {
      timer -= Time.deltaTime;
    }
    else {
      timer = 0;
    }

    if(inBoat) {
      // Carries the player along, 0.3 units above the boat's pivot, every frame.
      pltr.position = transform.position + new Vector3(0,0.3f,0);
    }
  }
}
