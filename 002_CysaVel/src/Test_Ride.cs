/*
 * An on-screen test harness whose buttons drive one RiderView with the rider and horse set in the
 * inspector. "Get On" runs SetRider, SetHorse and GetOn in the required order, and "Get Off",
 * "Run" and "Idle" act on that same view.
 */
using UnityEngine;
using UnityEngine.UI;
using CysaVel;

public class Test_Ride : MonoBehaviour 
{
    public GameObject rider;
    public GameObject horse;

    RiderView riderView = new RiderView();

    void Start () 
	{
	
	}

    void OnGUI()
    {
        // Each press runs the full setup again before mounting, since the view needs the rider set
        // before the horse.
        if (GUI.Button(new Rect(0, 0, 100, 40), "Get On"))
        {
            riderView.SetRider(rider);
            riderView.SetHorse(horse);
            riderView.GetOn();
        }

        if (GUI.Button(new Rect(0, 50, 100, 40), "Get Off"))
        {
            riderView.GetOff();
        }

        if (GUI.Button(new Rect(0, 100, 100, 40), "Run"))
        {
            // Plays "run" on the horse and "ride_run" on the rider; the animations come from the
            // earlier Get On.
            riderView.Play("run");
        }

        if (GUI.Button(new Rect(0, 150, 100, 40), "Idle"))
        {
            riderView.Play("idle");
        }
    }

}
