using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIRideChangeRightScreen : MonoBehaviour
    {
        public UILabel m_TitleDay;
        public UILabel m_TitleAtr;
        public UILabel m_TitleSkill;        
        public UILabel m_BtnLb;

        public UILabel m_TitleCost;
        public UILabel m_activeLb;
        public UIToggle m_activeToggle;
        public UIButton m_button;

        public List<UIRideAtrCell> m_AtrCell;
        public UILabel m_DayCount;

        public UIGrid m_SkillGrid;
        public UILabel m_skillName;
        public UILabel m_skillType;

        //材料图标
        public UIWidget m_goodWg;
        public UILabel m_goodsName;
        public UILabel m_goodsNum;
        public UIWidget m_goodWg2;
        public UILabel m_goodsName2;
        public UILabel m_forevertitle;

        public UIToggle m_goodstoggle1;
        public UIToggle m_goodstoggle2;

        public GameObject m_active;
        public GameObject m_skill;
        public GameObject m_cost;
        public GameObject m_NoCustomAtt;
        public GameObject m_HaveTime;
        public GameObject m_changeBtn;

        public UILabel m_noCustomDayTitle;
        public UILabel m_noCustomDay;
        public UILabel m_noCustomSkillTitle;
        public UILabel m_noCustomSkill;
        public UILabel m_noCustomCostTitle;
        public UILabel m_noCustomCost;
        public GameObject m_noCustomObj;

        int m_updateTime = 500;

        /// <summary>
        /// Key of the costume being shown; RefreshUI and every request sent from this panel use it.
        /// </summary>
        int m_RideKey;

        /// <summary>
        /// The costume being displayed. When CurPlayerRide has no costume for m_RideKey, this is an
        /// instance from GenrateRideCustume, so its skills and state can still be shown.
        /// </summary>
        RideCustume m_custom;
        int timeId = 0;
        long curTime;

        public void Init(int ridekey)
        {
            // Key 0 returns before m_RideKey is assigned, so a later RefreshUI still uses the
            // previous key.
            if (ridekey == 0)
            {
                NoCustomShow();
                return;
            }
            m_RideKey = ridekey;
            m_TitleDay.text = LanguageManager.Instance.GetText("ride", "dayTitle");
            m_TitleAtr.text = LanguageManager.Instance.GetText("ride", "baseAtr");
            m_TitleSkill.text = LanguageManager.Instance.GetText("ride", "changeSkill");

            m_TitleCost.text = LanguageManager.Instance.GetText("ride", "rideChangeCost");

            m_activeLb.text = LanguageManager.Instance.GetText("ride", "activeCustom");
            
            // Must run before SetSkill and SetRideActive, because both read the m_custom set here.
            InitCustomLeftTimeAndActiveState();

            // Costume layout: the placeholder group is hidden and the cost, skill and button
            // groups are shown.
            m_NoCustomAtt.SetActive(false);
            m_cost.SetActive(true);
            m_skill.SetActive(true);
            m_changeBtn.SetActive(true);
            m_noCustomObj.SetActive(false);

            SetBtn();

            SetCostGood();

            SetSkill();

            SetRideActive();

            // Runs after InitCustomLeftTimeAndActiveState, because it only fills a day text that
            // the earlier step left empty.
            SetNoTimeText();

            SetGoods();
        }

        void SetGoods()
        {
            // Both cost toggles share group 2000, so only one can be on. Each Init selects the
            // first one, and OnClickChange reads that choice to decide which item pays.
            m_goodstoggle1.group = 2000;
            m_goodstoggle2.group = 2000;

            m_goodstoggle1.value = true;
            m_goodstoggle2.value = false;
        }
        void InitCustomLeftTimeAndActiveState()
        {
            // This case and the not-owned case below are handled alike: a generated costume with
            // empty day text, the toggle off and its collider disabled so it can't be tapped.
            if (RideManager.Instance.CurPlayerRide.RideCustumes.Count == 0)
            {
                m_custom = RideManager.Instance.GenrateRideCustume(m_RideKey);
                m_DayCount.text = string.Empty;
                m_active.SetActive(true);
                m_HaveTime.SetActive(true);
                // Forced off here; SetRideActive later sets it again from m_custom.
                m_activeToggle.value = false;
                BoxCollider coll = m_activeToggle.GetComponent<BoxCollider>();
                if (coll != null)
                {
                    coll.enabled = false;
                }
                m_button.gameObject.SetActive(true);
                m_forevertitle.gameObject.SetActive(false);
            }
            else
            {
                if (RideManager.Instance.CurPlayerRide.GetRideCustume(m_RideKey) != null)
                {
                    m_custom = RideManager.Instance.CurPlayerRide.GetRideCustume(m_RideKey);
                    // A permanent costume hides the summon button and shows the permanent title; a
                    // timed one shows LeftTimeDesc and keeps the button.
                    if (RideManager.Instance.CurPlayerRide.GetRideCustume(m_RideKey).IsForver)
                    {
                        m_DayCount.text = LanguageManager.Instance.GetText("ride", "forever");
                        m_button.gameObject.SetActive(false);
                        m_forevertitle.gameObject.SetActive(true);
                    }
                    else
                    {
                        m_DayCount.text = RideManager.Instance.CurPlayerRide.GetRideCustume(m_RideKey).LeftTimeDesc;
                        m_button.gameObject.SetActive(true);
                        m_forevertitle.gameObject.SetActive(false);
                    }
                   
                    m_HaveTime.SetActive(true);
                    m_active.SetActive(true);
                    // The toggle's collider is enabled only for a costume that hasn't timed out;
                    // for a timed-out one the collider keeps whatever state it already had.
                    if (!m_custom.IsTimeout)
                    {
                        BoxCollider activeColl = m_activeToggle.GetComponent<BoxCollider>();
                        if (activeColl != null)
                        {
                            activeColl.enabled = true;
                        }
                    }
                }
                else
                {
                    m_custom = RideManager.Instance.GenrateRideCustume(m_RideKey);
                    m_DayCount.text = string.Empty;
                    m_active.SetActive(true);
                    m_HaveTime.SetActive(true);
                    m_activeToggle.value = false;
                    BoxCollider coll = m_activeToggle.GetComponent<BoxCollider>();
                    if (coll != null)
                    {
                        coll.enabled = false;
                    }
                    m_button.gameObject.SetActive(true);
                    m_forevertitle.gameObject.SetActive(false);
                }
            }
        }

        void SetNoTimeText()
        {
            // This compares against string.Empty, so it fires only in the cases that cleared the
            // text, and it writes "0" followed by the localized day unit.
            if (m_DayCount.text == string.Empty)
            {
                int time = 0;
                m_DayCount.text = time.ToString() + LanguageManager.Instance.GetText("time", "day");
            }
        }

        void NoCustomShow()
        {
            // Hides every costume-specific group and shows the fixed placeholder texts instead.
            m_HaveTime.gameObject.SetActive(false);
            m_active.SetActive(false);
            m_cost.SetActive(false);
            m_skill.SetActive(false);
            m_changeBtn.SetActive(false);
            m_NoCustomAtt.SetActive(false);
            m_noCustomObj.SetActive(true);

            m_noCustomDayTitle.text = LanguageManager.Instance.GetText("ride", "dayTitle");
            m_noCustomSkillTitle.text = LanguageManager.Instance.GetText("ride", "changeSkill");
            m_noCustomCostTitle.text=LanguageManager.Instance.GetText("ride", "rideChangeCost");
            m_noCustomCost.text = LanguageManager.Instance.GetText("ride", "noCustomCost");
            m_noCustomSkill.text = LanguageManager.Instance.GetText("ride", "noCustomSkill");
            m_noCustomDay.text = LanguageManager.Instance.GetText("ride", "noTimeLimit");
        }

        void SetBtn()
        {
            m_BtnLb.text = LanguageManager.Instance.GetText("ride", "changeBtn");
        }

        void SetAtr()
        {
            // Indexes m_AtrCell in step with UICommon.RideShowAtrs, so the list needs at least
            // that many cells; the values come from the current ride, not from m_custom.
            for (int i = 0; i < UICommon.RideShowAtrs().Count; i++)
            {
                Attribute att = RideManager.Instance.CurPlayerRide.GetAttribute(UICommon.RideShowAtrs()[i]);
                m_AtrCell[i].gameObject.SetActive(true);
                string desc = "[e9cd94]" + att.Text + "[-]";
                string count = "[e9cd94]" + "+" + att.Value + "[-]" ;
                m_AtrCell[i].Init(desc,count);
            }
        }

        void SetSkill()
        {
            UITools.CleanParentChlid(m_SkillGrid.gameObject);
            // Each skill adds an icon. The name and type labels are overwritten for every skill,
            // so they end up describing the last one, and an empty list leaves them unchanged.
            List<RideSkill> skills = m_custom.Skills;
            foreach (var item in skills)
            {
                SkillIcon icon = IconFact.CreateSkillIcon(item.Id);
                UITools.AddChildAutoDepth(icon.gameObject, m_SkillGrid.GetComponent<UIWidget>());
                icon.SetShowRideSkillTip(item);
                m_skillName.text = item.Name;
                m_skillType.text=LanguageManager.Instance.GetText("skill","type")+LanguageManager.Instance.GetText("ride","passive");
            }
            m_SkillGrid.enabled = true;
            m_SkillGrid.Reposition();
        }

        void SetCostGood()
        {
            // The two summon cost items for this key, one from each getter; each has its own
            // widget, which is cleared before its icon is added.
            Item item1 = RideCustume.GetSummonRideCustumeNeedItem(m_RideKey);
            Item item2 = RideCustume.GetSummonRideCustumeForeverNeedItem(m_RideKey);
            UITools.CleanParentChlid(m_goodWg.gameObject);
            UITools.CleanParentChlid(m_goodWg2.gameObject);
            // A Goods item gets a GoodsIcon that shows the needed count and where to get it; any
            // other class gets a plain ItemIcon. Both are sized to 90.
            if (item1.ClassId == (int)DictClassEnum.Goods)
            {
                GoodsIcon gicon1 = IconFact.CreateGoodsIcon(item1.ObjId);
                gicon1.SetNumAndNeedNum_Sync(item1.Num, true);
                gicon1.SetShowGetInfo(true, item1.Num);
                UITools.AddChildAutoDepth(gicon1.gameObject, m_goodWg);
                gicon1.SetSize(90, 90);
            }
            else
            {
                ItemIcon icon1 = IconFact.CreateItemIcon(item1);
                UITools.AddChildAutoDepth(icon1.gameObject, m_goodWg);
                icon1.SetSize(90, 90);
            }
            // The goods name is wrapped in the quality colour tag from UICommon and closed with
            // [-].
            m_goodsName.text =  "["+UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(item1.ObjId).goodsQualityId) + "]" + Goods.GetGoodsModel(item1.ObjId).goodsName +"[-]";

            int heldNum = GoodsManager.Instance.GetGoodsNum(item1.ObjId);
            // The text is needed/held. Needing 5 and holding 3 gives "5/3" in the first colour
            // tag, while holding 5 or more uses the second tag. Only item1 gets a count label.
            if (heldNum < item1.Num)
            {
                m_goodsNum.text = "[b34f4fff]" + item1.Num.ToString() + "/" + GoodsManager.Instance.GetGoodsNum(item1.ObjId).ToString() + "[-]";
            }
            else
            {
                m_goodsNum.text = "[64e591ff]" + item1.Num.ToString() + "/" + GoodsManager.Instance.GetGoodsNum(item1.ObjId).ToString() + "[-]";
            }

            // Uses the same icon choice for the second cost item, which gets a name label but no
            // count label.
            if (item2.ClassId == (int)DictClassEnum.Goods)
            {
                GoodsIcon gicon2 = IconFact.CreateGoodsIcon(item2.ObjId);
                gicon2.SetNumAndNeedNum_Sync(item2.Num, true);
                gicon2.SetShowGetInfo(true, item2.Num);
                UITools.AddChildAutoDepth(gicon2.gameObject, m_goodWg2);
                gicon2.SetSize(90, 90);
            }
            else
            {
                ItemIcon icon2 = IconFact.CreateItemIcon(item2);                
                UITools.AddChildAutoDepth(icon2.gameObject, m_goodWg2);
                icon2.SetSize(90, 90);
            }
            m_goodsName2.text = "[" +UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(item2.ObjId).goodsQualityId) + "]" + Goods.GetGoodsModel(item2.ObjId).goodsName + "[-]";
        }

        void SetRideActive()
        {
            // The toggle is on only for an existing costume that is active and hasn't timed out.
            if (m_custom != null && m_custom.IsActive() && !m_custom.IsTimeout)
            {
                m_activeToggle.value = true;
            }
            else
            {
                m_activeToggle.value = false;
            }
        }

        /// <summary>
        /// Rebuilds the whole panel, including the skill and cost icons, from the stored key.
        /// </summary>
        public void RefreshUI()
        {
            Init(m_RideKey);            
        }

        public void OnActiveToggleValueChange()
        {
            //当前坐骑剩余时间为0的时候不执行跳转 GetRideCustume(m_RideKey).LeftTime != 0
            //当前坐骑剩余时间大于0 但是已经被激活的情况也不执行跳转GetRideCustume(m_RideKey).IsActive()&&!m_custom.IsTimeout)            
            //=>当未激活时候（无论时间为几）必须执行跳转 =>当激活并且还在剩余时间内的时候必须执行跳转
            if ((!m_custom.IsActive()&&m_custom.LeftTime>0) || (m_custom.IsActive()&&!m_custom.IsTimeout||m_custom.IsForver))
            {
                if (m_activeToggle.value && m_RideKey != 0)
                {
                    // Switching the toggle on activates this costume. Switching it off sends key
                    // 0, the key the name list gives its first entry.
                    RideManager.Instance.UseCustume(m_RideKey, OnActiveCallBack);
                }
                else if (!m_activeToggle.value && m_RideKey != 0)
                {
                    RideManager.Instance.UseCustume(0, OnActiveCallBack);
                }
            }
            else
            {
                m_activeToggle.value = false;
            }
        }

        void OnActiveCallBack(int errorCode, object extraObj, object customObj)
        {
            // Only errorCode 0 refreshes the panel; any other code leaves the panel and the toggle
            // as they are.
            if (errorCode == 0)
            {
                RefreshUI();
            }
        }

        public void OnClickChange()
        {
            DictRideCostume.Model md = RideCustume.GetModel(m_RideKey);
            // item1 is looked up through the dictionary model's id, while item2 is looked up
            // directly by key.
            Item item1 = RideCustume.GetSummonRideCustumeNeedItem(md.id);
            Item item2 = RideCustume.GetSummonRideCustumeForeverNeedItem(m_RideKey);
            // The selected cost toggle decides which item pays. The held count comes from
            // UserManager by class and object id, and it must reach the item's Num.
            if (m_goodstoggle1.value)
            {
                if (UserManager.Instance.GetItemNum(item1.ClassId, item1.ObjId) >= item1.Num)
                {
                    // Sends the key with the chosen item's ObjId; ChangeCallBack handles the
                    // reply.
                    RideManager.Instance.SummonRideCustume(m_RideKey, item1.ObjId, ChangeCallBack);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("ride", "noMaterial"));
                }
            }
            else
            {
                if (UserManager.Instance.GetItemNum(item2.ClassId, item2.ObjId) >= item2.Num)
                {
                    RideManager.Instance.SummonRideCustume(m_RideKey, item2.ObjId, ChangeCallBack);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("ride", "noMaterial"));
                }
            }
        }

        void ChangeCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode==0)
            {
                RideCustume custom = RideManager.Instance.CurPlayerRide.GetRideCustume(m_RideKey);
                // Keeps the previous m_custom if the player's costume still can't be found, so the
                // check below has an object to read.
                m_custom = custom == null ? m_custom : custom;
                // After a successful summon of an inactive costume with the toggle off, the player
                // is asked whether to activate it. RefreshUI runs straight away and doesn't wait
                // for that answer.
                if (!m_activeToggle.value && !m_custom.IsActive())
                {
                    ShwoActiveTip();
                }                
                RefreshUI();
            }
        }

        public void ShwoActiveTip()
        {
            BoxManager.intance.CreateTextTipWithTitle(LanguageManager.Instance.GetText("ride", "activeRideCustomSpace"), LanguageManager.Instance.GetText("common", "cancel"), LanguageManager.Instance.GetText("common", "notice"), LanguageManager.Instance.GetText("ride", "isActiveRideCustom"), delegate(bool confirm)
            {
                // Confirming sends the same activate request as switching the toggle on;
                // cancelling sends nothing.
                if (confirm)
                {
                    RideManager.Instance.UseCustume(m_RideKey, OnActiveCallBack);
                }
            });
        }

        public void ToDoClose()
        {
            // Mirrors the left screen's exit: the panel slides 300 units right and fades out over
            // 0.3 seconds, with new tween components added on each call.
            TweenPosition tpos = gameObject.AddComponent<TweenPosition>();
            tpos.from = gameObject.transform.localPosition;
            tpos.to = new Vector3(300, gameObject.transform.localPosition.y, gameObject.transform.localPosition.z);
            tpos.duration = 0.3f;
            tpos.enabled = true;
            tpos.PlayForward();

            TweenAlpha talpha = gameObject.AddComponent<TweenAlpha>();
            talpha.from = 1;
            talpha.to = 0;
            talpha.duration = 0.3f;
            talpha.enabled = true;
            talpha.PlayForward();

            // Removes the timer registered under timeId when one is set.
            if (timeId != 0)
            {
                TimerFactory.GetInstance().Remove(timeId);
            }
        }
    }
}
