/*
 * Component holding a list of Unity objects in needfile; Start and Update are empty.
 */
using System.Collections.Generic;
using UnityEngine;

public class NeedAbundleFile : MonoBehaviour {

    public List<Object> needfile = new List<Object>();

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
