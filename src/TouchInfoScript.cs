/*
 * Records touch input each frame and shows it as on-screen labels. Update keeps a ten-slot
 * history, newest at index 0, of frame counts and frame times, sums movement deltas since the last
 * touch began, and on release stores the start-to-end displacement, all in public fields that
 * OnGUI reads.
 */
using UnityEngine;

public class TouchInfoScript : MonoBehaviour {
	public int[] frameCounter;  
	public float[] deltaTimeVal;  
	public Vector2[] deltaPosition;  
	public Vector2 totalDeltaPos;  
	public Vector2 biganPos;  
	public Vector2 endedPos;  
	public Vector2 movePos;  

	public TouchInfoScript () {
		frameCounter = new int[30];
		deltaTimeVal = new float[30];
		deltaPosition = new Vector2[30];
	}
	
	public virtual void Start () {
	}
	// Update is called once per frame
	public virtual void Update () {
        int i;
        int y;

        if (Input.touchCount > 0) {
            for(y=0; y < Input.touchCount ; y++){
                if (Input.GetTouch(y).phase == TouchPhase.Began) {
                    biganPos = Input.GetTouch(y).position;
                    totalDeltaPos = Vector2.zero;
                }

                //離すと値算出
                if (Input.GetTouch(y).phase == TouchPhase.Ended) {
                    endedPos = Input.GetTouch(y).position;
                    // Example: a touch that began at (100, 200) and ended at (160, 180) gives (60,
                    // -20).
                    movePos =  endedPos - biganPos;
                }
                
                // Copies slots 0–8 into 1–9 starting from the oldest end, so no value is
                // overwritten before it is copied; this repeats for each active touch, so two
                // fingers advance the history twice in one frame.
                for(i = 0 ; i < 9 ; i++){
                    deltaTimeVal[9-i] = deltaTimeVal[8-i];
                    frameCounter[9-i] = frameCounter[8-i];
                    deltaPosition[9-i] = deltaPosition[8-i];
                }
                // Slot 0 was just copied into slot 1, so incrementing it makes each entry one
                // above the one before it.
                frameCounter[0] = frameCounter[0] + 1;

                deltaTimeVal[0] = Time.deltaTime;

                if (Input.GetTouch(y).phase == TouchPhase.Moved) {
                    deltaPosition[0] = Input.GetTouch(y).deltaPosition;
                    totalDeltaPos = totalDeltaPos + deltaPosition[0] ;
                }
            }
        }
	}
	public virtual void OnGUI () {
        int i;

        for(i = 0 ; i < 10; i++){
            GUI.Label(new Rect(0, i * 20, 150, 100), 
            "flame" + frameCounter[i]);
            GUI.Label(new Rect(50, i * 20, 150, 100), 
            "time:" + deltaTimeVal[i]);
        }
        
        GUI.Label(new Rect(0, 260 , 150, 100), 
        "totalDeltaPos" + totalDeltaPos);
        GUI.Label(new Rect(0, 300 , 150, 100), 
        "biganPos" + biganPos);
        GUI.Label(new Rect(0, 320 , 150, 100), 
        "endedPos:" + endedPos);
        GUI.Label(new Rect(0, 340 , 150, 100), 
        "movePos:" + movePos);
        
	}
	public virtual void Main () {
	}
}
