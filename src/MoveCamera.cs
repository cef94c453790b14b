/*
 * Each frame moves the camera to the hook's x and y while keeping the camera's own z.
 */
using UnityEngine;

public class MoveCamera : MonoBehaviour {

	public GameObject cameraPosi;
	public GameObject fishFookPosi;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
		cameraPosi.transform.position = new Vector3(cameraPosi.transform.position.x, fishFookPosi.transform.position.y ,cameraPosi.transform.position.z);

		cameraPosi.transform.position = new Vector3(fishFookPosi.transform.position.x, cameraPosi.transform.position.y ,cameraPosi.transform.position.z);

		// Taken together, the three assignments set x and y from the hook and leave only z as it
		// was.
		cameraPosi.transform.position = new Vector3(cameraPosi.transform.position.x, fishFookPosi.transform.position.y ,cameraPosi.transform.position.z);
	}
}
