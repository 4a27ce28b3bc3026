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
        if (!NavMesh.SamplePosition(transform.position, out hit, 10,NavMesh.AllAreas))
        {
            Debug.LogError("errror pos");
            return;
        }
        Debug.Log("source:" + transform.position + " sample:" + hit.position);
	}
}
