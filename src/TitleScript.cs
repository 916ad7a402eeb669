/*
 * Draws the title menu in OnGUI: four buttons loading the levels in levelName, a sound step and an
 * English toggle, both saved in PlayerPrefs and read back in Start. Each button is an invisible
 * dummyTex button with its art drawn over it. A press that hitBlock reports as hitting a title
 * block in the same frame sets blockHit, and no button acts until the next press.
 */
using UnityEngine;

[System.Serializable]
public class TitleScript : MonoBehaviour {
	public string[] levelName = {"Game", "Classic", "Gravity", "Vs"};
	public int  SoundON = 0;
	public bool english = false;
	public int  hitFrame = -1;	//タイトルブロックに当たったフレーム
	public bool blockHit = false;	//ブロックに当たったクリックはボタンを押さない

	public Texture2D[] menuTex    = new Texture2D[4];
	public Texture2D[] englishTex = new Texture2D[2];
	public Texture2D[] numTex     = new Texture2D[10];
	public Texture2D soundTex;
	public Texture2D dummyTex;

	public void Start () {
		SoundON = PlayerPrefs.GetInt("SoundON");
		english = PlayerPrefs.GetInt("English") != 0;
	}

	public void OnGUI () {
		float sizeWork = Screen.height*0.1f;
		Rect posWork;
		if(Input.GetMouseButtonDown(0)) blockHit = hitFrame == Time.frameCount;	//ボタンは離した時に押される

		//ゲーム選択
		for(int i = 0; i < levelName.Length; i++){
			posWork = new Rect(Screen.width*0.2f, sizeWork*(i*1.2f + 1), Screen.width*0.6f, sizeWork);
			if(GUI.Button(posWork, dummyTex) && !blockHit) Application.LoadLevel(levelName[i]);
			GUI.DrawTexture(posWork, menuTex[i], ScaleMode.StretchToFill);
		}

		//サウンド 0-5
		posWork = new Rect(Screen.width*0.2f, sizeWork*6, Screen.width*0.3f, sizeWork);
		if(GUI.Button(posWork, dummyTex) && !blockHit){
			// Cycles 0 to 5, so 5 goes back to 0.
			SoundON = (SoundON + 1) % 6;
			PlayerPrefs.SetInt("SoundON", SoundON);
		}
		GUI.DrawTexture(posWork, soundTex, ScaleMode.StretchToFill);
		GUI.DrawTexture(new Rect(posWork.x + posWork.width, posWork.y, sizeWork*0.5f, sizeWork), numTex[SoundON]);

		//English
		posWork = new Rect(Screen.width*0.2f, sizeWork*7.2f, Screen.width*0.3f, sizeWork);
		if(GUI.Button(posWork, dummyTex) && !blockHit){
			english = !english;
			PlayerPrefs.SetInt("English", english ? 1 : 0);
		}
		GUI.DrawTexture(posWork, englishTex[english ? 1 : 0], ScaleMode.StretchToFill);
	}
}
