/*
 * Logs each collider that enters this object's trigger.
 */
using UnityEngine;

public class test02 : MonoBehaviour {

	public virtual void OnTriggerEnter (Collider other) {
        print(other);
	}
	public virtual void Main () {
	}
}
