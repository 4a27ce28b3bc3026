/*
 * Empty component: its constructor, Start and Update do nothing.
 */
using UnityEngine;

public class UICounTrySkill : MonoBehaviour
{
    public UICounTrySkill()
    {
    }
    private void Start()
    {
    }

    private void Update()
    {
    }

}
