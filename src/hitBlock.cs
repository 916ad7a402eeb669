/*
 * A title block that, on a touch start or left press whose ray from the main camera hits its own
 * collider, counts a hit, marks the frame for TitleScript, plays its clip at SoundON * 0.2 volume
 * unless sound is 0, and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class hitBlock : MonoBehaviour {
	public int blockType;
	public TitleScript titleSC;
	public hitGame     hitGameSC;
	public Transform[] childBlock;

	public void Update () {
		Vector2 touchVec;
		if(Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began) touchVec = Input.GetTouch(0).position;
		else if(Input.GetMouseButtonDown(0)) touchVec = Input.mousePosition;
		else return;

		RaycastHit hit = new RaycastHit();
		if(Physics.Raycast(Camera.main.ScreenPointToRay(touchVec), out hit, 1000) && hit.transform == transform){
			hitGameSC.hitCount++;
			titleSC.hitFrame = Time.frameCount;
			if(titleSC.SoundON != 0){
				AudioSource.PlayClipAtPoint(audio.clip, transform.position, titleSC.SoundON * 0.2f);
			}
			Destroy(gameObject);
		}
	}
}
