/*
 * Builds the game's popup tips and dialog boxes. Each Creat method makes a prefab through
 * UITools.CreatObj, registers its UIPanel with UIManager on either the ATTENTION or the NETWORK
 * layer, initialises the component and places it. The network connecting tip is shared by every
 * caller. CreatNetConnectingTip and CloseNetConnetingTip count open requests in the static
 * NET_CONNECTING_REF, so only the first create builds the tip and only the close that brings the
 * count to zero removes it. Both find the live tip by its child name under the NETWORK layer root.
 * CreateChangeEffectTip schedules its own close three seconds later.
 */
using System;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI{
    public class TipsMananger:MonoInstance<TipsMananger>
    {
        /// <summary>
        /// Number of callers that currently want the connecting tip shown. It is static, so all
        /// callers share it. Each CreatNetConnectingTip must be paired with one
        /// CloseNetConnetingTip, and the mismatch checks below reset it to 0.
        /// </summary>
        public static int NET_CONNECTING_REF = 0;
        private void Init () {
            
        }

        /// <summary>
        /// A classid of 2 goes to InitGoodsTips; every other value, including 0 or negatives, goes
        /// to InitRewardTips.
        /// </summary>
        public UITipsDecs CreatGoodsTips(GameObject target,int classid,int goodsId, int goodNum)
        {
            GameObject obj = UITools.CreatObj("UI/Part/UITips/UITipsDecs");
            UITipsDecs comp = obj.GetComponent<UITipsDecs>();
            UIManager.Instance.AddPanel(comp.GetComponent<UIPanel>(),UILayerEnum.ATTENTION);

            Vector3 v = target.transform.position;
            // The target's world position is converted through the tip's own
            // InverseTransformPoint, and the result is written as the tip's local position.
            comp.transform.localPosition = comp.transform.InverseTransformPoint(v);
            // Only z is replaced, with element 3 of UIDefine.UI_LAYER_Z_BASE, so that array needs
            // at least four entries; x and y come from the conversion above.
            comp.transform.localPosition = new Vector3(comp.transform.localPosition.x,
                comp.transform.localPosition.y, 
                UIDefine.UI_LAYER_Z_BASE[3]);// z轴调近

            if (classid == 2)
            {
                comp.InitGoodsTips(classid, goodsId, goodNum);
            }
            else
            {
                comp.InitRewardTips(classid, goodsId, goodNum);
            }

            return comp;
        }


        /// <summary>
        /// Anchored the same way as the goods tip, but z is left as the conversion produced it
        /// instead of being pulled forward.
        /// </summary>
        public UITipsDecs CreatMonsterTips(GameObject target,int monsterId)
        {
            GameObject obj = UITools.CreatObj("UI/Part/UITips/UITipsDecs");
            UITipsDecs comp = obj.GetComponent<UITipsDecs>();
            UIManager.Instance.AddPanel(comp.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);

            Vector3 v = target.transform.position;
            comp.transform.localPosition = comp.transform.InverseTransformPoint(v);

            comp.InitMonsterTips(monsterId);

            return comp;
        }

        /// <summary>
        /// Unlike the goods tip, Init runs before AddPanel here, and the tip sits at a fixed local
        /// offset (120, -40, 0) rather than near a target object.
        /// </summary>
        public UIRideSkillTip CreatRideSkillTips(RideSkill s)
        {
            GameObject obj = UITools.CreatObj("UI/Part/UITips/UIRideSkillTip");
            UIRideSkillTip comp = obj.GetComponent<UIRideSkillTip>();
            comp.Init(s);
            UIManager.Instance.AddPanel(comp.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);

            comp.transform.localPosition = new Vector3(120f, -40f, 0f);

            return comp;
        }

        public ZhenRongStarInfoTips CreatStarTips(int heorid, int star)
        {//根据英雄ID和星级产生星级详细信息界面
            GameObject obj = UITools.CreatObj("UI/Part/UITips/ZhenRongStarInfoTips");
            ZhenRongStarInfoTips comp = obj.GetComponent<ZhenRongStarInfoTips>();
            comp.Init(heorid, star);
            UIManager.Instance.AddPanel(comp.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);
            comp.transform.localPosition = new Vector3(120f, -40f, 0f);
            return comp;
        }
        /// <summary>
        /// Same prefab and placement as CreatStarTips; only the initialiser differs, with
        /// InitBranchStar receiving brahstar.
        /// </summary>
        public ZhenRongStarInfoTips CreatBrahStarTips(int heorid, int brahstar)
        {//根据英雄ID和星级产生星级详细信息界面
            GameObject obj = UITools.CreatObj("UI/Part/UITips/ZhenRongStarInfoTips");
            ZhenRongStarInfoTips comp = obj.GetComponent<ZhenRongStarInfoTips>();
            comp.InitBranchStar(heorid, brahstar);
            UIManager.Instance.AddPanel(comp.GetComponent<UIPanel>(), UILayerEnum.ATTENTION);
            comp.transform.localPosition = new Vector3(120f, -40f, 0f);
            return comp;
        }

        /// <summary>
        /// Returns the single connecting tip and always increments NET_CONNECTING_REF. The tip is
        /// created only when none is found under the NETWORK layer root; otherwise the existing one
        /// is reused.
        /// </summary>
        public UINetConnectingTip CreatNetConnectingTip()
        {
            UINetConnectingTip comp = null;
            Transform tr = GetCurNetConnectingTip();
            if (tr == null)
            {
                comp = DoCreatNetConnectingTip();
            }
            else
            {
                comp = tr.GetComponent<UINetConnectingTip>();
            }

            // Reconciles the counter with what is on screen. If a tip exists while the count is 0,
            // this is only logged. If the count is above 0 but no tip exists, the count is reset
            // to 0. For example, a count of 3 whose tip was destroyed elsewhere becomes 0 and then
            // 1 after the increment, matching the newly built tip.
            if (NET_CONNECTING_REF == 0)
            {
                if (tr != null)
                {
                    LogFact.Inst().LogWarning("NetConnectingTip Is Exit,But Ref Is = 0");
                }
            }
            else
            {
                if (tr == null)
                {
                    LogFact.Inst().LogWarning("NetConnectingTip Not Exit,But Ref Is > 0:" + NET_CONNECTING_REF);
                    NET_CONNECTING_REF = 0;
                }
            }

            NET_CONNECTING_REF++;

            return comp;
        }

        /// <summary>
        /// If CreatObj yields null this returns null, and the caller still increments the counter.
        /// </summary>
        private UINetConnectingTip DoCreatNetConnectingTip()
        {
            UINetConnectingTip comp = null;
            GameObject obj = UITools.CreatObj("UI/Part/UITips/UINetConnectingTip");
            if (obj != null)
            {
                comp = obj.GetComponent<UINetConnectingTip>();
                UIManager.Instance.AddPanel(comp,obj.GetComponent<UIPanel>(),UILayerEnum.NETWORK);
                comp.Init();
            }

            return comp;
        }

        /// <summary>
        /// Finds the tip by the child name "UINetConnectingTip", which UINetConnectingTip.Init
        /// assigns, so a tip that was never initialised is not found. Returns null when the NETWORK
        /// layer root is missing.
        /// </summary>
        private Transform GetCurNetConnectingTip()
        {
            GameObject obj = UIManager.Instance.GetLayerRoot(UILayerEnum.NETWORK);
            if (obj != null)
            {
                return obj.transform.FindChild("UINetConnectingTip");
            }
            return null;
        }

        /// <summary>
        /// Example: two creates leave the count at 2. The first close lowers it to 1 and the tip
        /// stays; the second lowers it to 0 and removes the tip. A close at count 0 keeps the count
        /// at 0, logs a warning, and still removes any tip it finds.
        /// </summary>
        public void CloseNetConnetingTip()
        {
            if (NET_CONNECTING_REF <= 0)
            {
                NET_CONNECTING_REF = 0;
                LogFact.Inst().LogWarning("Close NetConnectingTip,But Ref Is <= 0:" + NET_CONNECTING_REF);
            }
            else
            {
                NET_CONNECTING_REF--;
            }

            Transform tr = GetCurNetConnectingTip();
            if (NET_CONNECTING_REF == 0)
            {
                if (tr == null)
                {
                    LogFact.Inst().LogWarning("Close NetConnectingTip,But Tip Is Not Exit");
                }
                else
                {
                    UIManager.Instance.RemovePanel(tr.GetComponent<UINetConnectingTip>(),UILayerEnum.NETWORK);
                    // DestroyImmediate removes the tip within this frame. Otherwise a
                    // CreatNetConnectingTip called right after could still find the old object by
                    // name and reuse it.
                    UnityEngine.Object.DestroyImmediate(tr.gameObject);
                }
            }
            else
            {
                if (tr == null)
                {
                    LogFact.Inst().LogWarning("Close NetConnectingTip Is Not Exit,But Ref Is > 0:" + NET_CONNECTING_REF);
                }
            }
        }

        /// <summary>
        /// No sharing or counting here: every call stacks a separate error panel on the NETWORK
        /// layer. Nothing happens if the prefab or its component is missing.
        /// </summary>
        public void CreateNetErrorTip(UINetDataErrorTip.NETDATAERROR error,HTTPManager.ResponseData data)
        {
            GameObject obj = UITools.CreatObj("UI/Part/UITips/UINetDataErrorTip");
            if (obj)
            {
                UINetDataErrorTip comp = obj.GetComponent<UINetDataErrorTip>();
                if (comp)
                {
                    UIManager.Instance.AddPanel(comp,obj.GetComponent<UIPanel>(),UILayerEnum.NETWORK);
                    comp.Init(error,data);
                }
            }
        }

        /// <summary>
        /// The YesAndNoBoxSer prefab carries UINetConnectLostTip. Title is passed before content to
        /// match its six-argument Init. isChange decides whether the yes label and handler go on
        /// the right button.
        /// </summary>
        public GameObject CreatYesAndNoBox(string yes, string no, string content,string title, BoxManager.BoxDel callBack, bool isChange = false)
        {
            GameObject go = UITools.CreatObj("UI/Pages/UIBox/YesAndNoBoxSer");
            UINetConnectLostTip tip = go.GetComponent<UINetConnectLostTip>();
            UIManager.Instance.AddPanel(tip, go.GetComponent<UIPanel>(), UILayerEnum.NETWORK);
            tip.Init(yes, no, title, content, callBack, isChange);
            return go;
        }

        /// <summary>
        /// One-button notice built on the UINetErrrorTips component in the NETWORK layer; nothing
        /// is returned to the caller.
        /// </summary>
        public void CreatOneButtonBox(string btnName, string content, string title, BoxManager.BoxDel callBack)
        {
            GameObject go = UITools.CreatObj("UI/Pages/UIBox/OneButtonBox");
            UINetErrrorTips tip = go.GetComponent<UINetErrrorTips>();
            UIManager.Instance.AddPanel(tip, go.GetComponent<UIPanel>(), UILayerEnum.NETWORK);
            tip.Init(btnName, content, title, callBack);
        }

		/// <summary>
		/// 创建cd期间的转换特效提示
		/// </summary>
		public void CreateChangeEffectTip()
		{
			UIChangeEffTip comp = null;
			GameObject obj = UITools.CreatObj("UI/Part/UITips/UIChangeEffTip");
            // Logs and returns before registering anything when the prefab cannot be created, so
            // no close is scheduled either.
            if (null == obj)
            {
                LogFact.Inst().LogWarning("error! cant find UI/Part/UITips/UIChangeEffTip");
                return;
            }
            obj.name.Replace("(Clone)", string.Empty);
			if (obj != null)
			{
				comp = obj.GetComponent<UIChangeEffTip>();
				UIManager.Instance.AddPanel(obj.GetComponent<UIPanel>(), UILayerEnum.NETWORK);
				comp.Init();
			}

			// Invoke calls the method by its string name after 3 seconds, so renaming
			// CloseChangeEffectTip requires changing this string.
			Invoke( "CloseChangeEffectTip", 3);
		}

		/// <summary>
		/// 关闭cd期间的转换特效提示
		/// </summary>
		public void CloseChangeEffectTip()
		{
			GameObject obj = UIManager.Instance.GetLayerRoot(UILayerEnum.NETWORK);
			if (obj != null)
			{
				// Finds the tip by the child name "UIChangeEffTip(Clone)". When several exist,
				// each call destroys only the first match.
				Transform tr = obj.transform.FindChild("UIChangeEffTip(Clone)");
				UnityEngine.Object.DestroyImmediate(tr.gameObject);
			}
		}
    }
}
