using UnityEngine;

public class Test_Mathf : MonoBehaviour
{

    public float angle = 90;
    // Use this for initialization
    void Start()
    {
        // Logs cos(90 - angle) in degrees, which equals sin(angle).
        Debug.Log(Mathf.Sqrt(10));
        Debug.Log(Mathf.Cos((90 - angle) * Mathf.Deg2Rad));

    }

    // Update is called once per frame
    void Update()
    {

    }
}
