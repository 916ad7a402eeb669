/*
 * On its first Update only, logs this object's child count and every Transform found under the
 * object named "Wall", which includes Wall's own Transform; count then stays 1.
 */
using UnityEngine;

public class test : MonoBehaviour {
	public int count;  

	public virtual void Update () {

        Component[] go;    
        if (count == 0 ){
            print(transform.childCount);
            go = GameObject.Find("Wall").GetComponentsInChildren(typeof(Transform));
            {
                int i = 0;
                Component[] children = go;
                for (; i < (children == null ? 0 : children.Length); ++i)
                {
                    Component go2 = children[i];
                    print(go2);
                }
            }
            count = 1;
        }
	}
	public virtual void Main () {
	}
}
