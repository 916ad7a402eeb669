/*
 * Turns this object toward the accelerometer's tilt: each frame it converts the tilt into an angle
 * in degrees and rotates about z by at most 10 degrees toward it.
 */
using UnityEngine;

[System.Serializable]
public class StageControllerScript : MonoBehaviour {
    public Vector3 acc;
	public Vector2 coo;
	float[] accFrame = new float[110];
	public float euler;
	public float rotZ;

	// Use this for initialization
	public void Start () {

	}
	
	// Update is called once per frame
	public void Update () {
		acc = Input.acceleration;
		coo = new Vector2(-acc.x,acc.y);
		rotZ = transform.localEulerAngles.z;
		
		euler = Mathf.Atan(-acc.y/acc.x) * 180/3.14f; 
		if(euler<0 && acc.y>0)euler += 180;
		if(euler>0 && acc.y<0)euler -= 180;
		// Maps the 0-360 Euler angle into the same -180 to 180 range as euler.
		if(rotZ>180)rotZ -= 360;
		if(rotZ<euler)transform.Rotate(0, 0, Mathf.Min(10, euler-rotZ)); 
		if(rotZ>euler)transform.Rotate(0, 0, Mathf.Max(-10, euler-rotZ));
	}

}
