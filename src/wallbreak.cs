/*
 * Drops a row of eight boxes at x −4 to 3 and height 20, each launched at (0, −20, 30) and
 * destroyed 3 seconds later.
 */
using UnityEngine;

public class wallbreak : MonoBehaviour {
	public Transform box;  
    public int frameCounter;  

	public virtual void Start () {
	}
	// Update is called once per frame
	public virtual void Update () {
    int i = 0 ;
        // Because the reset is followed by the increment, the first row falls on the 32nd Update
        // and then one falls every 31 frames.
        if ( frameCounter > 30) {
            for(  i = 0 ; i < 8 ; i++){

            Transform newBox = (Transform)Instantiate(box, new Vector3(i - 4, 20, 0), Quaternion.identity);
            newBox.gameObject.rigidbody.velocity=new Vector3(0,-20,30);
            Destroy(newBox.gameObject, 3);

            frameCounter = 0 ;
            }
        }
        frameCounter++;
	}
	public virtual void Main () {
	}
}
