/*
 * Destroys its game object timeOut seconds after Awake, first detaching its children when
 * detachChildren is set so they stay in the scene.
 */
using UnityEngine;

[System.Serializable]
public class TimedObjectDestructor : MonoBehaviour {

	public float timeOut = 1.0f;
	public bool detachChildren = false;
	
	public void Awake () {
		Invoke ("DestroyNow", timeOut);
	}
	
	public void DestroyNow () {
		if (detachChildren) {
			transform.DetachChildren ();
		}
		DestroyObject (gameObject);
	}
}
