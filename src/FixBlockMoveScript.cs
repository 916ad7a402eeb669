/*
 * Moves the object upward at constant speed and destroys it once its world y passes 23.
 */
using UnityEngine;

[System.Serializable]
public class FixBlockMoveScript : MonoBehaviour 
{

	public float speed = 0.2f;

	public void Start () 
	{

	}

	public void Update ()
	{
		rigidbody.velocity = new Vector3(0,speed,0);
		
		if (transform.position.y >23)
			Destroy(gameObject);
	
	}
}
