/*
 * When this object is clicked, casts a ray from the current scene camera through the mouse
 * position and forwards the click to every DragonTreasureViewObject it hits.
 */
using UnityEngine;

public class RayCastIgnore : MonoBehaviour
{
    private void OnMouseDown()
    {
        RaycastHit[] hits;
        Ray ray = CysaVel.SceneCameraMgr.Instance.GetCurCamera().ScreenPointToRay(Input.mousePosition);
        // RaycastAll returns every hit along the ray, not just the nearest, so treasures behind
        // this object also receive the click.
        hits = Physics.RaycastAll(ray);
        if (hits != null)
        {
            for (int i = 0; i < hits.Length; i++)
            {
                Battle.DragonTreasureViewObject treasure = hits[i].transform.GetComponent<Battle.DragonTreasureViewObject>();
                if (treasure != null)
                {
                    treasure.OnMouseDown();
                }
            }
        }
    }
}
