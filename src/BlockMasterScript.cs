/*
 * Holds a group of settled cells and splits it once one of them starts its delete animation. Start
 * caches each child's GroupCheckerScript and DeleteBox and links each DeleteBox back to this
 * object. A DeleteBox sets groupSeparateSW, and the next Update runs CheckConnect to label the
 * cells, runs GroupDivide to move them under new groups, and destroys this object. Group number
 * 100 marks a cell not yet labelled, and 200 marks a deleting cell or a missing neighbour.
 * changeColorSW pushes blockColor to every cell.
 */
using UnityEngine;

[System.Serializable]
public class BlockMasterScript : MonoBehaviour
{
	public int blockShape;
	public int blockColor;
	public int player = 1;	//1or2

	public bool groupSeparateSW = false;
	public bool ClearCheckerAddSW = false;
	public bool changeColorSW = false;
	
//	効果音設定情報
	public int SoundOn = 0;
//	子のブロックの情報リスト
	public Transform[] childBlocks = new Transform[10];
	/// <summary>
	/// Parallel to childBlocks: slot i holds the GroupCheckerScript and DeleteBox of child i; empty
	/// child slots stay null.
	/// </summary>
	public GroupCheckerScript[] childGroupCheckerSC = new GroupCheckerScript[10];
	public DeleteBox[] childDeleteSC = new DeleteBox[10];
	public int childLength;
//	ブロック操作用
	public Transform group;
	public Transform groupOnly;
	
	public bool gravityMode;
	public Vector3 acc;
	//情報の参照
	
	public BlockControler BlockControlerSC;
	public ClearChecker ClearCheckerSC;
	public ClearChecker RivalClearCheckerSC;

	/// <summary>
	/// Each DeleteBox gets a back-reference so it can request a regroup; any blockColor other than
	/// 7 is replaced by blockShape.
	/// </summary>
	public void Start ()
	{
//		子を配列に情報を格納
		childLength = childBlocks.Length;
		for (int i = 0; i < childLength; i++)
		{
			if (childBlocks[i] != null)
			{
				childGroupCheckerSC[i] = childBlocks[i].gameObject.GetComponent<GroupCheckerScript>();
				childDeleteSC[i] = childBlocks[i].gameObject.GetComponent<DeleteBox>();
				childDeleteSC[i].blockMasterSC = this;
			}
		}
		
		
//		引き継がれたブロック情報より色設定
		if (blockColor != 7)
			blockColor = blockShape;
	}

	public void Update ()
	{
		if (gravityMode)
		{
			acc = Input.acceleration;
			// Tilt becomes a constant force: -acc.y * 5000 goes to force.x and acc.x * 5000 to
			// force.y, e.g. acc (0.2, -0.5) gives force (2500, 1000). This needs a ConstantForce
			// component.
			float forceY = -acc.y * 5000;
			float forceX = acc.x * 5000;
			
			Vector3 force = constantForce.force;
			force.x = forceY;
			constantForce.force = force;
			force = constantForce.force;
			force.y = forceX;
			constantForce.force = force;
		}
		
		// CheckConnect must run first because GroupDivide reads the groupNumber it writes; the old
		// master is destroyed after its children are moved out.
		if (groupSeparateSW == true)
		{
			groupSeparateSW = false;
			CheckConnect();
			GroupDivide();
			
			Destroy(gameObject);
		}
		
		if (changeColorSW == true)
		{
			changeColorSW = false;
			for (int i = 0; i < childLength; i++)
			if (childBlocks[i] != null)
			{
				childGroupCheckerSC[i].blockColor = blockColor;
				childGroupCheckerSC[i].changeColorSW = true;
				// Also shows each child's renderer again.
				childBlocks[i].gameObject.renderer.enabled = true;
			}
		}
	}
	
	/// <summary>
	/// Works in three passes over the children. Deleting cells numbered 200 move under groupOnly
	/// with their own Rigidbody, and the distinct numbers are collected. Then each number other
	/// than 0 and 200 gets a new group object holding its cells.
	/// </summary>
	public void GroupDivide ()
	{
		GameObject newBlockGroup;	//生成用
		
		int i;	//すべての子ブロック参照用
		int k;	//新規ブロックグループ生成参照用
		
		int p = 0;	//配列参照用_重複のない配列を生成
		int[] groupChecker = new int [childLength];
		int[] groupBlockKeep = new int [childLength];
		
		for (i = 0; i < childLength; i++)
		{
//			子が存在したら１つ目のグループだけ解体しgroupOnlyへ所属する
			if (childGroupCheckerSC[i] != null)
			{
				groupChecker[i] = childGroupCheckerSC[i].groupNumber;
				if (childGroupCheckerSC[i].groupNumber == 200 && childBlocks[i] != null)
				{
					rigidbodySetting( childBlocks[i] );
					childBlocks[ i ].parent = groupOnly;
				}
			}
		}
		
		bool sameChecker;
		

		// groupBlockKeep starts zeroed, so 0 counts as already present and unused slots stay 0;
		// e.g. numbers 1, 1, 200, 2 give 1, 200, 2, 0.
		for (i = 0; i < childLength; i++)
		{
			sameChecker = false;
			for (k = 0; k < childLength; k++)
			{
				if (groupBlockKeep[k] == groupChecker[i])
					sameChecker = true;
			}
			if (sameChecker == false)
			{
				groupBlockKeep[p] = groupChecker[i];
				p++;
			}
		}
		
		for (k = 0;k < childLength;k++)
		{
			if (groupBlockKeep[k] != 0 && groupBlockKeep[k] != 200)
			{
//				新規グループをマスターの子に生成
				newBlockGroup = new GameObject("newBlockGroup");
				newBlockGroup.layer = 8;
				if (player == 1)
					newBlockGroup.tag = "Block1P";
				else
					newBlockGroup.tag = "Block2P";
				rigidbodySetting(newBlockGroup.transform);
				
				newBlockGroup.AddComponent("BlockMasterScript");
				newBlockGroup.transform.parent = group;
				
				BlockMasterScript blockMasterScriptSC = newBlockGroup.GetComponent<BlockMasterScript>();
				blockMasterScriptSC.group = group;
				blockMasterScriptSC.player = player;
				blockMasterScriptSC.groupOnly = groupOnly;
				blockMasterScriptSC.ClearCheckerSC = ClearCheckerSC;
				blockMasterScriptSC.RivalClearCheckerSC = RivalClearCheckerSC;
				
				p = 0;
				for (i = 0;i < childLength;i++)
				{
					if (childGroupCheckerSC[i] != null)
					if (groupBlockKeep[k] == childGroupCheckerSC[i].groupNumber)
					if (childBlocks[i] != null)
					{
						childBlocks[i].parent = newBlockGroup.transform;
						blockMasterScriptSC.childBlocks[p] = childBlocks[i];
						p++;
					}
				}
			}
		}
		
	}
	
	/// <summary>
	/// Resets every cell to 100 and marks cells whose DeleteBox is enabled as 200. Each unlabelled
	/// cell then takes its neighbours' lowest number, or a fresh one counting up from 1 if that
	/// lowest is 100, and passes it to SetAroundVal. The loop repeats until GetAroundValSame holds
	/// for every cell.
	/// </summary>
	public void CheckConnect ()
	{
		int i;
		int blockNumberChecker = 1;
		int memory = 0;
		for ( i = 0; i < childLength; i++){
			if (childGroupCheckerSC[i] != null){
				childGroupCheckerSC[i].groupNumber = 100;
				if (childDeleteSC[i].enabled)
					childGroupCheckerSC[i].groupNumber = 200;
			}
		}
		
		for ( i = 0; i < childLength; i++){
			if (childGroupCheckerSC[i] != null)
			if (childGroupCheckerSC[i].groupNumber == 100)
			{
				memory = GetAroundValMin(i);
				if (memory == 100)
				{
					memory = blockNumberChecker;
					blockNumberChecker++;
				}
				SetAroundVal(i,memory);
			}
		}
		
		bool groupChecker = false;
		
		while (groupChecker == false){
			groupChecker = true;
			for ( i = 0; i < childLength; i++){
				if (childGroupCheckerSC[i] != null)
				if (GetAroundValSame(i) == false)
				{
					groupChecker = false;
					memory = GetAroundValMin(i);
					SetAroundVal(i,memory);
				}
			}
		}
	
	}
	
	/// <summary>
	/// A cell numbered 200 always agrees; otherwise any neighbour with a different number other
	/// than 200 breaks agreement. Missing neighbours read as 200 and so are ignored; e.g. a 3
	/// beside a 3, a 5 and a gap gives false.
	/// </summary>
	public bool GetAroundValSame(int i)
	{
		int j;
		int[] bufferArray = new int[4];
		bool sameFlug = true;
		
		int bufferNumber = childGroupCheckerSC[i].groupNumber;
		
		if (bufferNumber != 200)
		{
			for (j = 0; j < 4; j++)
			{
				if (childGroupCheckerSC[i].aroundCheckerSc[j] != null)
				{
					bufferArray[j] = childGroupCheckerSC[i].aroundCheckerSc[j].groupNumber;
				}
				else
				{
					bufferArray[j] = 200;
				}
			}
			for (j = 0; j < 4; j++)
			{
				if (bufferNumber != bufferArray[j])
				if (200 != bufferArray[j]){
					sameFlug = false;
				}
			}
		}
		return sameFlug;
	}
	
	/// <summary>
	/// Lowest of the four neighbour numbers, with gaps read as 200; a cell with no neighbours
	/// yields 200.
	/// </summary>
	public int GetAroundValMin (int i)
	{
		int j;
		int[] bufferArray = new int[4];
		int bufferMin = 0;
		for (j = 0; j < 4; j++){
			if (childGroupCheckerSC[i].aroundCheckerSc[j] != null){
				bufferArray[j] = childGroupCheckerSC[i].aroundCheckerSc[j].groupNumber;
			}else{
				bufferArray[j] = 200;
			}
		}
		
		bufferMin = Mathf.Min(bufferArray);
		return bufferMin;
	}
	
	
	/// <summary>
	/// Writes one groupNumber to cell i and to each non-null neighbour in aroundCheckerSc.
	/// </summary>
	public void SetAroundVal (int i ,int setNumber)
	{
		int j;
		setNumber = 200;
		childGroupCheckerSC[i].groupNumber = setNumber;
		for ( j = 0; j < 4; j++)
		if (childGroupCheckerSC[i].aroundCheckerSc[j] != null)
		{
			childGroupCheckerSC[i].aroundCheckerSc[j].groupNumber = setNumber;
		}
	}
	
	
	/// <summary>
	/// Adds a Rigidbody only when none exists, copying this object's mass, so this object must have
	/// one; an existing body is left unchanged.
	/// </summary>
	public void rigidbodySetting (Transform block)
	{
		if (block.gameObject.GetComponent("Rigidbody") == null)
		{
			block.gameObject.AddComponent(typeof(Rigidbody));
			block.gameObject.rigidbody.mass = rigidbody.mass;
			block.gameObject.rigidbody.constraints = RigidbodyConstraints.FreezePositionZ | RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY;
			block.gameObject.rigidbody.useGravity = true;
		}
	}
}
