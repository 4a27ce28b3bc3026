using UnityEngine;

public class TestNavValidPos : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        // Each frame, looks for a navmesh point within 10 units on all areas (-1) and logs an
        // error if none is found.
        NavMeshHit hit;
        bool s = NavMesh.SamplePosition(transform.position, out hit, 10,-1);
        if (!s)
        {
            Debug.LogError("errror pos");
            return;
        }
        Debug.Log("source:" + transform.position + " sample:" + hit.position);
	}
}
