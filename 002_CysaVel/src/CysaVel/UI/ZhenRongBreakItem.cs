/*
 * Shows one break material as "held/needed", for example "3/5", next to a goods icon. A click does
 * nothing when enough is held, and only logs otherwise.
 */
namespace CysaVel.UI
{
    using UnityEngine;

    public class ZhenRongBreakItem : MonoBehaviour
    {
        public UILabel m_goodNum;
        public GameObject m_Good;
        private bool m_IsMax;
        public void Init(Goods good)
        {
            m_goodNum.text = GoodsManager.Instance.GetGoodsNum(good.Id) + "/" + good.Num;
            GameObject goods = UITools.CreatObj("UI/Part/UIIcon/GoodsIcon");
            goods.GetComponent<GoodsIcon>().InitData(good.Id);
            UITools.AddChild(goods, m_Good);

            // True when the held count is at least the needed count.
            m_IsMax = GoodsManager.Instance.GetGoodsNum(good.Id) < good.Num ? false : true;
            
        }

        public void OnClickGood()
        {
            if (m_IsMax == true)
                return;
        	// Writes a log only when Unity logging is enabled.
        	if (UnityEngine.Debug.logger.logEnabled) LogFact.Inst().LogMsg("Goods Path");
        }
    }
}
