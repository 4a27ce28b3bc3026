using UnityEngine;

/// <summary>
/// Forwards a click on a click-blocking collider to every treasure object along the same ray,
/// including ones hidden behind it.
/// </summary>
public class RayCastIgnore : MonoBehaviour
{
    private void OnMouseDown()
    {
        RaycastHit[] array;
        Ray ray = CysaVel.SceneCameraMgr.Instance.GetCurCamera().ScreenPointToRay(Input.mousePosition);
        // RaycastAll does not stop at the first hit, so treasures behind this collider are
        // reached.
        array = Physics.RaycastAll(ray);
        if (array != null)
        {
            for (int i = 0; i < array.Length; i++)
            {
                Battle.DragonTreasureViewObject component = array[i].transform.GetComponent<Battle.DragonTreasureViewObject>();
                if (component != null)
                {
                    component.OnMouseDown();
                }
            }
        }
    }
}
