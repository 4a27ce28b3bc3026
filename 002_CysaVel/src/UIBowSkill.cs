using UnityEngine;

/// <summary>
/// Empty skill script with no behaviour yet.
/// </summary>
public class UIBowSkill : MonoBehaviour
{
    // Use this for initialization
    private void Start()
    {

    }

    // Update is called once per frame
    private void Update()
    {

    }
}
