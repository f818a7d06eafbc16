/*
 * Drives a placement preview. Every frame it snaps its own transform to the grid near the target
 * and to 45° turns of the player's heading, scaled per item type. CreateObj moves the real object
 * there, consumes the item, records it with BuildSaver and resets to Fists, which collapses the
 * preview.
 */
using UnityEngine;

public class Creator : MonoBehaviour {

	float fbGridSize;
	public float kkkScale = 1;

	public ItemType objtype;
	public GameObject obj;

	public Transform plrtr;

	public Transform target;

	GameController gc;
	float step;
	float stepRot;

	void Awake() {
		// Both the preview and the create button stay hidden until a buildable type is set.
		transform.localScale = new Vector3(0,0,0);
		gc = GameObject.Find("GameController").GetComponent<GameController>();

		gc.btnCreator.transform.localScale = new Vector3(0,0,0);
		fbGridSize = gc.fbGridSize;
		// The default snap step is two grid cells; UpdateObj recomputes it from its k argument.
		step = fbGridSize * 2; 
		stepRot = 45;
	}

	void UpdateObj(ItemType it, Transform tr, int k = 2) {
		step = fbGridSize * k;
		// Heading snaps to 45° steps: a yaw of 100 gives round(2.22) = 2, so 90°.
		tr.rotation = Quaternion.Euler(0, 
			Mathf.Round(plrtr.rotation.eulerAngles.y / stepRot) * stepRot
			, 0);

		// Each axis rounds to the nearest step: with step 1, x = 2.4 becomes 2.
		tr.position = new Vector3(
			Mathf.Round(target.position.x / step) * step, 
			Mathf.Round(target.position.y / step) * step, 
			Mathf.Round(target.position.z / step) * step);

		switch(it) {
			case ItemType.BFloor:	tr.localScale = new Vector3(2.72f, 2.72f, 2.72f); break;
			case ItemType.BWall:
			case ItemType.BWallWW:
			case ItemType.BWallWD:	tr.localScale = new Vector3(2.72f, 2.72f, 0.272f); break;
			case ItemType.BStair:	tr.localScale = new Vector3(0.5f, 2.6f, 2.7f); break;
			case ItemType.BTable:	
			case ItemType.BTableW:
			case ItemType.BTableA:
			case ItemType.BTableB:	tr.localScale = new Vector3(0.9f, 1.1f, 1.4f); break;
			case ItemType.BTableM:	tr.localScale = new Vector3(1.0f, 1.2f, 1.0f); break;
			case ItemType.BTableS:	tr.localScale = new Vector3(0.75f, 1.2f, 0.75f); break;
			case ItemType.BBed:		tr.localScale = new Vector3(1.5f, 0.7f, 2.2f); break;
			case ItemType.BBox:		tr.localScale = new Vector3(0.7f, 0.7f, 0.7f); break;
			// Roofs sit one unit above the snapped point.
			case ItemType.BRoof:	tr.localScale = new Vector3(2.7f, 0.272f, 2.7f); tr.position += new Vector3(0, 1, 0); break;
			case ItemType.BMetalTrap: tr.localScale = new Vector3(0.72f, 0.72f, 0.72f); break;
			case ItemType.Fists:	tr.localScale = new Vector3(0.0f, 0.0f, 0.0f); break;
			default:break;
		}

		// kkkScale rescales every per-type size uniformly.
		tr.localScale *= kkkScale;
		
	}

	private void UpdateObj2() {

	}

	void Update() {
		UpdateObj(objtype, transform);
	}

	private void TransformObj(ItemType it, Transform tr) {
		switch(it) {
			case ItemType.BStair:	
				tr.position += new Vector3(0, 0.2f , 0); 
				// Stairs replace the rotation set by CreateObj, dropping its 270° X tilt and
				// keeping the snapped yaw plus 90°.
				tr.rotation = Quaternion.Euler(0, 
					Mathf.Round(plrtr.rotation.eulerAngles.y / stepRot) * stepRot
					+ 90, 0);
				break;
			case ItemType.BTable:	
			case ItemType.BTableW:
			case ItemType.BTableA:
			case ItemType.BTableB:	tr.position += new Vector3(0, 0.5f , 0); break;
			case ItemType.BTableM:	tr.position += new Vector3(0, 1.0f , 0); break;
			case ItemType.BTableS:	tr.position += new Vector3(0, 0.5f , 0); break;
			default:break;
		}
	}


	public void CreateObj() {
		// Placed objects get a 270° X tilt and the snapped yaw turned by 90°.
		obj.transform.rotation = Quaternion.Euler(270, Mathf.Round(plrtr.rotation.eulerAngles.y / stepRot) * stepRot + 90, 0);
		obj.transform.position = transform.position;

		transform.localScale = new Vector3(0,0,0);

		GameController.Instance.ConsumeItem(objtype);

		TransformObj(objtype, obj.transform);



		GameObject.Find("_BUILDSAVER").GetComponent<BuildSaver>().AddBuild(objtype, obj.transform);
		gc.btnCreator.transform.localScale = new Vector3(0,0,0);
		// With Fists set, the next UpdateObj scales the preview to zero.
		objtype = ItemType.Fists;
	}
}
