/*
 * Each frame checks this object's position against colliders on the MoveArea layer.
 */
using UnityEngine;

public class TestPhyRacast : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        Vector3 pos;
        PositionValidate(transform.position, out pos);
	}

    /// <summary>
    /// Casts 100 units down, then 100 up, against the MoveArea layer only. The first hit point
    /// becomes posCorrect and true is returned; otherwise posCorrect is the input and false is
    /// returned. The mask is 1 shifted by the layer index, so layer 8 gives 256.
    /// </summary>
    public static bool PositionValidate(Vector3 pos,out Vector3 posCorrect)
    {
        RaycastHit hit;
        if(Physics.Raycast(pos,Vector3.down,out hit,100f,1<<LayerMask.NameToLayer("MoveArea")))
        {
            posCorrect = hit.point;

            Debug.Log("OK down" + hit.collider.name);

            return true;
        }
        if (Physics.Raycast(pos, Vector3.up, out hit, 100f, 1 << LayerMask.NameToLayer("MoveArea")))
        {
            posCorrect = hit.point;
            Debug.Log("OK up" + hit.collider.name);
            return true;
        }

        posCorrect = pos;
        Debug.LogError("Cancle");
        return false;
    }
}
