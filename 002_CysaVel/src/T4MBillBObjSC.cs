using UnityEngine;

/// <summary>
/// Holds a Renderer and a Transform reference, both hidden in the Inspector, with no behaviour of
/// its own.
/// </summary>
public class T4MBillBObjSC : MonoBehaviour {

	[HideInInspector]
	public Renderer Render;
	[HideInInspector]
	public Transform Transf;
	
}
