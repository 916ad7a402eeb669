/*
 * Grows the object from scale 1 to 3 over two seconds while its material alpha falls from 1 to 0
 * over one second.
 */
using UnityEngine;

[System.Serializable]
public class DeleteCopyScript : MonoBehaviour
{
	public float bTime;

	public void Start ()
	{

	}

	public void Update ()
	{
		bTime += Time.deltaTime;
		float fScale = Mathf.Lerp(1,3,bTime/2);
		transform.localScale = new Vector3(fScale,fScale,fScale);
		float alpha = 1 - bTime;
		Color c = renderer.material.color;
		c.a = alpha;
		renderer.material.color = c;
	}
}
