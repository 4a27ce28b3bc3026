/*
 * Reference-counted network-connecting indicator. Each CreatNetConnectingTip call either builds
 * the tip from a prefab and registers its panel on the NETWORK layer, or reuses the existing one,
 * and raises the count. Each CloseNetConnetingTip lowers the count; only when it reaches zero is
 * the panel removed and the object destroyed, so calls must be paired. Mismatches between the
 * count and the object's existence are logged, and the count is corrected toward the object's
 * state.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class ConnectingTips
    {
        public string tipsName;
        /// <summary>
        /// Number of open requests still holding the tip, kept in step with obj by the create and
        /// close methods.
        /// </summary>
        public int NET_CONNECTING_REF;
        /// <summary>
        /// After DestroyImmediate, Unity's == treats the destroyed obj as null, which is what
        /// GetCurNetConnectingTip relies on.
        /// </summary>
        GameObject obj;
        public ConnectingTips(string name)
        {
            tipsName = name;
        }

        /// <summary>
        /// Private, so every instance must be built with a name.
        /// </summary>
        private ConnectingTips()
        {
        }

        public UINetConnectingTip CreatNetConnectingTip()
        {
            UINetConnectingTip netConnectingTip = null;
            Transform connectTips = GetCurNetConnectingTip();
            if (connectTips == null)
            {
                netConnectingTip = DoCreatNetConnectingTip();
            }
            else
            {
                netConnectingTip = connectTips.GetComponent<UINetConnectingTip>();
            }

            if (NET_CONNECTING_REF == 0)
            {
                if (connectTips != null)
                {
                    E_Debug.Error("测试请忽略，NetConnectingTip Is Exit,But Ref Is = 0");
                }
            }
            else
            {
                // A positive count with no object is reset to 0 before the increment below, so the
                // count restarts at 1.
                if (connectTips == null)
                {
                    E_Debug.Error("测试请忽略，NetConnectingTip Not Exit,But Ref Is > 0:" + NET_CONNECTING_REF);
                    NET_CONNECTING_REF = 0;
                }
            }

            NET_CONNECTING_REF++;
            return netConnectingTip;
        }

        private UINetConnectingTip DoCreatNetConnectingTip()
        {
            UINetConnectingTip netConnectingTip = null;
            obj = UITools.CreatObj("UI/Part/UITips/UINetConnectingTip");
            // If the prefab does not load, null is returned, but the caller still increments the
            // count.
            if (obj != null)
            {
                netConnectingTip = obj.GetComponent<UINetConnectingTip>();
                UIManager.Instance.AddPanel(obj, obj.GetComponent<UIPanel>(), UILayerEnum.NETWORK);
                netConnectingTip.Init();
                obj.name = tipsName;
            }
            return netConnectingTip;
        }

        private Transform GetCurNetConnectingTip()
        {
            if (obj != null)
            {
                return obj.transform;
            }
            return null;
        }

        public void CloseNetConnetingTip()
        {
            // Closing with no open requests keeps the count at 0 rather than letting it go
            // negative.
            if (NET_CONNECTING_REF <= 0)
            {
                NET_CONNECTING_REF = 0;
                E_Debug.Error("测试请忽略，Close NetConnectingTip,But Ref Is <= 0:" + NET_CONNECTING_REF);
            }
            else
            {
                NET_CONNECTING_REF--;
            }

            Transform connectTips = GetCurNetConnectingTip();

            // Only the last close tears the tip down, unregistering the panel from the NETWORK
            // layer before destroying the object.
            if (NET_CONNECTING_REF == 0)
            {
                if (connectTips == null)
                {
                    E_Debug.Error("测试请忽略，Close NetConnectingTip,But Tip Is Not Exit");
                }
                else
                {
                    UIManager.Instance.RemovePanel(obj, UILayerEnum.NETWORK);
                    GameObject.DestroyImmediate(connectTips.gameObject);
                }
            }
            else
            {
                if (connectTips == null)
                {
                    E_Debug.Error("测试请忽略，Close NetConnectingTip Is Not Exit,But Ref Is > 0:" + NET_CONNECTING_REF);
                }
            }
        }
    }
}
