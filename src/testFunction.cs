using UnityEngine;

public class testFunction : MonoBehaviour {
	// Use this for initialization
	public virtual void Start () {

        print("Start");
	}
	// Update is called once per frame
	public virtual void Update () {
	}
	/// <summary>
	/// Editor only: runs when the component is added or reset.
	/// </summary>
	public virtual void Reset () {
        print("Reset");
	}
	/// <summary>
	/// Runs before OnEnable, which runs before Start.
	/// </summary>
	public virtual void Awake () {
        print("Awake");
    }
    public virtual void OnEnable () {
        print("OnEnable");
    }

	public virtual void Main () {
	}
}
