/*
 * Builds an item slot that shows a player economy, goods or hero icon, chosen by a class id, plus
 * optional count, name, marker, VIP and effect decorations. InitData instantiates the matching
 * icon prefab, names it "icon" and parents it under m_ItemIconWg. SetAddIcon, SetGray, ResetColor
 * and SetSize later find it again under that name. The class and object ids stored by InitData
 * feed SetCostNum, the press tip and the click callback. The tip made on press is held in m_Tip
 * and released on press release, on the next press and on destroy.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class ItemIcon : MonoBehaviour
    {
        public UIWidget m_ItemIconWg;
        public GameObject m_Effect;
        public UILabel m_numLabel;
        public UISprite m_firstDropSp;
        public UIWidget m_frame;
        public UILabel m_NameLb;
        public GameObject m_signPic;
        public GameObject m_vipBg;
        public UILabel m_vipLab;  
        public UILabel m_getNumLab;

        /// <summary>
        /// A value of -1 means no star has been set; the press tip receives a star only when this
        /// value is zero or more.
        /// </summary>
        private int m_hero_star = -1;

        /// <summary>
        /// Invoked with the stored class id, the object id and this slot when the frame is clicked.
        /// </summary>
        public delegate void ClickCallBack(int classId, int ObjId, ItemIcon icon);
        private ClickCallBack m_callBack = null;

        private int m_data_classId;  
        private int m_data_objId;      

        /// <summary>
        /// Owned amount refreshed by SetCostNum and compared against m_data_needNum to choose the
        /// label color.
        /// </summary>
        private long m_data_curNum;     
        private int m_data_needNum;    

        private UITipsDecs m_Tip = null;

        /// <summary>
        /// The class id selects the icon branch, and unknown ids log an error and return. The
        /// economy and hero branches also return early when their prefab cannot be created, which
        /// skips the resets at the end. The goods branch does not return early and always reaches
        /// those resets.
        /// </summary>
        public void InitData(int classId, int objId, ClickCallBack callback = null)
        {
            m_data_classId = classId;
            m_data_objId = objId;
            m_callBack = callback;

            if (classId == (int)DictClassEnum.Player)
            {
                // objId is treated as a prop id and converted to an economy; its name goes into
                // m_NameLb even though SetNameShow(false) below hides the label.
                EconomyEnum Economylimit = (EconomyEnum)PlayerEconomy.PropIdToEconomyId(objId);
                this.m_NameLb.text = UICommon.GetEconomyName(Economylimit);

                GameObject ecoObj = UITools.CreatObj("UI/Part/UIIcon/EconomyIcon");
                if (ecoObj == null)
                {
                    return;
                }
                EconomyIcon icon = ecoObj.GetComponent<EconomyIcon>();
                if (icon != null)
                {
                    icon.InitData(Economylimit);
                    icon.name = "icon";
                    UITools.AddChildAutoDepth(icon.gameObject, m_ItemIconWg);
                }
            }
            else if (classId == (int)DictClassEnum.Goods)
            {
                GameObject goodsObj = UITools.CreatObj("UI/Part/UIIcon/GoodsIcon");
                if(goodsObj!=null)
                {
                    DictGoods.Model goodsmodel = Goods.GetGoodsModel(objId);
                    if(goodsmodel!=null)
                    {
                        DictGoodsType.Model goodsTypemodel =  Goods.GetGoodsTypeModel((DictGoodsTypeEnum)goodsmodel.goodsTypeId);
                        GoodsIcon icon = goodsObj.GetComponent<GoodsIcon>();
                        if(icon!=null)
                        {
                            // A goods type whose bagType is "prop" is shown with the HERO icon
                            // type. Goods type id 112 shows the goods returned by
                            // GetStartHeroPropBox. Every other type uses the plain InitData.
                            if (goodsTypemodel.bagType == "prop")
                            {
                                icon.InitDataByType(objId, UIIconTexture.IconType.HERO);
                            }
                            else if(goodsmodel.goodsTypeId == 112)
                            {
                                // A result of 0 leaves the icon uninitialized, though it is still
                                // named and parented below.
                                if (Goods.GetStartHeroPropBox(objId)!=0)
                                {
                                    DictGoods.Model model =  Goods.GetGoodsModel(Goods.GetStartHeroPropBox(objId));
                                    icon.InitDataByType(model.goodsId, UIIconTexture.IconType.HERO);                                  
                                }
                            }
                            else
                            {
                                icon.InitData(objId);
                            }
                            icon.name = "icon";
                            UITools.AddChildAutoDepth(icon.gameObject, m_ItemIconWg);
                        }
                    }
                    else
                    {

                        // Without a goods model, the blank GoodsIcon is still named and parented,
                        // which keeps later FindChild("icon") lookups working, and the missing id
                        // is logged.
                        GoodsIcon icon = goodsObj.GetComponent<GoodsIcon>();
                        if (icon != null)
                        {
                            icon.name = "icon";
                            UITools.AddChildAutoDepth(icon.gameObject, m_ItemIconWg);
                        }

                        LogFact.Inst().LogError("策划道具表里面没填这个东西呀DictGoods.Model  no  goodid"+ objId);
                    }
                    
                }
            }else if(classId == (int)DictClassEnum.Hero)
            {
                // A default hero is generated from objId and handed to the hero icon.
                Hero hero = HeroManager.Instance.GenerateDefalutHero(objId);
                GameObject heroObj = UITools.CreatObj("UI/Part/UIIcon/HeroIcon");
                if (heroObj == null)
                {
                    return;
                }
                HeroIcon icon = heroObj.GetComponent<HeroIcon>();
                if (icon != null)
                {
                    icon.InitData(hero);
                    icon.name = "icon";
                    UITools.AddChildAutoDepth(icon.gameObject, m_ItemIconWg);
                }
            }else
            {
                LogFact.Inst().LogError("error! invalid classId=" + classId);
                return;
            }
            // These calls return the slot to a base state. The count, first-drop marker, add icon,
            // name and sign are hidden. The collider is enabled only when a callback was given.
            SetNumShow(false);
            SetFirstDropShow(false);
            SetAddIcon(false);
            SetClickCallBack(callback);
            SetNameShow(false);
            ShowSignPic(false);            
        }

        /// <summary>
        /// Accepts goods and economy ids only; any other class leaves the slot untouched.
        /// </summary>
        public void InitCostItem(int classId, int objId, ItemIcon.ClickCallBack callback = null)
        {
            if(classId == (int)DictClassEnum.Goods || classId == (int)DictClassEnum.Player)
            {
                InitData(classId, objId, callback);
            }
        }

        /// <summary>
        /// Accepts hero ids only; any other class leaves the slot untouched.
        /// </summary>
        public void InitRewardItem(int classId, int objId, ItemIcon.ClickCallBack callback = null)
        {
            if (classId == (int)DictClassEnum.Hero)
            {
                InitData(classId, objId, callback);
            }
        }

        public void SetCostNum(int num)
        {
            m_data_needNum = num;

            // For a hero class the current count is not refreshed and keeps its earlier value. The
            // economy branch maps objId, a prop id, to its economy as InitData does.
            if (m_data_classId == (int)DictClassEnum.Player)
            {
                m_data_curNum = UserManager.Instance.GetCurPlayerEconomy((EconomyEnum)PlayerEconomy.PropIdToEconomyId(m_data_objId));
            }
            else if (m_data_classId == (int)DictClassEnum.Goods)
            {
                m_data_curNum = GoodsManager.Instance.GetGoodsNum(m_data_objId);
            }

            // Owned versus needed decides the color. For example, owned 3 with num 5 gives a red
            // "3/5" with the add icon and gray. Owned 5 or more gives a green label.
            if (m_data_curNum >= m_data_needNum)
            {
                m_numLabel.color = Color.green;               
            }
            else
            {
                m_numLabel.color = Color.red;
                SetAddIcon(true);
                SetGray();
            }
            m_numLabel.text = m_data_curNum.ToString() + "/" + m_data_needNum.ToString();
            SetNumShow(true);
        }
        public void SetRewardItemNum(int num)
        {
            // A zero count leaves the label and its visibility as they were.
            if (num == 0)
            {
                return;
            }
            m_numLabel.text = num.ToString();
            SetNumShow(true);
        }

        public void SetRewardItemNameColorWithQuality(string color,string name)
        {
            // Wraps the name in NGUI color markup, where [-] closes the color, so color is the hex
            // string that markup expects. The font size is then forced to 18.
            m_NameLb.text = "[" + color + "]" + name + "[-]";

            m_NameLb.fontSize = 18;
 
            SetNameShow(true);
        }

        public void SetRewardItemName(string name)
        {
            m_NameLb.text = name;
            SetNameShow(true);
        }

        /// <summary>
        /// Finds the placed child named "icon"; only goods icons act on the flag. SetGray and
        /// ResetColor below follow the same pattern.
        /// </summary>
        public void SetAddIcon(bool isShow)
        {
            GameObject icon = (this.m_ItemIconWg.transform.FindChild("icon")).gameObject;
            if (m_data_classId == (int)DictClassEnum.Goods)
            {
                icon.GetComponent<GoodsIcon>().SetAddIcon(isShow);
            }
        }

        public void SetGray()
        {
            GameObject icon = (this.m_ItemIconWg.transform.FindChild("icon")).gameObject;
            if (m_data_classId == (int)DictClassEnum.Goods)
            {            
                icon.GetComponent<GoodsIcon>().SetGray();
            }
        }

        public void ResetColor()
        {
            GameObject icon = (this.m_ItemIconWg.transform.FindChild("icon")).gameObject;
            if (m_data_classId == (int)DictClassEnum.Goods)
            {
                icon.GetComponent<GoodsIcon>().ResetColor();
            }
        }
 
        public void SetNumShow(bool show)
        {
            if (m_numLabel != null)
            {
                m_numLabel.gameObject.SetActive(show);
            }
        }

        public void SetFirstDropShow(bool show)
        {
            if (m_firstDropSp != null)
            {
                m_firstDropSp.gameObject.SetActive(show);
            }
        }

        public void SetNameShow(bool isShow)
        {
            m_NameLb.gameObject.SetActive(isShow);
        }

        public void ShowSignPic(bool show)
        {
            this.m_signPic.gameObject.SetActive(show);
        }

        public void ShowVipLevel(int level)
        {
            this.m_vipBg.SetActive(true);
            // The level fills the placeholder of the localized text stored under
            // "activity"/"vipDouble".
            this.m_vipLab.text = string.Format(LanguageManager.Instance.GetText("activity", "vipDouble"), level);
        }

        public void ShowGetNumLab(int num)
        {
            this.m_getNumLab.gameObject.SetActive(true);
            this.m_getNumLab.text = "x" + num.ToString();
        }

        public void HideGetNumLab()
        {
            this.m_getNumLab.gameObject.SetActive(false);
        }

        /// <summary>
        /// Uses the same ratio as IconTemplate.SetSize, but measures the "frame" child of the
        /// placed icon and scales this slot. For example, a frame 120 wide with x = 90 gives an x
        /// scale of 0.75.
        /// </summary>
        public void SetSize(float x, float y)
        {
            GameObject iconTemplate = (this.m_ItemIconWg.transform.FindChild("icon")).gameObject;
            if (iconTemplate)
            {
                Transform frame = iconTemplate.transform.FindChild("frame");
                if (frame)
                {
                    UISprite frameSprite = frame.gameObject.GetComponent<UISprite>();
                    if (frameSprite)
                    {
                        double scaleX = (double)x / frameSprite.localSize.x;
                        double scaleY = (double)y / frameSprite.localSize.y;

                        this.transform.localScale = new Vector3((float)scaleX, (float)scaleY, 1);
                    }
                }
            }
        }     

        /// <summary>
        /// Enables the frame collider and adds the press handler. RemoveGoodsTip clears every
        /// onPress handler on the frame, not just this one.
        /// </summary>
        public void SetShowGoodsTip()
        {
            EnableCollider = true;
            UIEventListener.Get(m_frame.gameObject).onPress += OpenGoodsTip;
        }

        public void RemoveGoodsTip()
        {
            EnableCollider = false;
            UIEventListener.Get(m_frame.gameObject).onPress = null;
        }

        /// <summary>
        /// On press, any tip still held is released before a new one is created, so at most one is
        /// kept. On release, the tip is dropped. A hero tip also gets the stored star when one has
        /// been set.
        /// </summary>
        private void OpenGoodsTip(GameObject g, bool iscan)
        {
            if (iscan)
            {
                if (m_Tip != null)
                {
                    m_Tip.Release();
                    m_Tip = null;
                }

                m_Tip = MonoInstance<TipsMananger>.Instance.CreatGoodsTips(this.gameObject, m_data_classId, m_data_objId, m_data_needNum);
                if (m_Tip != null)
                {
                    if (m_data_classId == (int)DictClassEnum.Hero)
                    {
                        if (m_hero_star >= 0)
                        {
                            m_Tip.SetHeroStar(m_hero_star);
                        }
                    }
                }
            }
            else
            {
                if (m_Tip != null)
                {
                    m_Tip.Release();
                    m_Tip = null;
                }
            }
        }

        /// <summary>
        /// Releases a tip that is still open if the slot is destroyed while pressed.
        /// </summary>
        void OnDestroy()
        {
            if (m_Tip != null)
            {
                m_Tip.Release();
                m_Tip = null;
            }
        }

        /// <summary>
        /// The BoxCollider on m_frame gates both the press tip and the click. The getter reports
        /// false when the frame or its collider is missing.
        /// </summary>
        public bool EnableCollider
        {
            set
            {
                if (this.m_frame == null)
                {
                    return ;
                }
                BoxCollider box = m_frame.GetComponent<BoxCollider>();
                if (box != null)
                {
                    box.enabled = value;
                }
            }
            get
            {
                if (this.m_frame == null)
                {
                    return false;
                }
                BoxCollider box = this.m_frame.GetComponent<BoxCollider>();
                if (box == null)
                {
                    return false;
                }

                return box.enabled;
            }
        }

        private void SetClickCallBack(ClickCallBack callBack)
        {
            EnableCollider = callBack != null ? true : false;
            this.m_callBack = callBack;
        }

        public void OnClickFrame()
        {
            // Does nothing when InitData received no callback.
            if (m_callBack != null)
            {
                m_callBack(m_data_classId, m_data_objId, this);
            }
        }

        public void IsOpenEffect(bool isOpen)
        {
            // Hiding only deactivates m_Effect; effects created earlier stay as its children.
            m_Effect.SetActive(isOpen);
            if(isOpen)
                AddEffect();
        }

        void AddEffect()
        {
            GameObject icon = UITools.CreatEffect("daojuhuode_01", 1);
            UITools.AddChildSafe(icon, m_Effect);
        }

        public void OpenSelectedEffect(bool isOpen)
        {
            m_Effect.SetActive(isOpen);
            if (isOpen)
            {
                // Earlier effect children are removed first, so only the selected effect remains.
                UITools.CleanParentChlid(m_Effect);
                GameObject icon = UITools.CreatEffect("mf_beibao_xuanzhong_01");
                UITools.AddChildSafe(icon, m_Effect);
            }
        }

        /// <summary>
        /// Applies only to hero slots. The star is stored so a tip opened later receives it. The
        /// placed icon at "ItemWg/icon" and any open tip are updated, but the tip only when that
        /// icon child is found.
        /// </summary>
        public void SetHeroStar(int starLv)
        {
            if(m_data_classId != (int)DictClassEnum.Hero)
            {
                return;
            }
            m_hero_star = starLv;
            GameObject icon = UITools.GetChild(gameObject, "ItemWg/icon");
            if(icon != null)
            {
                HeroIcon heroIcon = icon.GetComponent<HeroIcon>();
                if(heroIcon != null)
                {
                    heroIcon.Star = starLv;
                }
                if(m_Tip != null)
                {
                    m_Tip.SetHeroStar(starLv);
                }
            }
                
        }  
    }
}
