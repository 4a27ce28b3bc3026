/*
 * Draws the stored rect as a cyan wire box in the object's local space, as a scene gizmo.
 */
using UnityEngine;

public class TableSize3D : MonoBehaviour {

    public Rect rect;

	void Start () {
	
	}
	
	void Update () {
	
	}

    void OnDrawGizmos()
    {
        Gizmos.matrix = transform.localToWorldMatrix;
        Gizmos.color = Color.cyan;
        Gizmos.DrawWireCube(rect.center, rect.size);
    }
}
