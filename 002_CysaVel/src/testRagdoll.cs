/*
 * Test tool with two GUI buttons: one applies an explosion force from forceCenter to every
 * Rigidbody within radius, and the other puts targetGo back to the position and rotation recorded
 * in Start.
 */
using UnityEngine;

public class testRagdoll : MonoBehaviour 
{
	public GameObject forceCenter;
    public GameObject targetGo;
	public float radius = 10.0f;
	public float force = 3f;
	public float liftForce = 3f;

    Vector3 initPos = Vector3.zero;
    Quaternion iniRot = Quaternion.identity;
	 
	void Start () {
        if (null != targetGo)
        {
            initPos = targetGo.transform.position;
            iniRot = targetGo.transform.rotation;
        }
	}
	
	// Update is called once per frame
	void Update () 
    {
        
	}
    void OnGUI()
    {
        if (GUILayout.Button("beat", GUILayout.Width(50)))
		{
            if (null == forceCenter)
            {
                return;
            }
            
			Collider[] cols = Physics.OverlapSphere(forceCenter.transform.position,radius);
			for(int i = 0; i < cols.Length; i++)
			{
                Rigidbody rigi = null;
                if (null != (rigi = cols[i].GetComponent<Rigidbody>()))
                {
                    // liftForce is the upwards modifier, which makes the force lift objects as if
                    // the explosion sat lower.
                    rigi.AddExplosionForce(force, forceCenter.transform.position, radius, liftForce);
                }
			}
		}
        if (GUILayout.Button("reset",GUILayout.Width(50)))
        {
            // Only the transform is reset; the velocities of any rigidbodies stay as they are.
            targetGo.transform.position = initPos;
            targetGo.transform.rotation = iniRot;

        }
    }


}
