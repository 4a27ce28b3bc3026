using UnityEngine;

/// <summary>
/// Every method here is empty, so attaching this component has no visible effect.
/// </summary>
public class ExreasePage : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnGUI()
    {
    }

}
