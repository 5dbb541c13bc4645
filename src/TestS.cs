using UnityEngine;

public class TestS : MonoBehaviour {

	public GameObject Obj;
	private UIGrid _grid;
	// Use this for initialization
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
