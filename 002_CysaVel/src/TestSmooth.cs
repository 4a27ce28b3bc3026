/*
 * Prepares a stepwise move around center, from this object's position toward target, over count
 * (100) steps. Start computes the per-step angle, the per-step radius change and both directions;
 * Update does not use them.
 */
using UnityEngine;

public class TestSmooth : MonoBehaviour {

    public Transform center;

    public Transform target;

    public float deltaAngle;

    public float deltaRadiu;

    public Vector3 startDir;
    public Vector3 targetDir;

    public Vector3 currentPos;

    public float currentRadiu;

    int currentCount = 0;


    int count = 100;
	// Use this for initialization
	void Start () {
        // Splits the angle between the two directions into 100 steps, so a 90° separation gives
        // 0.9° per step.
        deltaAngle = Vector3.Angle(target.position - center.position, gameObject.transform.position - center.position) / count;
        startDir = (gameObject.transform.position - center.position).normalized;
        targetDir = (target.position - center.position).normalized;
        currentRadiu = (gameObject.transform.position - center.position).magnitude;
        currentPos = gameObject.transform.position;

        // Radius change per step is the difference of distances from center over 100, so moving
        // from 5 to 15 units gives 0.1 per step.
        deltaRadiu = ((target.position - center.position).magnitude - (gameObject.transform.position - center.position).magnitude) / count;


        currentCount = 0;
	}
	
	// Update is called once per frame
	void Update () {
	    
	    
	}
}
