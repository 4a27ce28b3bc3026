/*
 * Shows or hides a team flag sprite, choosing the leader sprite when isLeader is true; hiding
 * leaves the sprite unchanged.
 */
using UnityEngine;

namespace Battle
{
    public class ZuduiQizi3D : MonoBehaviour
    {
        public UISprite3D m_qiziSp;

        public void ShowOrHide(bool isShow,bool isLeader = false)
        {
            gameObject.SetActive(isShow);
            if (isShow)
            {
                m_qiziSp.spriteName = isLeader ? "zudui_img_duizhangqizi" : "zudui_img_qizi01";
            }
        }
    }
}
