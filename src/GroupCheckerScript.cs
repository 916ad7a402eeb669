/*
 * Holds one cell's colour index and shifts its mesh UVs to show that colour in a 2-column by 4-row
 * texture atlas. Start caches the GroupCheckerScript and DeleteBox on each of up to four
 * neighbours. Update applies the colour only when changeColorSW is set, then clears it.
 */
using UnityEngine;

[System.Serializable]
public class GroupCheckerScript : MonoBehaviour {
	public int blockColor;
	public bool changeColorSW;

	public int groupNumber=0;
	public int workGroupNumber=0;

	public GameObject[] aroundObj = new GameObject[4];
	public GroupCheckerScript[] aroundCheckerSc = new GroupCheckerScript[4];
	public DeleteBox[] aroundDeleteSc = new DeleteBox[4];
	
	public virtual void Start () {
		int i=0;
		// Neighbour slots left empty keep null entries in both cached arrays.
		for (;i<4;i++){
			if(aroundObj[i] != null){
				aroundCheckerSc[i] = aroundObj[i].gameObject.GetComponent<GroupCheckerScript>();
				aroundDeleteSc[i] = aroundObj[i].gameObject.GetComponent<DeleteBox>();
			}
		}
	}
	
	public virtual void Update () {
		if(changeColorSW == true) {
			changeColorSW = false;
			UvChange(blockColor);
		}
	}
	
	/// <summary>
	/// Finds the atlas cell that uv[0] is in and moves every UV by (target cell offset minus
	/// current cell offset). Example: uv[0] (0.1, 0.8) is in cell 0, and num 5 gives an offset of
	/// (0.5, -0.5), so uv[0] becomes (0.6, 0.3).
	/// </summary>
	public virtual void UvChange ( int num ) {
		Vector2 numUV = new Vector2(2,4);
		Vector2 UV_GRID = new Vector2( 1.0f/numUV.x, 1.0f/numUV.y );
		MeshFilter meshFilter = gameObject.GetComponent<MeshFilter>();

		Vector2[] mateUV = meshFilter.mesh.uv;
		Vector2 UV_RAW = new Vector2((int)(mateUV[0].x/UV_GRID.x),numUV.y-1.0f-(int)(mateUV[0].y/UV_GRID.y));
		int RAW_UV_num = (int)(UV_RAW.x + UV_RAW.y*numUV.x);
		
		Vector2 numOffset = new Vector2(UV_GRID.x*(num%numUV.x), -UV_GRID.y*(int)(num/numUV.x) );
		Vector2 rawOffset = new Vector2(UV_GRID.x*(RAW_UV_num%numUV.x), -UV_GRID.y*(int)(RAW_UV_num/numUV.x) );
		numOffset -= rawOffset;
		Vector2[] newUVs = new Vector2[meshFilter.mesh.uv.Length];
		
		for(int i = 0; i < meshFilter.mesh.uv.Length; i++){
			newUVs[i] = mateUV[i] + numOffset;
		}
		meshFilter.mesh.uv = newUVs;
    }
    

}
