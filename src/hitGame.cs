/*
 * Draws hitCount's last three digits, ones rightmost, so 1234 shows 234.
 */
using UnityEngine;

[System.Serializable]
public class hitGame : MonoBehaviour {
	public int hitCount = 0;
	public Texture2D[] numTex = new Texture2D[10];

	public void OnGUI () {
		float sizeWork = Screen.height*0.05f;
		int x = 1;
		for(int i = 0; i < 3; i++){
			GUI.DrawTexture(new Rect(sizeWork*0.6f*(2-i), 0, sizeWork*0.5f, sizeWork), numTex[hitCount/x%10]);
			x *= 10;
		}
	}
}
