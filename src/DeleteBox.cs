/*
 * Plays a cell's removal: it swaps in deleteTex, waits 0.2 s, then becomes a free trigger body
 * flung toward negative z with random spin. It then asks its BlockMasterScript to regroup and is
 * destroyed 3 s later.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DeleteBox : MonoBehaviour
{

	private bool FlameUp;
	public int myBlockNo;
	
	public BlockMasterScript blockMasterSC;
	public Transform imageObj;
	public Texture2D deleteTex;

	public void OnEnable ()
	{
		StartCoroutine(DestroyAction());
	}
	
	public IEnumerator DestroyAction ()
	{
		renderer.material.SetTexture("_MainTex",deleteTex);
		
		yield return new WaitForSeconds (0.2f);
		Vector3 vector;
		vector = gameObject.transform.position;
		vector.z = -5;
		gameObject.transform.position = vector;

		if (GetComponent("Rigidbody") == null)
			gameObject.AddComponent("Rigidbody");
				
		rigidbody.constraints = RigidbodyConstraints.None;
		rigidbody.mass = 1;
		rigidbody.useGravity = true;
		collider.isTrigger = true;
		rigidbody.constraints = RigidbodyConstraints.None;					
		
		// Integer Random.Range excludes 10, so z speed runs from -5 to -45.
		int rand = Random.Range(1,10);
		rigidbody.velocity = new Vector3(0 , 0 , -5 * rand);
		Vector3 rand3 = new Vector3(Random.Range(-10,10) , Random.Range(-10,10) , Random.Range(-10,10) );
		rigidbody.angularVelocity = rand3;


		if (blockMasterSC != null)
			blockMasterSC.groupSeparateSW = true;
		
		Destroy(gameObject,3);
	}
	
	
	public void Update()
	{
		if (FlameUp == true)
		{
			transform.Translate(new Vector3(0 , 20,-50) * Time.deltaTime);
			transform.Rotate(new Vector3(100,0,0)* Time.deltaTime);
		}
	}
}
