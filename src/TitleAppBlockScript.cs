/*
 * Spawns a falling block every 0.3 seconds. A random prefab from block is cloned near this
 * transform with a random rotation, then given a downward velocity of 10 and free rotation. The
 * clone is parented here, fitted with a hitBlock component wired to titleSC and hitGameSC, and
 * destroyed after ten seconds. Start fills mateUV with eight UV offsets.
 */
using UnityEngine;

[System.Serializable]
public class TitleAppBlockScript : MonoBehaviour {
	public Transform[] block = new Transform[8];
	public float timmer;
	public Vector2[] mateUV = new Vector2[10];
	public AudioClip  hitSound;
	public TitleScript      titleSC;
	public hitGame          hitGameSC;
	// Use this for initialization
	public void Start () {
		mateUV[0] = new Vector2(0, 0);
		mateUV[1] = new Vector2(0, -0.25f);
		mateUV[2] = new Vector2(0, -0.50f);
		mateUV[3] = new Vector2(0, -0.75f);
		
		mateUV[4] = new Vector2(0.50f, 0);
		mateUV[5] = new Vector2(0.50f, -0.25f);
		mateUV[6] = new Vector2(0.50f, -0.50f);
		mateUV[7] = new Vector2(0.50f, -0.75f);
	}
	
	// Update is called once per frame
	public void Update () {
		if(timmer>0.3f){
			
			Vector3 posWork = new Vector3(0,0,0);
			// Integer Random.Range excludes its maximum, so the offset runs from -5 to 4 on x and
			// z.
			posWork.x = transform.position.x + Random.Range(-5, 5);
			posWork.y = transform.position.y + Random.Range(0, 0);
			posWork.z = transform.position.z + Random.Range(-5, 5);

			Vector3 eulerWork;
			eulerWork.x = Random.Range(0, 360);
			eulerWork.y = Random.Range(0, 360);
			eulerWork.z = Random.Range(0, 360);
			// Picks 0-6, which indexes the first seven prefabs in block.
			int  colorWork = Random.Range(0, 7);
			int randWork = colorWork;
			if(colorWork >= 7)randWork = 6;
			Transform blockWork = 
				(Transform)Instantiate(block[randWork],posWork,Quaternion.identity);
			BlockControler blockControl = (BlockControler)blockWork.GetComponent(typeof(BlockControler));
			// Removes the clone's BlockControler. The color is then set through BlockMasterScript,
			// which is kept for one second with changeColorSW set before it is removed.
			Destroy(blockControl);
			BlockMasterScript blockMaster = (BlockMasterScript)blockWork.GetComponent(typeof(BlockMasterScript));
			blockMaster.blockColor = randWork;
			blockMaster.changeColorSW = true;
			
			Destroy(blockMaster,1);
			
			
			blockWork.localEulerAngles = eulerWork;
			Vector3 velocityWork = blockWork.rigidbody.velocity;
			velocityWork.y = -10;
			blockWork.rigidbody.velocity = velocityWork;
			blockWork.rigidbody.constraints = RigidbodyConstraints.None;
			
			blockWork.parent = transform;
			BoxCollider boxWork = (BoxCollider)blockWork.GetComponent(typeof(BoxCollider));
			boxWork.size = new Vector3(4,4,4);
			// The added hitBlock gets the block type, both script references and the child blocks
			// taken from BlockMasterScript.
			hitBlock hitWork = (hitBlock)blockWork.gameObject.AddComponent("hitBlock");
			hitWork.blockType = randWork;
			hitWork.titleSC   = titleSC;
			hitWork.hitGameSC = hitGameSC;
			hitWork.childBlock = blockMaster.childBlocks;
			blockWork.audio.clip = hitSound;
			Destroy(blockWork.gameObject, 10);
			timmer  = 0;
		}
		timmer = timmer + Time.deltaTime;
	}
}
