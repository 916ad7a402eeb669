/*
 * Steers the falling piece from the arrow keys, z/x, mouse or touch swipes, and turns that input
 * into a velocity on the piece's Rigidbody each frame. Other inputs give flick-to-drop,
 * tap-to-rotate and, in versus mode, a flick up that hands the piece to BlockUpperScript and
 * disables this component. Rotation snaps the piece to one of four quarter turns and stores that
 * in rotatePose. rotatePose then picks the side margins from AngleLeft and AngleRight when the
 * piece is held inside a field whose width comes from ClearChecker. On its first contact with a
 * block tagged for either player, the piece settles into the stack, hands itself and its four
 * cells to a ClearChecker and removes this component.
 */
using UnityEngine;

[System.Serializable]
public class BlockControler : MonoBehaviour
{

//	プレイヤー情報
	public bool vsMode;
	public int player = 1;
	/// <summary>
	/// Only y and height are read: a touch counts only while its y lies strictly inside that band,
	/// whatever its x.
	/// </summary>
	public Rect touchRange;
	
	public bool modeClassic = false;
	private bool trigL;
	private bool trigR;
	private bool col;
	
	public bool gravityMode = false;
	//各ブロック情報
	public int blockType = 1;
	public bool rotateSW;
	public float rotTime;
	public float autoDown = 5;
	public float touchTime;
	public bool touchOn;	//タッチばらばら
	private Vector3[] mousePos = new Vector3[3];
	private float downArrowTime;
	public float controlSpeed = 10;	//移動スピード
	public float screenPercent = 100;
	public float maxSpeed = 1.5f;
	public int rotatePose;
	public Vector2 touchMove = new Vector2(0, 0);	//移動量
	public Vector2 moveDis = new Vector2(0, 0);	//移動量
	public Vector2 blockMove = new Vector2(0, 0);
	public Vector2 blockMoveMax = new Vector2(0, 0);
//	ブロックの回転誤差
	public float[] AngleLeft;
	public float[] AngleRight;
	public int SoundOn = 0;
	public bool blockDown;
	public bool blockUp;
	/// <summary>
	/// The four cells of the piece; their layers and tags are switched together with the parent's.
	/// </summary>
	public Transform[] childBlocks = new Transform[4];
	public int Wid;
	public int Hei;
	public Vector2[] touchiPosition = new Vector2[10];
	public Vector2[] touchiMove = new Vector2[10];
	public Vector2 touchDeltaPosition;
	public float[] deltaPositionX = new float[15];
	public float[] deltaPositionY = new float[15];

//	配置時の効果音ゲートのフィルタ
	public bool ClearCheckerOnly;
	public int[] frameCounter = new int[10];


	public AudioClip putSound;

	public ClearChecker ClearCheckerSC;
	public BlockUpperScript BlockUpperSC;
	public BlockMasterScript BlockMasterSC;

	public void OnGUI ()
	{
	}

	public void Start () 
	{
		// Layer 14 marks a piece still under control; on landing it becomes 8, and
		// BlockUpperScript reacts only to colliders on 14.
		childBlocks[0].gameObject.layer = 14;
		childBlocks[1].gameObject.layer = 14;
		childBlocks[2].gameObject.layer = 14;
		childBlocks[3].gameObject.layer = 14;
	}




	
	public void Update()
	{
		// Runs before blockMove is rebuilt below, so it keeps the largest x and lowest y reached
		// in earlier frames.
		if (blockMoveMax.x < blockMove.x) blockMoveMax.x = blockMove.x;
		if (blockMoveMax.y > blockMove.y) blockMoveMax.y = blockMove.y;
		
		
		if (gravityMode)
					rigidbody.useGravity = true;
//			キー操作
		if (Input.GetKey(KeyCode.LeftArrow)){
			if (!trigL){
				transform.Translate(Vector3.left * Time.deltaTime * controlSpeed);
				trigR = false;
			}
		}
		if (Input.GetKey(KeyCode.RightArrow)){
			if (!trigR){
				transform.Translate(Vector3.right * Time.deltaTime * controlSpeed);
				trigL = false;
			}
		}
		if (Input.GetKey(KeyCode.DownArrow))
			transform.Translate(Vector3.down * Time.deltaTime * controlSpeed);
			
		if (downArrowTime < 1 )
			downArrowTime += Time.deltaTime;
				
		// A press more than 0.25 s after the last reset only restarts the timer; a second press
		// within 0.25 s finds it above zero and drops the piece, e.g. two presses 0.1 s apart.
		if (Input.GetKeyDown(KeyCode.DownArrow))
		{
			if (downArrowTime > 0.25f)
				downArrowTime = 0;
			if (downArrowTime > 0)
				blockDown = true;
		}
		
		if (Input.GetKeyDown("z"))
			rotateSW = true;
		
		if (Input.GetKeyDown("x"))
			rotateSW = true;
	
		if (Input.GetKey("q"))
			Time.timeScale = 3;
		

		blockMove.x = 0;
		blockMove.y = 0;

	
		if (Input.touchCount > 0){
			for (int t = 0;t < Input.touchCount;t++){
		
				
				
				if (Input.GetTouch(t).phase == TouchPhase.Began)
					touchTime = 0;	//ブロック回転猶予タイムをリセット
					

				if (touchRange.y < Input.GetTouch(t).position.y && touchRange.y + touchRange.height > Input.GetTouch(t).position.y){
//					指定エリアの中をタッチしたかチェック
				
//					タッチ開始座標保存
					for (int i = 0;i < 9;i++)
					{
						// Shifts the ten-slot histories one place so slot 0 takes this sample and
						// slot 1 keeps the previous one; slot 9 is dropped.
						frameCounter[9 - i] = frameCounter[8 - i];
						touchiPosition[9 - i] = touchiPosition[8 - i];
					}
					frameCounter[0] += 1;
				
					touchiPosition[0] = Input.GetTouch(t).position;
					
					
					if(Input.GetTouch(t).phase == TouchPhase.Moved){
//						画面タップが移動状態の場合移動量を取得
						touchMove = touchiPosition[0] - touchiPosition[1];
						
						// In versus mode the swipe is turned a quarter turn for each side: a swipe
						// of (0, 30) becomes (-30, 0) for player 1 and (30, 0) for player 2.
						if (vsMode == true)
						{	//	対戦時はプレイヤー別に操作
							if (player == 1)
							{
								touchDeltaPosition.x = - touchMove.y;
								touchDeltaPosition.y = touchMove.x;
							}
							else if (player == 2)
							{
								touchDeltaPosition.x = touchMove.y;
								touchDeltaPosition.y = - touchMove.x;
							}
						}
						else
							touchDeltaPosition = touchMove;
					}
		
					for (int i = 0;i < 9;i++)
					{
						// Only slots 0 to 9 are shifted; the flick test reads the three newest raw
						// pixel deltas, which are stored before the Hei division below.
						deltaPositionX[9 - i] = deltaPositionX[8 - i];
						deltaPositionY[9 - i] = deltaPositionY[8 - i];
					}
					deltaPositionX[0] = touchDeltaPosition.x;
					deltaPositionY[0] = touchDeltaPosition.y;
		
		
		
					// On release, a delta below -20 pixels in any of the last three samples counts
					// as a downward flick; in versus mode, one above 20 counts as an upward flick.
					if(Input.GetTouch(t).phase == TouchPhase.Ended){
//						タップがFlick状態かチェック
						for (int i = 0;i < 3; i++)
						{
							if (deltaPositionY[i] < -20)
								blockDown = true;
						}
						if (vsMode == true)
						{
							for (int i = 0;i < 3; i++)
							{
								if (deltaPositionY[i] > 20)
									blockUp = true;
							}
						}
					}
			
					// touchTime grows only while no flick is pending; a release within 0.25 s of
					// Began is a tap that rotates.
					if (blockDown == false && blockUp == false){
						touchTime += Time.deltaTime;
						if(Input.GetTouch(t).phase == TouchPhase.Ended && touchTime < 0.25f)
						{
							rotateSW = true;
							blockDown = false;
						}
					}
				}
			}
		}else{
			touchDeltaPosition = Vector2.zero;
		}
		

		
		
		
		// The mouse stands in for touch only when no finger is down. A left release within 0.25 s
		// rotates, a right click drops, and a left drag supplies the per-frame delta. That delta
		// is zero on the press frame because both samples are the same point.
		if (Input.touchCount == 0)
		{
			if (Input.GetMouseButtonUp(0))
			{
				if (touchTime < 0.25f)
				{
					rotateSW = true;
					touchTime = 0;
				
				}
			}
		
			if (Input.GetMouseButtonDown(1))
				blockDown = true;
		
			if (Input.GetMouseButton(0))
			{
				if (Input.GetMouseButtonDown(0))
				{
					touchTime = 0;
					mousePos[0] = Input.mousePosition;	//	押した座標
				}
				mousePos[1] = mousePos[0];					//	過去フレーム内の座標を保存;
				mousePos[0] = Input.mousePosition;			//	現在押している座標
				Vector3 fromMouseMove = mousePos[0] - mousePos[1];	//	過去フレーム内での座標移動量を計算
				touchDeltaPosition = fromMouseMove;
				
				if (blockDown == false && blockUp == false)
					touchTime += Time.deltaTime;	//ブロック回転猶予タイムを加算
			}
		}
		
		// With Hei 1000, a 20-pixel move becomes 0.02, and 0.02 * controlSpeed 10 * 100 gives a
		// blockMove.x of 20 below.
		touchDeltaPosition = new Vector2(touchDeltaPosition.x/Hei, touchDeltaPosition.y/Hei);
			
		// A drop overrides steering: velocity is pinned at -40 and the normal velocity set further
		// down is skipped.
		if (blockDown)
			rigidbody.velocity = new Vector3 (0, -40 , 0 );
		
		
		if (blockUp)
		{
			BlockUpperSC.enabled = true;
			enabled = false;
		}
		
		if (rotateSW)
		{
			// Type 1 turns -50 degrees and the snap below rounds to a quarter turn. For example, 0
			// - 50 = 310 snaps to 270, pose 1, and repeated presses step through poses 1, 2, 3 and
			// back to 0.
			if (blockType == 1)
				RotateBlock(-50);
			if (blockType == 2)
			{
				if (rotatePose == 0)
					RotateBlock(-90);
				if (rotatePose == 1)
					RotateBlock(90);
			}
			if (blockType == 3)
				RotateBlock(0);
				
			// localEulerAngles.z lies in 0 to 360, so each band maps one quadrant to a pose index
			// that also selects AngleLeft and AngleRight.
			float rotZ = transform.localEulerAngles.z;
			Vector3 euler;
				
			if ( rotZ > -45 && rotZ < 45)
			{
				euler = transform.localEulerAngles;
				euler.z = 0;
				transform.localEulerAngles = euler;
				rotatePose = 0;
			}
			if ( rotZ > 225 && rotZ < 315)
			{
				euler = transform.localEulerAngles;
				euler.z = 270;
				transform.localEulerAngles = euler;
				rotatePose = 1;
			}
			if ( rotZ > 135 && rotZ < 225)
			{
				euler = transform.localEulerAngles;
				euler.z = 180;
				transform.localEulerAngles = euler;
				rotatePose = 2;
			}
			if ( rotZ > 45 && rotZ < 135)
			{
				euler = transform.localEulerAngles;
				euler.z = 90;
				transform.localEulerAngles = euler;
				rotatePose = 3;
			}
			rotateSW = false;
		}
		
		// Swipes can only speed the fall: positive y is dropped, and the fall speed is autoDown
		// plus the downward swipe, floored at -40. Sideways speed is held to the range -40 to 40.
		blockMove = touchDeltaPosition * controlSpeed * 100;
		
		if (blockMove.y > 0)
			blockMove.y = 0;
		
		float ver;
		
		ver = -autoDown + blockMove.y;
		
		if ( ver < -40)
			ver = -40;
			
		if (blockMove.x < -40)
			blockMove.x = -40;
		if (blockMove.x > 40)
			blockMove.x = 40;
			
		if (blockDown == false && blockUp == false)
			rigidbody.velocity = new Vector3(blockMove.x,ver,0);
			
		
		float gameWidth;
		gameWidth = ClearCheckerSC.gameWidth;
		Vector3 pos;
		// The left wall is 5 - gameWidth + AngleLeft[rotatePose]; e.g. gameWidth 10 and a margin
		// of 0 give -5. The piece is put back on the wall and only motion into it is cancelled.
		// Both margin arrays need four entries, one per pose.
		if ( transform.localPosition.x < ( 4.5f - gameWidth + 0.5f + AngleLeft[rotatePose]))
		{
			pos = transform.localPosition;
			pos.x = ( 4.5f - gameWidth + 0.5f + AngleLeft[rotatePose]);
			transform.localPosition = pos;
			if (blockMove.x < 0)
				rigidbody.velocity = new Vector3 ( 0 , ver , 0 );
		}
		// The right test fires past 3.8 but places the piece at 4, both less the pose margin.
		if ( transform.localPosition.x > ( 3.8f - AngleRight[rotatePose]))
		{
			pos = transform.localPosition;
			pos.x = (4 - AngleRight[rotatePose]);
			transform.localPosition = pos;
			if (blockMove.x > 0)
				rigidbody.velocity = new Vector3 ( 0 , ver , 0 );
		}
			
		// A piece that falls below local y -10 is removed together with its cells.
		if (  transform.localPosition.y < -10)
			Destroy(this.gameObject);
	}




	
	public void FixedUpdate()
	{
	}

	public void OnCollisionEnter(Collision other)
	
	{
//		正常にブロックが積まれた判定は、操作が可能な状態の時に配置できた場合
		string otherBlockTag = "Block2P";
		// Both players' tags count as landing; touching the other player's block sends the piece
		// to the rival's checker.
		string thisBlockTag = "Block1P";
		if (player == 2){
			thisBlockTag = "Block2P";
			otherBlockTag = "Block1P";
		}
		
		if(other.transform.tag == otherBlockTag || other.transform.tag == thisBlockTag)
		{
			
			// Latches so that repeated contacts register the piece only once.
			if (!ClearCheckerOnly)
			{
				ClearCheckerOnly = true;
				if(other.transform.tag == otherBlockTag)
					ClearCheckerAdd(true);
				else if(other.transform.tag == thisBlockTag)
					ClearCheckerAdd(false);

				if (rigidbody != null)
				{
					// The settled piece can move only in the x-y plane and turn only about z, with
					// mass 1000, or 100 in classic mode.
					rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
					
					rigidbody.mass = 1000;
					if (modeClassic)
						rigidbody.mass = 100;
					rigidbody.useGravity = true;
				}
				rigidbody.velocity = new Vector3(0,0,0);
				
				gameObject.layer = 8;
				childBlocks[0].gameObject.layer = 8;
				childBlocks[1].gameObject.layer = 8;
				childBlocks[2].gameObject.layer = 8;
				childBlocks[3].gameObject.layer = 8;
				
				// SoundOn 0 mutes; otherwise volume is SoundOn * 0.2, so 5 gives full volume.
				if (SoundOn != 0)
				{
					audio.clip = putSound;
					audio.volume = (SoundOn * 0.2f);
					audio.Play();
				}
				
				ClearCheckerSC.clearCheckSW_wait = true;	//配置チェックON
				// Removes only this component: the piece stays as a settled physics body and stops
				// taking input.
				Destroy(this);
			}
		}
	}

	/// <summary>
	/// Plays whichever clip the AudioSource holds, then turns about z by r degrees.
	/// </summary>
	public void RotateBlock(int r)
	{
		if (SoundOn != 0)
		{
			audio.volume = (SoundOn * 0.2f);
			audio.Play();
		}
		transform.Rotate(new Vector3(0 , 0 , r ));
	}
	
	/// <summary>
	/// With rival true, the piece and its four cells swap to the other player's tag and go to
	/// BlockMasterSC's rival checker. Either way the checker receives the group in newBlockGroup[0]
	/// and the cells in newBlock[0..3], and allBlockAddSW is set.
	/// </summary>
	public void ClearCheckerAdd(bool rival)
	{
		ClearChecker clearCheckerTemp;
		if (!rival)
			clearCheckerTemp = ClearCheckerSC;
		else
		{
			clearCheckerTemp = BlockMasterSC.RivalClearCheckerSC;
			string newTag = "Block1P";
			if (gameObject.tag == newTag)
				newTag = "Block2P";
			gameObject.tag = newTag;
			childBlocks[0].tag = newTag;
			childBlocks[1].tag = newTag;
			childBlocks[2].tag = newTag;
			childBlocks[3].tag = newTag;
		}
		clearCheckerTemp.newBlockGroup[0] = transform;
		clearCheckerTemp.newBlock[0] = childBlocks[0];
		clearCheckerTemp.newBlock[1] = childBlocks[1];
		clearCheckerTemp.newBlock[2] = childBlocks[2];
		clearCheckerTemp.newBlock[3] = childBlocks[3];
		clearCheckerTemp.allBlockAddSW = true;
	}
}
