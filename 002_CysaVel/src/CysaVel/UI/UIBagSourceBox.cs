/*
 * A page that shows one goods item: its icon, its name in its quality colour, its description, and
 * how many are owned against the number a hero summon needs, as text and as a slider. The goods id
 * comes from the "goodId" open option. The source button opens the goods-get info page for that
 * id.
 */
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIBagSourceBox : UIPage
    {
        public UIWidget  m_goodIcon;
        public UILabel m_goodDesLb;
        public UILabel m_haveTitle;
        public UISlider m_ownSlider;
        public UILabel m_ownNum;
        public UILabel m_goodName;
        public UILabel m_sourceLb;
        private int m_goodId;

        protected override void DoOpen()
        {
            base.DoOpen();
            if (m_options.Count != 0)
            {
                if (m_options.ContainsKey("goodId"))
                {
                    // int.Parse throws if the option is not a whole number. Without the option,
                    // m_goodId keeps its previous value.
                    m_goodId = int.Parse(m_options["goodId"]);
                }
            }
            Init();
        }

        public void Init()
        {
            // Old icon children are cleared first, so reopening does not stack icons.
            UITools.CleanParentChlid(m_goodIcon.gameObject);
            GoodsIcon tGoodIcon = IconFact.CreateGoodsIcon(m_goodId, null);
            UITools.AddChildAutoDepth(tGoodIcon.gameObject, m_goodIcon);
            tGoodIcon.SetSize(90, 90);

            // The name is wrapped in an NGUI colour tag: "[colour]", then the name, then "[-]" to
            // end the colour.
            m_goodName.text = "[" + UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(m_goodId).goodsQualityId) + "]" +
                               Goods.GetGoodsModel(m_goodId).goodsName + "[-]";
            m_goodDesLb.text = Goods.GetGoodsModel(m_goodId).desc;
            InitText();

        }

        public void InitText()
        {
            m_haveTitle.text = LanguageManager.Instance.GetText("common", "have");

            // SummonNeedGoods maps the goods to the hero it can summon, then reads that hero's
            // summonGoodsNum.
            int tNum = SummonNeedGoods();
            m_ownNum.text = GoodsManager.Instance.GetGoodsNum(m_goodId).ToString() + "/" + tNum.ToString();
            
            // Float division, e.g. 3 owned of 10 needed gives 0.3. With a needed count of 0 the
            // value is infinity, or NaN when none are owned.
            m_ownSlider.value = (float)GoodsManager.Instance.GetGoodsNum(m_goodId) / tNum;

            m_sourceLb.text = LanguageManager.Instance.GetText("bag", "source");
        }

        public int SummonNeedGoods()
        {
            int tHeroId = Goods.GetGoodsCanSummonHeroId(m_goodId);
            DictHeroSummon.Model tModel = Hero.GetSummonModel(tHeroId);
            return tModel.summonGoodsNum;
         
        }

        public void OnClickSource()
        {
            UICommon.OpenGoodsGetInfoPage(m_goodId, 0);
        }


    }


}
