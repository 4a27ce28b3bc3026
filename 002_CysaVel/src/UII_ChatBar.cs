/*
 * Empty MonoBehaviour with no fields or behaviour of its own.
 */
using UnityEngine;

public class UII_ChatBar : MonoBehaviour {

    public UII_ChatBar()
    {

    }
	void Start () {
	
	}

	void Update () {
	
	}
}
