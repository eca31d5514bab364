/*
 * Turns this object toward target after the other updates each frame. It either eases the turn or
 * snaps straight with LookAt, and does nothing while target is unset.
 */
using UnityEngine;

[System.Serializable]
[AddComponentMenu("Camera-Control/Smooth Look At")]
public class SmoothLookAt : MonoBehaviour {

	public Transform target;
	public float damping = 6.0f;
	public bool smooth = true;

	public void LateUpdate () {
		if (target) {
			if (smooth){
				Quaternion rotation = Quaternion.LookRotation(target.position - transform.position);
				// The Slerp fraction is deltaTime times damping: at 60 fps, the default 6 gives
				// 0.1 per frame. Slerp clamps that fraction at 1, where the turn becomes a snap.
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else{
				transform.LookAt(target);
			}
		}
	}
	
	public void Start () {
		// Make the rigid body not change rotation
   		if (GetComponent<Rigidbody>()) {
			GetComponent<Rigidbody>().freezeRotation = true;
		}
	}
}
