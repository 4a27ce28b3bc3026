using UnityEngine;

/// <summary>
/// This component is empty and has no behaviour.
/// </summary>
public class TestInspector : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
