using UnityEngine;

public class FloatPropChange : MonoBehaviour {
	public string propertyName;
	public float value;
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
		// Renderer.material gives this renderer its own material copy; setting it every frame
		// keeps it matched to value.
		this.GetComponent<Renderer>().material.SetFloat (propertyName, value);
	}
}
