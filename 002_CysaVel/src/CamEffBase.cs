/*
 * Base component whose two virtual hooks do nothing unless a subclass overrides them.
 */
using UnityEngine;

public class CamEffBase : MonoBehaviour 
{
    public virtual void OnTransparent(Renderer rend) { }
    public virtual void OnRestore(Renderer rend) { }
}
