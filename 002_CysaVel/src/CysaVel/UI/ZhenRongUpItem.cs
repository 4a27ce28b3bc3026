/*
 * Handles one exp-goods button with press-and-hold use. OnPressUp unlocks the item, and each frame
 * UpRefreshUp spends one item locally on a shrinking timer. Spending writes a preview hero into
 * the parent panel's showHero and raises m_UseNum, and no server call is made yet. OnRelease locks
 * the item and arms SendServer, which after a short delay sends the total count to
 * HeroManager.LevelUp. The callback either shows the power change or rolls the panel back to
 * m_InitHero. The parent panel is found two levels up the hierarchy.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class ZhenRongUpItem : MonoBehaviour
    {
        /// <summary>
        /// Base wait in seconds between two uses while held.
        /// </summary>
        const float m_AddGoodsTime = 0.2f;
        public UILabel m_AddExpLb;
        public GameObject m_Good;
        public GameObject m_Effect;
        public GameObject m_Lock;

        GoodsIcon m_goodsIcon;
        DictShopItem.Model m_FlowerItemData;
        int m_GoodNum;
        int m_UseNum;
        Hero m_InitHero;
        bool m_IsLock;
        ZhenRongUpGradeInfo m_UpInfo;
        int m_AddCount;
        float curTime;
        /// <summary>
        /// Delay after release before the accumulated count is sent.
        /// </summary>
        float m_SendTime = 0.1f;
        bool m_IsCanSend;

        GameObject ef;

        public void Init(int goodsId, Hero hero)
        {
            // The grandparent must carry ZhenRongUpGradeInfo. The shop item is looked up in shop 8
            // by goods id, and its objId drives the count, icon and exp text.
            m_UpInfo = transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>();
            m_FlowerItemData = DictDataManager.Instance.dictShopItem.GetShopItemByShopIdAndGoodsId(8, goodsId);
            m_GoodNum = GoodsManager.Instance.GetGoodsNum(m_FlowerItemData.objId);
            m_UseNum = 0;
            // Starts locked, so nothing is spent until OnPressUp.
            m_IsLock = true;
            // m_InitHero is the hero before any local spending; the server request and the
            // rollback both use it.
            m_InitHero = hero;
            m_AddExpLb.text = LanguageManager.Instance.GetText("common", "exp") + "+" + GoodsManager.Instance.GetHeroExpGoodsSupplyExp(m_FlowerItemData.objId);
            GameObject iconGm = UITools.GetChild(m_Good, "Icon");
            UIWidget icon = iconGm.GetComponent<UIWidget>();
            m_goodsIcon = IconFact.CreateGoodsIcon(m_FlowerItemData.objId);
            UITools.AddChildAutoDepth(m_goodsIcon.gameObject, icon);
            m_goodsIcon.SetNum(m_GoodNum);
            RefreshData();
        }


        void RefreshData()
        {
            m_goodsIcon.UpdateCurNum(m_GoodNum);
        }

        public void RefreshAfterBuy()
        {
            m_GoodNum = GoodsManager.Instance.GetGoodsNum(m_FlowerItemData.objId);
            m_goodsIcon.UpdateCurNum(m_GoodNum);
        }

        
        public void OnPressUp()
        {
            // Setting curTime to 0 makes the first use fire on the next Update. m_IsCanSend =
            // false stops a pending send, and m_UseNum is kept, so the count carries over into the
            // next send.
            m_IsLock = false;
            curTime = 0;
            m_AddCount = 0;
            m_IsCanSend = false;
        }
        
        private void Update()
        {
            UpRefreshUp();
            if (m_IsCanSend)
                SendServer();
        }
        
        private void UpRefreshUp()
        {
            if (m_IsLock) return;
            // The timer runs down every frame and fires once it drops below zero.
            if ((curTime -= Time.deltaTime) < 0)
            {
                if (IsCanUP())
                {
                    bool isUpLevel = false;
                    int oldPower = m_UpInfo.showHero.FightPower.BaseValue;
                    Hero lastHero = m_UpInfo.showHero;
                    // Local preview only: showHero becomes a copy with one item's exp added.
                    m_UpInfo.showHero = HeroManager.Instance.GenerateHeroForAddExp(m_UpInfo.showHero, GoodsManager.Instance.GetHeroExpGoodsSupplyExp(m_FlowerItemData.objId), true);
                    List<Attribute> updatelist = new List<Attribute>();
                    for (int i = 0; i < 32; i++)
                    {
                        double a = m_UpInfo.showHero.GetHeroAttribute((AttributeEnum)i).Value - lastHero.GetHeroAttribute((AttributeEnum)i).Value;
                        if (a > 0)
                        {
                            Attribute at = new Attribute((AttributeEnum)i, a);
                            updatelist.Add(at);
                        }
                    }
                    // Compared with showHeroLv, which RefreshInfo below updates, so each level
                    // crossed is detected once.
                    isUpLevel = m_UpInfo.showHero.Level > m_UpInfo.showHeroLv? true : false;
                    m_GoodNum--;
                    m_UseNum++;
                    transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>().RefreshInfo(m_UpInfo.showHero, isUpLevel);
                    
                    if (isUpLevel)
                    {
                        transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>().RefreshMainInfo(m_UpInfo.showHero,false);
                        ZhenRongMainPage zh = (UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage")) as ZhenRongMainPage;
                        zh.OpenAtrShowEffect(updatelist);
                    }
                    OpenEffect();
                    RefreshData();
                }
                // The wait shrinks by 0.05 s for every five items used. After 5 uses m_AddCount
                // becomes 1 and the next wait is 0.15 s. m_AddCount is raised only while the wait
                // is above 0.05 s.
                curTime = m_AddGoodsTime - m_AddCount * 0.05f;

                if (curTime > 0.05f)
                {
                    m_AddCount = m_UseNum / 5;
                }
            }
        }

        void OpenEffect()
        {
            // The effect is created once and later toggled off and on to restart it.
            if (ef == null)
            {
                ef = UITools.CreatEffect("mf_jingyanchika_01", 0f) ;
                UITools.AddChildSafe(ef, m_Effect);
            }
            else {
                ef.gameObject.SetActive(false);
                ef.gameObject.SetActive(true);
            }
            GameAudioMgr.Inst.Play("consume_goods");
        }

        //是否可以升级
        private bool IsCanUP()
        {
            // Checks run in order: hero max level, goods left, player level cap. Each failure
            // locks the item, so holding stops consuming.
            if (m_UpInfo == null) return false;
            bool isCanUp = true;

            if (m_UpInfo.showHero.GetMaxLevel() <= m_UpInfo.showHeroLv)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "HeroIsMax"));
                m_IsLock = true;
                isCanUp = false;
            }
            else if (m_GoodNum <= 0)
            {
                IsShowGetGoods();
                m_IsLock = true;
                isCanUp = false;
            }
            else if (m_UpInfo.showHeroLv >= UserManager.Instance.CurPlayerLevel)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unPlayerLvLimit"));
                m_IsLock = true;
                isCanUp = false;
            }            

            return isCanUp;
        }

        void IsShowGetGoods()
        {
            // If any items were used since the last send, only a message is shown. Otherwise a
            // shop level requirement above the player's level shows that requirement, and else the
            // buy box opens, rereading the count through RefreshAfterBuy after a purchase.
            if (m_UseNum > 0)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("zhenRong", "unGoods"));
            }
            else
            {
                if (m_FlowerItemData.limitMinLevel > UserManager.Instance.CurPlayer.Level)
                {
                    BoxManager.intance.CreatPopMsgBox(string.Format(LanguageManager.Instance.GetText("shop", "needPlayerLevel"), m_FlowerItemData.limitMinLevel));
                }
                else
                {
                    var p = UIPageManager.Instance.OpenPage("Shop/BuyExpFlowerBox", string.Empty, true);
                    var s = p as BuyExpFlowerBox;
                    s.Init(m_FlowerItemData);
                    s.SetBuySucceedCallBack(RefreshAfterBuy);
                }
            }
        }

        public void OnRelease()
        {
            // Locks consumption and arms the delayed send.
            m_SendTime = 0.1f;
            m_AddCount = 0;
            m_IsCanSend = true;
            m_IsLock = true;
        }

        private void SendServer()
        {
            if ((m_SendTime -= Time.deltaTime) <= 0)
            {
                // With nothing used, the send stays armed and the check repeats on later frames.
                if (m_UseNum > 0)
                {
                    Item item = new Item(2, m_FlowerItemData.objId, m_UseNum);
                    List<Item> items = new List<Item>();
                    items.Add(item);
                    int oldPower = m_InitHero.FightPower.BaseValue;
                    int level = m_InitHero.Level;
                    // customObj carries text such as "power=1234&level=20", which the callback
                    // parses back.
                    HeroManager.Instance.LevelUp(m_InitHero, items, HeroUpCallBack, "power=" +oldPower.ToString() + "&level=" + level.ToString());
                    m_UseNum = 0;
                    m_SendTime = 0.1f;
                    m_IsCanSend = false;
                    // The main page's effect lock is shown until the callback hides it.
                    OpenLock(true);
                }
            }
        }

        void OpenLock(bool isOpen)
        {
            ZhenRongMainPage m = (UIPageManager.Instance.GetPage("ZhenRong/ZhenRongMainPage")) as ZhenRongMainPage;
            if (m != null)
            {
                m.m_EffectLock.gameObject.SetActive(isOpen);
            }
        }

        /// <summary>
        /// On failure the lock opened in SendServer is released and the local state is restored.
        /// </summary>
        private void HeroUpCallBack(int errorCode, Hero hero, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                OpenLock(false);
                //计算属性
                string []  splite = customObj.ToString().Split('&');
                Dictionary<string, int> datadic = new Dictionary<string, int>();
                for ( int index = 0; index < splite.Length; index++)
                {
                    string[] s = splite[index].Split('=');
                    datadic[s[0]] = int.Parse(s[1]);
                }
                BoxManager.intance.CreatPowerShowBox(datadic["power"], hero.FightPower.BaseValue);
                transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>().RefreshInfo(hero, false);
                transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>().RefreshMainInfo(hero,true);
            }
            else
            {
                OpenLock(false);
                // Rereads the real goods count, then restores showHero to the hero from before the
                // hold.
                RefreshAfterBuy();
                m_UpInfo.showHero = m_InitHero;
                transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>().RefreshInfo(m_InitHero, false);
                transform.parent.parent.GetComponent<ZhenRongUpGradeInfo>().RefreshMainInfo(m_InitHero, true);
            }
        }
    }
}
