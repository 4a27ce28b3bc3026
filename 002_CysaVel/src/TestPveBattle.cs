using UnityEngine;

public class TestPveBattle : MonoBehaviour {

	// Use this for initialization
    void Start()
    {
        // Keeps this object alive across scene loads so its button remains.
        GameObject.DontDestroyOnLoad(gameObject);
        DictDataManager.Instance.Init("Dict/", null);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    void OnGUI()
    {
        
        if (GUI.Button(new Rect(0, 0, 100, 40), "unLogin"))
        {
            Application.LoadLevel("Main");
        }
    }

}
