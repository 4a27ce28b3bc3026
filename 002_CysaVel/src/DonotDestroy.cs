/*
 * On Awake, marks its GameObject to survive scene loads.
 */
using UnityEngine;

public class DonotDestroy : MonoBehaviour
{
	void Awake ()
    {
        DontDestroyOnLoad(gameObject);
	}
}
