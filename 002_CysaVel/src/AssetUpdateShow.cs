/*
 * Shows or hides the update progress view. Show activates the object, gets the AssetUpdateManager
 * singleton and restarts the tween from its start.
 */
using UnityEngine;
using CysaVel;
public class AssetUpdateShow : MonoBehaviour
{
    AssetUpdateManager updateManager;
    public UIProgressBar slider;
    public UITweener tweener;
   
    public void Show()
    {
        this.gameObject.SetActive(true);
        updateManager = AssetUpdateManager.Instance;
        tweener.ResetToBeginning();
    }

    public void Hide()
    {
        this.gameObject.SetActive(false);
    }
	
}
