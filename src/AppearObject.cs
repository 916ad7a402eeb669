/*
 * Spawns and hands off this player's falling blocks. Two preview blocks are kept in app[0] and
 * app[1] at the nextBlock slots, and nextNum marks the one that drops next. When the "w" key is
 * pressed or appearSwitch is set, that block gets its settings and is registered with
 * ClearCheckerSC. It is then moved to the start height and released to physics, and its slot is
 * refilled. A tap on a TouchChange button swaps which preview is active. appSphereSwitch and
 * fixBlockSW trigger one-shot spawns of bonus spheres and a fixed block.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AppearObject : MonoBehaviour {

	//get touch value
	public int rotateMode = 0;
	
	//updown2P
	public bool vsMode = false;
	public int player = 1;

	public bool appearSwitch;

	public int appSphereSwitch;
	
	//20100620NextBlock
	public bool fixBlockSW;
	public float fixBlockCounter;
	
    public bool gravityMode = false;
    public int controlSpeed = 3;
	
	//SoundON
	public int SoundON;
	
	/// <summary>
	/// World y coordinate that a released block is placed at.
	/// </summary>
	public int startPos = 21;
	/// <summary>
	/// Index (0 or 1) of the preview slot that drops next; the other slot is drawn with colour 7.
	/// </summary>
	public int nextNum = 0;
	public Transform[] nextBlock = new Transform[2];
	public Transform startBlock;

	public Transform[] block = new Transform[8];//20100620NextBlock
	/// <summary>
	/// Start fills eight entries as offsets into a 2x4 texture atlas; entries 8 and 9 stay zero.
	/// </summary>
	public Vector2[] mateUV = new Vector2[10];//20100620NextBlock
	
	public Transform blockSphere;
	public Transform blockFix;
	public bool nextChangeSW;
	/// <summary>
	/// The two live preview blocks; appBlock refills a slot after its block is released.
	/// </summary>
	private Transform[] app = new Transform[2];
	private int[] appNum = new int[2];

	public AudioClip cBlockSound;

	public int Wid;	//screenSizeWidth
	public int Hei;	//screenSizeHeight
	
	//rightleft1P : 3,2rightleft2P:5
	public int screenPercent = 100;
	
	/// <summary>
	/// Screen-pixel region passed on to each released block's controller.
	/// </summary>
	public Rect touchRange;
	
	public bool debugDis = false;
	public Camera mainCam;
	public Camera cam;
	public Transform group;
	public Transform groupOnly;
	public GameObject floorCol;
	public ClearChecker ClearCheckerSC;

	public virtual void OnGUI () {
		if(debugDis){
	    	GUI.BeginGroup( new Rect( 200*player-100, 0, 200, 200 ) );
			GUI.Box( new Rect( 0, 0, 200, 200*0.5f ), "AppearObject");
	    	GUI.EndGroup() ;
		}
	}
	
	public virtual void Update () {
		Wid = Screen.width;
		Hei = Screen.height;
		
		touchRange.x = 0;
		touchRange.width = Wid;
		touchRange.y = 0;
		touchRange.height = Hei;
		
		//position is Bottom = 0, Top = 1
		if(vsMode){
			// Camera rect values are normalized from the bottom, so cam.rect.y 0.5 and height 0.5
			// with Hei 800 give y 400 and height 400.
			touchRange.y = Hei*cam.rect.y;
			touchRange.height = Hei*cam.rect.height ;
		}
		
		// The block must be fully set up and registered before it is released and its slot
		// refilled by appBlock.
		if(Input.GetKeyDown("w") || appearSwitch){
			BlockControler blockControler = app[nextNum].GetComponent<BlockControler>();
			BlockMasterScript blockMaster = app[nextNum].GetComponent<BlockMasterScript>();
			
			blockControler.enabled = true;
			blockControler.controlSpeed = controlSpeed;
			blockControler.screenPercent = screenPercent;
			blockControler.autoDown = 1 + ClearCheckerSC.Level;

			blockControler.SoundOn = ClearCheckerSC.SoundON;
		    blockControler.ClearCheckerSC = ClearCheckerSC;
			
			blockControler.Wid = Wid;
			blockControler.Hei = Hei;
			
			blockControler.vsMode = vsMode;
			blockControler.player = player;
			blockControler.touchRange = touchRange;
			
			ClearCheckerSC.controlBlockObj = app[nextNum];
			ClearCheckerSC.controlBlockSC = blockControler;
			ClearCheckerSC.blockMasterSC = blockMaster;
			
			if(ClearCheckerSC.masterSC.gameModeFlag[1]) blockControler.modeClassic = true;
			
			blockMaster.group = group;
			blockMaster.player = player;
			blockMaster.groupOnly = groupOnly;
			
			
			blockMaster.SoundOn = ClearCheckerSC.SoundON;
		    if(gravityMode){
		        // Gravity mode adds a ConstantForce component to the block and flags the master
		        // script.
		        app[nextNum].gameObject.AddComponent("ConstantForce");
		        blockMaster.gravityMode = true;
		    }
		    
			blockMaster.ClearCheckerSC = ClearCheckerSC;
			blockMaster.RivalClearCheckerSC = ClearCheckerSC.rivalClearChecker;
			
			// Keeps the start marker's x and z, but forces the height to startPos.
			app[nextNum].position = startBlock.transform.position;
			Vector3 appPos = app[nextNum].position;
			appPos.y = startPos;
			app[nextNum].position = appPos;
			// Preview blocks are kinematic, so clearing the flag hands the block over to physics.
			app[nextNum].rigidbody.isKinematic = false;
			
			app[nextNum].parent = group;
			
			// appBlock made the preview's child colliders triggers; children that have a renderer
			// get solid colliders again.
			Component[] childrenTransform = app[nextNum].gameObject.GetComponentsInChildren(typeof(Transform));
			for(int i = 0 ; i < childrenTransform.Length; i++){
				if(null != childrenTransform[i].gameObject.renderer)
					childrenTransform[i].gameObject.collider.isTrigger = false;
			}
		
			// Refilling the same slot keeps both previews occupied, and clearing appearSwitch
			// makes the release fire once per request.
			appBlock(nextNum);
			appearSwitch = false;
		}
		
		if(!ClearCheckerSC.pauseSW){
			// Only a touch in its Began phase or a mouse-down frame supplies the tap point.
			if(Input.touchCount > 0 || Input.GetMouseButtonDown(0)){
		    	Vector2 touchVec = new Vector2();
		    	
		    	if(Input.touchCount > 0){
		    		if(Input.GetTouch(0).phase == TouchPhase.Began)
		    		touchVec = Input.GetTouch(0).position;
		    	}else if( Input.GetMouseButtonDown(0)){
					touchVec = Input.mousePosition;
				}
		    	
		    	Ray localRay = new Ray();
				// Rays come from the main camera while it is enabled, and otherwise from this
				// player's camera.
				if(mainCam.camera.enabled) localRay = mainCam.ScreenPointToRay(touchVec);
				else localRay = cam.ScreenPointToRay(touchVec);
	
				RaycastHit hit = new RaycastHit();
				Physics.Raycast(localRay, out hit, 1000);
				if(hit.transform != null){
					// A swap happens only when the button for the slot that is not currently
					// active is hit.
					if(hit.transform.name.StartsWith("TouchChange1")&& nextNum == 1) nextChangeSW = true;
					if(hit.transform.name.StartsWith("TouchChange2")&& nextNum == 0) nextChangeSW = true;
				}
			}
		}
				
		if(nextChangeSW){
			nextChangeSW = false;
		
			//play effect sound
			if(SoundON != 0){
				audio.clip = cBlockSound;
				audio.volume = SoundON * 0.2f;
				audio.Play();
			}

			//change color next block
			BlockMasterScript blockMaster = app[nextNum].gameObject.GetComponent<BlockMasterScript>();
			// The outgoing block is set to colour 7, and the incoming active block takes the
			// colour matching its shape.
			blockMaster.blockColor = 7;
			blockMaster.changeColorSW = true;

			//change color control block
			if(nextNum == 0) nextNum = 1;
			else nextNum = 0;
			
			blockMaster = app[nextNum].gameObject.GetComponent<BlockMasterScript>();
			blockMaster.blockColor = blockMaster.blockShape;
			blockMaster.changeColorSW = true;
		}
	

		//20110531ClassicMode
		if(appSphereSwitch > 0) {
			int[] randomArray = new int[10];
			float blockPos = ClearCheckerSC.gameWidth * 0.1f;
			for(int i = 0 ; i < 10 ; i++) randomArray[i] = i;
			
			Transform aBlock;
			Vector3 pos;
			
			string colorTag = null;
			if(player == 1) colorTag = "Block1P";
			else colorTag = "Block2P";
			
			if(appSphereSwitch >= 1 && appSphereSwitch < 10){
				for (int j = 0; j < appSphereSwitch; j++) {
					// rand indexes the columns still left; after use, the entries from rand onward
					// shift left by one, so the same column is never picked twice in one request.
					int rand = Random.Range(0, 10 - j);
					
					pos = startBlock.transform.position;
					
					// Column c sits 5 - c*blockPos from the start x, so a gameWidth of 10 gives
					// blockPos 1 and columns c=0..9 map to offsets 5 down to -4.
					pos.x += 5 - randomArray[rand] * blockPos;
					
		            aBlock = (Transform)Instantiate(blockSphere, pos, Quaternion.identity); 
		            aBlock.parent = groupOnly;
		            //next to bar
		            aBlock.tag = colorTag;
		            ClearCheckerSC.newBlock[j] = aBlock;
		            
		            StartCoroutine(BonusBlockApp(aBlock));
		    
					for (int k=rand; k < 10-1;k++) randomArray[k] = randomArray[k+1];
				}
	        }
	        
	        if(appSphereSwitch >= 10){
				for (int j = 0; j < 10; j++) {
					pos = startBlock.transform.position;
					
					pos.x += 5 - j * blockPos;
		            aBlock = (Transform)Instantiate(blockSphere, pos, Quaternion.identity); 
		            aBlock.parent = groupOnly;
		            //next to bar
		            aBlock.tag = colorTag;
		            ClearCheckerSC.newBlock[j] = aBlock;
		            
		            StartCoroutine(BonusBlockApp(aBlock));
				}
	        }
	        
	        // Set after the spheres are stored in newBlock, so that ClearCheckerSC sees the whole
	        // batch.
	        ClearCheckerSC.allBlockAddSW = true;
	        appSphereSwitch = 0;
		}
		
		//20100620NextBlock
		if(fixBlockSW) {
			fixBlockSW = false;
			
			Vector3 pos2P = new Vector3(0,-1,0);
			// The integer Random.Range excludes its upper bound, so x is one of -5..3.
			pos2P.x = Random.Range(-5,4);
			Transform blockFixOfSetter = (Transform)Instantiate(blockFix,pos2P, Quaternion.identity);
			blockFixOfSetter.parent = groupOnly;
			ClearCheckerSC.newBlock[0] = blockFixOfSetter;
		}
	}
	
	public virtual void appBlock(int nextNum) {
		//20110608MasterON
		int blockNum = Random.Range(0,7);	//rand value 0-6
		if(blockNum >= 7) blockNum = 6;
		
		string colorTag = null;
		
		if(player == 1) colorTag = "Block1P";
		else colorTag = "Block2P";
		
		Vector3 pos_block;
		
		pos_block = nextBlock[nextNum].position;
		
        app[nextNum] = (Transform)Instantiate(block[blockNum], pos_block, Quaternion.identity);
        app[nextNum].rigidbody.useGravity = false;
        app[nextNum].parent = nextBlock[nextNum];
        
        app[nextNum].tag = colorTag;
        // Layer 15 keeps the preview out of the raycasts that are used for touch swaps.
        app[nextNum].gameObject.layer = 15;//Ignore Ray
        
		BlockMasterScript blockMaster = app[nextNum].GetComponent<BlockMasterScript>();
		blockMaster.changeColorSW = true;
		
		appNum[nextNum] = blockNum;
        //childColor
        foreach(Transform childBlock in blockMaster.childBlocks){
        	// Preview children become triggers and take the player's tag; they are made solid
        	// again on release.
        	childBlock.gameObject.collider.isTrigger = true;
       		childBlock.gameObject.tag = colorTag;
        }
        
        //nextBlockPos+1 or -1
        //000403 0602
        if(blockNum == 1){
        	Vector3 shiftPos = app[nextNum].position;
        	shiftPos.x = app[nextNum].position.x+0.5f;
        	app[nextNum].position = shiftPos;
        	shiftPos = app[nextNum].position;
        	shiftPos.y = app[nextNum].position.y+-0.5f;
        	app[nextNum].position = shiftPos;
        }
        if(blockNum == 5){
        	Vector3 shiftPos = app[nextNum].position;
        	shiftPos.y = app[nextNum].position.y+-0.5f;
        	app[nextNum].position = shiftPos;
        }
	}
	
	public virtual void Awake () {
		Wid = Screen.width;
		Hei = Screen.height;
		
		touchRange.x = 0;
		touchRange.width = Wid;
		touchRange.y = 0;
		touchRange.height = Hei;
		
		//position is Bottom = 0, Top = 1
		if(vsMode){
			touchRange.y = Hei*cam.rect.y;
			touchRange.height = Hei*cam.rect.height ;
		}
	}
	
	public virtual void Start () {
		// The debug box is shown only in debug builds.
		if(!Debug.isDebugBuild) debugDis = false;
		
		//chanege  to touch uv 0107
		int blockNum = 0;
		mateUV[blockNum].x = 0 ;	
		mateUV[blockNum].y = 0 ;
		blockNum++;
		mateUV[blockNum].x = 0 ;
		mateUV[blockNum].y = -0.25f ;
		blockNum++;
		mateUV[blockNum].x = 0 ;
		mateUV[blockNum].y = -0.50f ;
		blockNum++;
		mateUV[blockNum].x = 0 ;
		mateUV[blockNum].y = -0.75f ;
		blockNum++;
		mateUV[blockNum].x = 0.5f ;
		mateUV[blockNum].y = 0 ;
		blockNum++;
		mateUV[blockNum].x = 0.5f ;
		mateUV[blockNum].y = -0.25f;
		blockNum++;
		mateUV[blockNum].x = 0.5f ;
		mateUV[blockNum].y = -0.50f;
		blockNum++;
		mateUV[blockNum].x = 0.5f ;
		mateUV[blockNum].y = -0.75f;
		
		
		// A missing key reads as 0, which silences the swap sound.
		SoundON = PlayerPrefs.GetInt("SoundON");
		controlSpeed = PlayerPrefs.GetInt("controlSpeed", controlSpeed);
		
		if(PlayerPrefs.HasKey("screenPer")) screenPercent = PlayerPrefs.GetInt("screenPer");
		else screenPercent = 100;
		
		appBlock(0);

		//vs mode dekinai 20101011
		if(!vsMode){
			appBlock(1);
		
			//color empty
			BlockMasterScript blockMaster2 = app[1].gameObject.GetComponent<BlockMasterScript>();
			blockMaster2.blockColor = 7;
			blockMaster2.changeColorSW = true;
		}

		if(player == 2) floorCol.tag = "Block2P";
	}
	
	/// <summary>
	/// After two seconds the sphere is moved to layer 8.
	/// </summary>
	public virtual IEnumerator BonusBlockApp(Transform appShere) {
    	yield return new WaitForSeconds(2.0f);
    	appShere.gameObject.layer = 8;//Float
	}
}
