/*
 * Turns a one-player scene into a two-player versus setup. Start spawns the second player's game
 * master, puts its score, clear-check and spawner components in slot 1 of its own arrays and of
 * MasterSC's arrays, links each player's score and clear checker to the other as rival, and
 * switches cameras. The slot 0 entries must be assigned before Start runs. DrowScore draws a
 * number from per-digit textures.
 */
using UnityEngine;

public class vsModeSetupScript : MonoBehaviour {

	public Camera mainCam;  
	public Camera cam;  
	public Texture2D[] vs_message;  
	public Texture2D dummyTex;  
	public Texture2D[] num;  
	public MasterScript MasterSC;  
	public ScoreGUIScript[] ScoreGUISC;  
	public ClearChecker[] ClearCheckerSC;  
	public AppearObject[] AppearObjectSC;  
	public GameObject gameMaster2P;  

	public vsModeSetupScript () {
		vs_message = new Texture2D[4];
		num = new Texture2D[10];
		ScoreGUISC = new ScoreGUIScript[2];
		ClearCheckerSC = new ClearChecker[2];
		AppearObjectSC = new AppearObject[2];
	}
	
	public virtual void Start () {
        //2Pモードの場合は2Pをインスタンス化
        GameObject obj = (GameObject)Instantiate(gameMaster2P, new Vector3(-40, 0, 0), Quaternion.identity);
        ScoreGUISC[1] = (ScoreGUIScript)obj.GetComponent(typeof(ScoreGUIScript));
        ClearCheckerSC[1] = (ClearChecker)obj.GetComponent(typeof(ClearChecker));
        AppearObjectSC[1] = (AppearObject)obj.GetComponent(typeof(AppearObject));
 

        MasterSC.AppearObjectSC[1] = AppearObjectSC[1];
        MasterSC.ClearCheckerSC[1] = ClearCheckerSC[1];
        MasterSC.ScoreGUISC[1] = ScoreGUISC[1];

        mainCam.camera.enabled = false;
        cam.gameObject.SetActive(true);
        MasterSC.AppearObjectSC[1].vsMode = true ;
        AppearObjectSC[1].mainCam = mainCam ;

        ScoreGUISC[0].vsMode = true;
        ScoreGUISC[1].vsMode = true;


        ClearCheckerSC[1].masterSC = MasterSC;
        ClearCheckerSC[1].player = 2;
        ClearCheckerSC[0].rivalClearChecker = ClearCheckerSC[1];
        ClearCheckerSC[1].rivalClearChecker = ClearCheckerSC[0];
        ClearCheckerSC[0].vsMode = true;
        ClearCheckerSC[1].vsMode = true;
        ClearCheckerSC[0].enabled = true;
        ClearCheckerSC[1].enabled = true;

        ScoreGUISC[0].RivalScoreGUISC = ScoreGUISC[1];
        ScoreGUISC[1].RivalScoreGUISC = ScoreGUISC[0];
        ScoreGUISC[1].MasterScriptSC = MasterSC;

        ScoreGUISC[0].enabled = true;
        ScoreGUISC[1].enabled = true;

    }
	
	// Update is called once per frame
	public virtual void Update () {

    }
	public virtual void OnGUI () {
	}
	/// <summary>
	/// Reads digits from least significant up, filling keta equal slots right to left and leaving
	/// leading zeros blank. Example: score 305, keta 4, x 0, width 100 draws 5 at x 75 and 0 at 50
	/// (305 ≥ 10), 3 at 25, and leaves the thousands slot empty because 305 &lt; 1000.
	/// </summary>
	public virtual void DrowScore (int score, Rect pos, int keta, float oneWidth, Color color) {

        GUI.color = color;
        int digit = 1;
        int n = 0;
        int l;
        int place = 1;
        for( n = 1 ; n <= keta ; n+=1 ){
            digit = score / place;
            digit = digit % 10;
            l = (int)(pos.x + pos.width / keta * (keta - n));
            if (n > 1 && digit == 0 && score < place) {

            }
            else {
                // Each digit is drawn oneWidth of a slot wide, so values below 1 leave gaps
                // between digits.
                GUI.DrawTexture(new Rect(l, (int)pos.y, pos.width / keta * oneWidth, pos.height), num[digit], ScaleMode.StretchToFill);
            }
            place *= 10;
        }
	}
	public virtual void Main () {
	}
}
