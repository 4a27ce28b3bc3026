/*
 * Fills and positions a tooltip panel for a goods item, a reward (prop or hero) or a monster. Each
 * Init method sets the title labels, toggles the level, sell-price and no-sell rows, clears the
 * icon holder and adds a fresh icon, then fills the name and description. It sizes the inner and
 * outer backgrounds from the description height. Finally it shifts the tooltip by a fixed offset
 * and calls RePosition to clamp it inside an area scaled from the UIRoot.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UITipsDecs : MonoBehaviour
    {
        public UILabel m_TipTypeTitleLb;
        public UILabel m_TipLevTitleLb;
        public UIWidget m_TipWg;
        public UILabel m_TipNameLb;
        public UILabel m_TipTypeLb;
        public UILabel m_TipDecsLb;
        public UILabel m_TipLevLb;
        public UIWidget m_TipBg;
        public UIWidget m_TipInBg;
        public GameObject m_useLv;
        public GameObject m_tipUsemoney;
        public UILabel m_tipusemoneyTitle;
        public UILabel m_tipUsemoneyCount;
        public GameObject m_tipnosell;
        public UILabel m_tipnoselllb; 

        /// <summary>
        /// Each Init method adds this to the current local position: 50 left and 100 up.
        /// </summary>
        private Vector3 m_TipOffset = new Vector3(-50,100,0);

        /// <summary>
        /// Only InitRewardTips sets this; SetHeroStar acts on it.
        /// </summary>
        ItemIcon m_itemIcon;
        public UITipsDecs()
        {
            
        }

        public void InitGoodsTips(int classid,int goodId,int num) 
        { 
            m_TipTypeTitleLb.text = LanguageManager.Instance.GetText("tip","typeTitle")+":"; 
            m_TipLevTitleLb.text = LanguageManager.Instance.GetText("tip", "uselev")+":"; 
            m_TipTypeLb.text = LanguageManager.Instance.GetText("tip","goods"); 
            // Clearing the icon holder first keeps icons from an earlier call from stacking.
            UITools.CleanParentChlid(m_TipWg.gameObject); 

            GoodsIcon icon = IconFact.CreateGoodsIcon(goodId); 
            UITools.AddChildAutoDepth(icon.gameObject, m_TipWg); 

            DictGoods.Model model =  Goods.GetGoodsModel(goodId); 
            // The icon has already been added when this returns, so a missing model leaves the
            // icon but skips text, sizing and repositioning.
            if (model == null) 
            {         
                LogFact.Inst().LogError("策划道具表里面没填这个东西呀DictGoods.Model  no  goodid" + goodId);       
                return; 
            } 

            // Extra background height for the optional rows. The level row adds 50, and the sell
            // or no-sell row adds 50 only while the total is still below 50. So uselevel 5 gives
            // 50 then nothing more, uselevel 0 gives 0 then 50, and both end at 50.
            int addHeight = 0; 
            if (model.uselevel <= 0) 
            { 
                m_useLv.gameObject.SetActive(false); 
            } 
            else 
            { 
                m_useLv.gameObject.SetActive(true); 
                m_TipLevLb.text = model.uselevel.ToString(); 
                addHeight += 50; 
            } 

            // A negative sellPrice marks the item as unsellable and shows the no-sell row in place
            // of the price row.
            if (model.sellPrice < 0) 
            { 
                m_tipUsemoney.gameObject.SetActive(false); 
                m_tipnosell.gameObject.SetActive(true); 
                m_tipnoselllb.text = LanguageManager.Instance.GetText("tip","nosell"); 
                if(addHeight<50)
                {
                    addHeight += 50;
                }
            } 
            else 
            { 
                m_tipUsemoney.gameObject.SetActive(true); 
                m_tipnosell.gameObject.SetActive(false); 
                m_tipusemoneyTitle.text = LanguageManager.Instance.GetText("tip", "sellmoney")+": "; 
                m_tipUsemoneyCount.text = model.sellPrice.ToString();             
                 if(addHeight<50)
                {
                    addHeight += 50;
                }
            } 

            string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(goodId).goodsQualityId); 
            name = "[" + color + "]" + Goods.GetGoodsModel(goodId).goodsName + "[-]"; 
            m_TipNameLb.text = name; 

            m_TipDecsLb.text = Goods.GetGoodsModel(goodId).desc; 

            // Example: a description 60 high with addHeight 50 gives an inner background of 60 +
            // 18 + 50 = 128 and an outer one of 140 + 128 + 10 = 278.
            m_TipInBg.height = m_TipDecsLb.height + 18 + addHeight; 
            m_TipBg.height = 140 + m_TipInBg.height + 10;             

            gameObject.transform.localPosition += new Vector3(m_TipOffset.x,m_TipOffset.y,m_TipOffset.z);
            RePosition(); 
        } 

        public void InitRewardTips(int classid, int objid,int num)
        {
            m_TipTypeTitleLb.text = LanguageManager.Instance.GetText("tip", "typeTitle") + ":"; 
            m_TipLevTitleLb.text = string.Empty; 
            m_useLv.gameObject.SetActive(false); 
            m_tipUsemoney.gameObject.SetActive(false); 
            m_tipnosell.gameObject.SetActive(false);
            UITools.CleanParentChlid(m_TipWg.gameObject);   

            Reward reward = new Reward(classid, objid, num);
            m_itemIcon = IconFact.CreateRewardItemIcon(reward);
            m_itemIcon.SetNumShow(false); 
           UITools.AddChildAutoDepth(m_itemIcon.gameObject, m_TipWg);

            // classid 0 reads the prop table and 1 builds a default hero from the hero table;
            // other values leave the type, name and description labels as they were.
            if (classid == 0)//道具
            {
                DictProp.Model model =  DictDataManager.Instance.dictProp.Dict[objid];
                m_TipTypeLb.text = LanguageManager.Instance.GetText("tip", "prop");
                string color = UICommon.GetGoodsQuaColor(model.qualityId);
                m_TipNameLb.text = "[" + color + "]" + model.name + "[-]";
                m_TipDecsLb.text = model.propdecs;
            }

            else if (classid == 1) //英雄
            {
                m_TipTypeLb.text = LanguageManager.Instance.GetText("tip", "hero");
                DictHero.Model heroModel =  DictDataManager.Instance.dictHero.Dict[objid];
                Hero hero = HeroManager.Instance.GenerateDefalutHero(heroModel.id);
                m_TipNameLb.text = UICommon.GetHeroNameByStarAndQua(hero);
                m_TipDecsLb.text =  heroModel.desc;
            }

            // An empty description hides the inner background and uses a fixed outer height of
            // 150; otherwise the heights follow the description as in InitGoodsTips, without the
            // row allowance.
            if (m_TipDecsLb.text == string.Empty)
            {
                m_TipInBg.gameObject.SetActive(false);
                m_TipBg.height = 150;
            }
            else
            {
                m_TipInBg.height = m_TipDecsLb.height + 18;
                m_TipBg.height =  140 + m_TipInBg.height+10;
            }
            gameObject.transform.localPosition += new Vector3(m_TipOffset.x, m_TipOffset.y, m_TipOffset.z);
            RePosition();
        }

        public void InitMonsterTips(int monsterID)
        {
            m_TipTypeTitleLb.text = LanguageManager.Instance.GetText("tip", "typeTitle") + ":"; 
            m_TipLevTitleLb.text =  LanguageManager.Instance.GetText("zhenRong", "level") + ":";
            m_useLv.gameObject.SetActive(true);
            m_tipUsemoney.gameObject.SetActive(false); 
            m_tipnosell.gameObject.SetActive(false);
            UITools.CleanParentChlid(m_TipWg.gameObject);  
            DictCopyEnemyManager.Model copyModel = FubenCopy.GetCopyEnemyModel(monsterID);

            // enemy_type 1 and 2 pick the type text; other values leave the type label unchanged.
            switch (copyModel.enemy_type)
            {
                case 1: //小怪
                    m_TipTypeLb.text = LanguageManager.Instance.GetText("tip", "litboy");
                    break;
                case 2: //boss
                    m_TipTypeLb.text = LanguageManager.Instance.GetText("tip", "boss");
                    break;
            }

            m_TipLevLb.text = copyModel.level.ToString();

            // A temporary Hero built from the enemy row's hero id, level, quality and star
            // supplies the icon, name and description.
            Hero hero = new Hero();
            hero.InitData(copyModel.heroid, copyModel.level, 0,copyModel.quality,copyModel.star, 1);
            HeroIcon icon = IconFact.CreateHeroIcon(hero);
            UITools.AddChildAutoDepth(icon.gameObject, m_TipWg);
            m_TipNameLb.text = UICommon.GetHeroNameByStarAndQua(hero);
            m_TipDecsLb.text = hero.Model.desc;
            if (hero.Model.desc == string.Empty)
            {
                m_TipInBg.gameObject.SetActive(false);
                m_TipBg.height = 150;
            }
            else
            {
                m_TipInBg.height = m_TipDecsLb.height + 18;
                m_TipBg.height = 140 + m_TipInBg.height+10;
            }
            gameObject.transform.localPosition += new Vector3(m_TipOffset.x, m_TipOffset.y, m_TipOffset.z);
            RePosition();
        }

        public void InitRideSkillTips()
        { 

        }

        /// <summary>
        /// Clamps the tooltip inside the panel area scaled to the UIRoot's active height, using the
        /// largest child widget width and height as the tooltip's size. Example: a 1136 by 640
        /// panel with activeHeight 720 scales by 1.125 to 1278 by 720. With a 400 by 300 largest
        /// widget, x stays within ±439 and y within -360 to 60.
        /// </summary>
        private void RePosition()
        {
            UIPanel myPanel = GetComponent<UIPanel>();

            float oldWidth = myPanel.width;
            float oldHeight = myPanel.height;

            UIRoot uiRoot = GetComponentInParent<UIRoot>();
            float scalRate = (float)uiRoot.activeHeight / (float)oldHeight;

            oldWidth = oldWidth * scalRate;
            oldHeight = oldHeight * scalRate;

            float tx;
            float ty;

            float maxWidth;
            float maxHeight;

            tx = transform.localPosition.x;
            ty = transform.localPosition.y;
            maxWidth = 0;
            maxHeight = 0;

            UIWidget[] children =gameObject.GetComponentsInChildren<UIWidget>();
            // The width and height maxima may come from different widgets, and nested widgets
            // count too.
            foreach (UIWidget widget in children)
            {
                if (widget.width > maxWidth)
                {
                    maxWidth = widget.width;
                }
                if (widget.height > maxHeight)
                {
                    maxHeight =widget.height;
                }
            }

            // The upper y limit subtracts the whole height and the lower one nothing, while x
            // subtracts half the width on both sides.
            if (ty > oldHeight / 2 - maxHeight)
            {
                ty = oldHeight / 2 - maxHeight;
            }
            if (ty < -oldHeight / 2)
            {
                ty = -oldHeight / 2;
            }

            if (tx < -(oldWidth / 2) + maxWidth/2)
            {
                tx = -(oldWidth / 2)+ maxWidth / 2;
            }
            if (tx > oldWidth / 2 - maxWidth / 2)
            {
                tx = oldWidth / 2 - maxWidth /2;
            }

            transform.localPosition = new Vector3(tx,ty,transform.localPosition.z);
        }

        /// <summary>
        /// DestroyImmediate removes the object at once rather than at the end of the frame.
        /// </summary>
        public void Release()
        {
            DestroyImmediate(gameObject);
        }

        /// <summary>
        /// Has an effect only after InitRewardTips has created m_itemIcon.
        /// </summary>
        public void SetHeroStar(int starLv)
        {
            if (m_itemIcon != null)
            {
                ItemIcon itemIcon = m_itemIcon.GetComponent<ItemIcon>();
                if (itemIcon != null)
                {
                    itemIcon.SetHeroStar(starLv);
                }
            }
        }
    }
}
