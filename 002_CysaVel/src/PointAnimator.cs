using UnityEngine;

/// <summary>
/// Component whose Start and Update bodies are empty.
/// </summary>
public class PointAnimator : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
