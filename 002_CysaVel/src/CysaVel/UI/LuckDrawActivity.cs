/*
 * Runs a lucky-draw activity panel. It lays out one reward icon per slot, counts down to the end
 * time, lists the score leaderboard and animates a moving highlight for single and ten-item draws.
 * Init takes the cached draw data and calls SetItem, which builds the icons and the rank list and
 * then asks the server for points-reward statuses. Each draw button checks rubies and remaining
 * time. The server callback copies score, rank and the won slot indexes into info, and a coroutine
 * moves the highlight along a path that RoundIndexArr builds from the previous stop slot
 * (m_startIndex) to the won slot. While the coroutine runs, m_mask is active; afterwards a reward
 * page opens, effects are cleared two seconds later, and SetRank refreshes the board and the red
 * tip, which ShowRedTip works out from pointsDic and the displayed score.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using CysaVel;

namespace CysaVel.UI
{
    public class LuckDrawActivity : UIBaseActivity
    {
        /// <summary>
        /// Slot containers, one per reward. Their count sets m_maxNum and how many entries of
        /// info.itemsList are read.
        /// </summary>
        public List<UIWidget> m_rewardList;
        /// <summary>
        /// Active while a spin coroutine runs and hidden when it ends, so the panel can't be used
        /// mid-spin.
        /// </summary>
        public GameObject m_mask;
        public UIScrollView m_scrollView;
        public UIGrid m_grid;
        public UIScrollBar m_scrollBar;
        public GameObject m_timeObj;
        public UILabel m_timeLab;
        public UILabel m_pointsLab;
        public UILabel m_rankNumLab;
        public UILabel m_freeLab;
        public GameObject m_onceCostObj;
        public UILabel m_onceCostNum;
        public UILabel m_tenCostNum;
        public UISprite m_kuang;
        /// <summary>
        /// Highlight frames. Entry 0 is the main moving frame and entries 1 to 4 are the trailing
        /// frames placed by AddOtherAni, so a single draw needs at least five.
        /// </summary>
        public List<GameObject> m_kuangList;
        public GameObject m_content;
        public UILabel m_endTimeLab;
        public UILabel m_pointsRank;
        public UILabel m_myPoints;
        public UILabel m_myRank;
        public UILabel m_refresh;
        public UILabel m_oneTime;
        public UILabel m_tenTime;
        public UILabel m_freeRefresh;
        public UILabel m_rankReward;
        public UILabel m_pointsReward;
        public Transform m_rightBg;
        public GameObject m_redTip;

        /// <summary>
        /// Working draw state. Init and OpenActivityPage replace it; the draw and refresh callbacks
        /// copy fields into it in place.
        /// </summary>
        private ActivityManager.LuckDrawInfo info = new ActivityManager.LuckDrawInfo();
        /// <summary>
        /// Milliseconds left until m_endTime, set in each Update. It stays 0 until the first Update
        /// with an end time, and both draw buttons refuse to send while it is not positive.
        /// </summary>
        private long m_lastTime;
        /// <summary>
        /// Number of slots, taken from m_rewardList.Count; RoundIndexArr wraps slot indexes at this
        /// value.
        /// </summary>
        private int m_maxNum;
        /// <summary>
        /// Reward icon objects in slot order; every spin path indexes into this list.
        /// </summary>
        private List<GameObject> m_itemList = new List<GameObject>();
        /// <summary>
        /// Main highlight frame, always m_kuangList[0], moved from item to item.
        /// </summary>
        private GameObject Ani1;
        /// <summary>
        /// Effect created on the slot where a single draw stops, destroyed two seconds after the
        /// reward page opens.
        /// </summary>
        private GameObject Ani2;
        private long m_endTime;
        /// <summary>
        /// SetItem sets this so the SetRank it calls skips ShowRedTip; the tip is shown once
        /// GetPointsListCallBack has filled pointsDic.
        /// </summary>
        private bool isFirstOpen;
        /// <summary>
        /// Slot where the last spin stopped and where the next path starts. It begins at 0, which
        /// matches the frame SetItem parks on item 0.
        /// </summary>
        private int m_startIndex;
        /// <summary>
        /// Highest slot won in a ten-item draw, set by SortList; the ten-draw spin stops there.
        /// </summary>
        private int m_maxIndex;
        private int m_onceIndex;
        /// <summary>
        /// Delay in seconds of the first accelerating step; each later step of that phase is
        /// m_downSpeed shorter.
        /// </summary>
        private float m_startSpeed = 0.16f;
        /// <summary>
        /// Delay of every step in the middle part of the spin.
        /// </summary>
        private float m_normalSpeed = 0.08f;
        private float m_addSpeed = 0.15f;
        private float m_downSpeed = 0.02f;       
        /// <summary>
        /// Delay of the first slowdown step; each later slowdown step adds m_addSpeed.
        /// </summary>
        private float m_downBase = 0.2f;
        /// <summary>
        /// Scratch copy of the ten-draw won indexes, sorted by SortList.
        /// </summary>
        private List<int> newlist = new List<int>();
        /// <summary>
        /// Slots the highlight visits in the current spin; the last entry is the stop slot.
        /// </summary>
        private List<int> m_roundIndexList = new List<int>();
        /// <summary>
        /// Sets how many steps at the start accelerate and how many at the end slow down, and where
        /// AddOtherAni shortens the trail.
        /// </summary>
        private int m_downNum = 4;
        /// <summary>
        /// Ten-draw tally mapping slot index to the number of times that slot was won.
        /// </summary>
        private Dictionary<int, int> m_tenRewardsDic = new Dictionary<int, int>();
        /// <summary>
        /// Effects created during a ten-item draw, destroyed together after the reward page.
        /// </summary>
        private List<GameObject> m_tenRewardList = new List<GameObject>();
        /// <summary>
        /// Icons whose win-count label was shown in a ten-item draw, hidden again after the reward
        /// page.
        /// </summary>
        private List<ItemIcon> m_tenItemIconList = new List<ItemIcon>();
        /// <summary>
        /// Points-reward thresholds from the server, mapping required score to a status code (see
        /// ShowRedTip).
        /// </summary>
        private Dictionary<int, int> pointsDic = new Dictionary<int, int>();

        /// <summary>
        /// Recomputes the remaining time each frame from server UTC, on the millisecond scale
        /// SetTimeLab uses. m_lastTime keeps updating after it goes negative, which closes the draw
        /// buttons, but the label keeps its last value.
        /// </summary>
        void Update()
        {
            if (m_endTime > 0)
            {
                long serverTime = ServerTimerTool.ServerUtcNow;
                m_lastTime = m_endTime - serverTime;
                if (m_lastTime >= 0)
                {
                    SetTimeLab();
                }
            }
        }

        /// <summary>
        /// Splits m_lastTime in milliseconds into days and zero-padded hours, minutes and seconds.
        /// For example, 90061000 ms gives 1 day and 01:01:01, with the localized day word after the
        /// day count.
        /// </summary>
        void SetTimeLab()
        {
            long day = m_lastTime / 86400000;
            long hour = (m_lastTime % 86400000) / 3600000;
            string hourTxt = hour.ToString();
            if (hour < 10)
            {
                hourTxt = "0" + hourTxt;
            }
            long minute = m_lastTime % 3600000 / 60000;
            string minuteTxt = minute.ToString();
            if (minute < 10)
            {
                minuteTxt = "0" + minuteTxt;
            }
            long second = m_lastTime % 60000 / 1000;
            string secondTxt = second.ToString();
            if (second < 10)
            {
                secondTxt = "0" + second;
            }

            m_timeLab.text = day + LanguageManager.Instance.GetText("time", "day") + hourTxt + ":" + minuteTxt + ":" + secondTxt;
        }

        /// <summary>
        /// netCallBack is ignored and null is passed to the base; the panel is built from
        /// ActivityManager's cached draw data.
        /// </summary>
        public override void Init(DictActivityTypeEnum type, Void_Bool netCallBack = null) {
            base.Init(type, null);
            info = ActivityManager.Instance.LuckDrawData;
            SetItem();
        }

        /// <summary>
        /// The callback only replaces info on success and does not call SetItem, so the panel is
        /// not rebuilt by this request.
        /// </summary>
        public void SendMsg()
        {
            ActivityManager.Instance.OpenLuckDraw(OpenActivityPage, null);
        }

        public void OpenActivityPage(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.LuckDrawInfo extra = extraObj as ActivityManager.LuckDrawInfo;
                info = extra;
            }
        }

        /// <summary>
        /// Rebuilds the panel from info. Old icons are destroyed first, then either the free label
        /// or the one-draw cost is shown, and one icon is created per slot from info.itemsList, so
        /// itemsList needs at least m_rewardList.Count entries.
        /// </summary>
        public void SetItem()
        {
            Clear();
            m_endTime = info.endTime;
            m_tenCostNum.text = info.tenCost.ToString();
            if (info.isfree)
            {
                m_freeLab.gameObject.SetActive(true);
                m_freeLab.text = LanguageManager.Instance.GetText("activity", "freeLab");
            }
            else
            {
                m_onceCostObj.gameObject.SetActive(true);
                m_onceCostNum.text = info.oneCost.ToString();
            }

            m_endTimeLab.text = LanguageManager.Instance.GetText("activity", "endTimeLab");
            m_pointsRank.text = LanguageManager.Instance.GetText("activity", "pointsRank");
            m_myPoints.text = LanguageManager.Instance.GetText("activity", "myPoints");
            m_myRank.text = LanguageManager.Instance.GetText("activity", "myRank");
            m_refresh.text = LanguageManager.Instance.GetText("activity", "refresh");
            m_oneTime.text = LanguageManager.Instance.GetText("activity", "oneTime");
            m_tenTime.text = LanguageManager.Instance.GetText("activity", "tenTime");
            m_freeRefresh.text = LanguageManager.Instance.GetText("activity", "freeRefresh");
            m_rankReward.text = LanguageManager.Instance.GetText("activity", "rankReward");
            m_pointsReward.text = LanguageManager.Instance.GetText("activity", "pointsReward");

            m_maxNum = m_rewardList.Count;
            for (int i = 0; i < m_maxNum; i++)
            {
                Reward _reward = new Reward(info.itemsList[i].classId, info.itemsList[i].objId, info.itemsList[i].valNum);
                ItemIcon itemIcon = IconFact.CreateRewardItemIcon(_reward, false, null);
                UITools.AddChildAutoDepth(itemIcon.gameObject, m_rewardList[i]);
                itemIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                // Items of class id 2 are looked up as goods so their name can be coloured by
                // quality.
                if (_reward.ClassId == 2)
                {
                    string qua = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(_reward.ObjId).goodsQualityId);
                    itemIcon.SetRewardItemNameColorWithQuality(qua, UICommon.GetItemName(_reward));
                }
                itemIcon.SetNameShow(false);
                itemIcon.EnableCollider = true;
                itemIcon.SetShowGoodsTip();

                m_itemList.Add(itemIcon.gameObject);
            }

            // Must be set before SetRank runs, because pointsDic is still empty at this point.
            isFirstOpen = true;
            SetRank();
            // The main frame starts on slot 0, matching m_startIndex's initial value. The other
            // frames are parked hidden under items 13, 12 and so on, so those items must exist.
            Ani1 = m_kuangList[0].gameObject;
            UITools.AddChildSafe(Ani1,m_itemList[0]);
            Ani1.SetActive(true);
            for (int i = 1; i < m_kuangList.Count; i++)
            {
                UITools.AddChildSafe(m_kuangList[i], m_itemList[14 - i]);
                m_kuangList[i].SetActive(false);
            }

            // The reply fills pointsDic and then shows the red tip.
            GetPointsList();
         }

        /// <summary>
        /// Replaces the leaderboard rows with one cloned m_content cell per info.ranksList entry
        /// and writes the score label that ShowRedTip later parses.
        /// </summary>
        public void SetRank()
        {
            UITools.CleanParentChlid(m_grid.gameObject);
            m_pointsLab.text = info.myScore.ToString();
            m_rankNumLab.text = info.myRank.ToString();
            foreach (var v in info.ranksList)
            {
                GameObject obj = GameObject.Instantiate(m_content) as GameObject;
                UITools.AddChildSafe(obj.gameObject, m_grid.gameObject);
                obj.GetComponent<LuckDrawMainCell>().Init(v.rank, v.name, v.score);
            }

            // Reset and reposition after adding rows so the grid lays out the new cells from the
            // top.
            m_scrollView.GetComponent<UIScrollView>().ResetPosition();
            m_grid.GetComponent<UIGrid>().Reposition();
            m_grid.GetComponent<UIGrid>().repositionNow = true;
            
            if (!isFirstOpen)
            {
                ShowRedTip(); 
            }
            else
            {
                isFirstOpen = false;
            }
        }

        //重新刷新排行表
        public void RefreshBtn()
        {
            ActivityManager.Instance.RefreshLuckDrawRank(RefreshCallBack, null);      
        }

        /// <summary>
        /// Copies only score, rank and the rank list into the existing info. The local info hides
        /// the field, hence this.info.
        /// </summary>
        public void RefreshCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.LuckDrawInfo info = extraObj as ActivityManager.LuckDrawInfo;
                if (info != null)
                {
                    this.info.myScore = info.myScore;
                    this.info.myRank = info.myRank;
                    this.info.ranksList.Clear();
                    this.info.ranksList.AddRange(info.ranksList);
                    SetRank();
                }
            } 
        }

        /// <summary>
        /// Sends a one-item draw when it is free or the player holds at least oneCost rubies, and
        /// only while time remains; otherwise shows a localized message.
        /// </summary>
        public void OnceBtn()
        {
            long m_redNum = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
            if (info.isfree || m_redNum >= info.oneCost)
            {
                if (m_lastTime > 0)
                {
                    ActivityManager.Instance.GetLuckDrawItems(1, OnceCallBack, null);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "activityEnd"));
                }
            }
            else {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "rubyNotEnough"));
            }
        }

       /// <summary>
       /// On success copies the result into info, including the won slot indexes. After a free
       /// draw, the cost display switches to the configured one-draw ruby price.
       /// </summary>
       public void OnceCallBack(int errorCode, object extraObj, object customObj)
       {
           if (errorCode == 0)
           {
               ActivityManager.LuckDrawInfo info = extraObj as ActivityManager.LuckDrawInfo;

               this.info.myScore = info.myScore;
               this.info.myRank = info.myRank;
               this.info.ranksList.Clear();
               this.info.ranksList.AddRange(info.ranksList);
               this.info.itemIndexList.Clear();
               this.info.itemIndexList.AddRange(info.itemIndexList);

               if (this.info.isfree)
               {
                   m_freeLab.gameObject.SetActive(false);
                   m_onceCostObj.gameObject.SetActive(true);
                   m_onceCostNum.text = ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.LuckyLotteryOneRuby).ToString();
               }

               DestroyList();
               
               // The mask blocks the panel until OnceGet finishes.
               m_mask.SetActive(true);
               StartCoroutine(OnceGet());
           }
       }

       /// <summary>
       /// Builds the path from the previous stop to itemIndexList[0], then records that slot as the
       /// start of the next spin before stepping the main frame along the path with sound.
       /// </summary>
       private IEnumerator OnceGet()
       {
           RoundIndexArr(this.info.itemIndexList[0]);
           m_startIndex = this.info.itemIndexList[0];
           int indexListCount = m_roundIndexList.Count;
           float addBase = 0;
           float downBase = 0;
           for (int i = 0; i < indexListCount; i++)
           {
               // The final entry is the won slot. It gets a claim effect instead of the frame and
               // ends the loop without waiting.
               if (i == indexListCount - 1)
               {
                   Ani2 = UITools.CreatEffect("ui_chongzhi_lingqu01", 0);
                   UITools.AddChildSafe(Ani2, m_itemList[m_roundIndexList[i]]);
                   Ani2.SetActive(true);
                   AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                   break;
               }
               if (i == 0)
               {
                   // Step 0 is the slot where the previous spin stopped, so the parked frame is
                   // only hidden there.
                   m_kuangList[0].gameObject.SetActive(false);
               }
               else
               {
                   Ani1 = m_kuangList[0].gameObject;
                   // The first steps accelerate: steps 1 to 3 wait 0.16, 0.14 and 0.12 s.
                   if (i < m_downNum)
                   {
                       UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[i]]);
                       Ani1.SetActive(true);
                       AddOtherAni(i, indexListCount);
                       AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                       yield return new WaitForSeconds(m_startSpeed - addBase * m_downSpeed);
                       addBase++;
                   }
                   else if (i > (indexListCount - m_downNum - 1))
                   {
                       UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[i]]);
                       Ani1.SetActive(true);
                       AddOtherAni(i, indexListCount);
                       AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                       yield return new WaitForSeconds(m_downBase + downBase * m_addSpeed);
                       downBase++;
                   }
                   else
                   {
                       UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[i]]);
                       Ani1.SetActive(true);
                       AddOtherAni(i, indexListCount);
                       AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                       yield return new WaitForSeconds(m_normalSpeed);
                   }

                   // Every frame is hidden after the wait, so each step draws a fresh trail.
                   foreach (var v in m_kuangList)
                   {
                       v.gameObject.SetActive(false);
                   }

               }
           }

           List<Reward> rewards = new List<Reward>();
           // The won item is read from info.itemsList by its slot index.
           CysaVel.PB.SingleObject obj = this.info.itemsList[this.info.itemIndexList[0]];
           rewards.Add(new Reward(obj.classId, obj.objId, obj.valNum));
           BoxManager.intance.CreatGetRewardPage(rewards);

           yield return new WaitForSeconds(2.0f);

           // After two seconds the effect is removed, input is unblocked, the frame is parked on
           // the stop slot, and SetRank refreshes the board and the red tip.
           if (Ani2 != null)
           {
               GameObject.Destroy(Ani2);
           }

           m_mask.SetActive(false);
           Ani1 = m_kuangList[0].gameObject;
           UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[indexListCount - 1]]);
           Ani1.SetActive(true);
           
           SetRank();
       }

       /// <summary>
       /// Fills m_roundIndexList with the slots from m_startIndex forward to rewardIndex, wrapping
       /// at m_maxNum.
       /// </summary>
       public void RoundIndexArr(int rewardIndex)
       {
           m_roundIndexList.Clear();
            m_onceIndex = rewardIndex;
            int roundIndex = 0;
            // This is three full laps plus the distance from start to target, counting both ends.
            // For example, 10 slots, start 5 and target 2 give 30 + 2 - 5 + 1 = 28 entries: 5..9,
            // 0..9, 0..9, 0..2. When target equals start, the path is exactly three laps plus one
            // step.
            roundIndex = m_maxNum * 3 + m_onceIndex - m_startIndex + 1;       
            int startIndex = m_startIndex;
            for (int i = 0; i < roundIndex; i++)
            {
                if(startIndex + i < m_maxNum)
                {
                    m_roundIndexList.Add(startIndex + i);
                }
                else
                {
                    // On passing the last slot, setting startIndex to -i makes startIndex + i
                    // restart at 0.
                    startIndex = - i;
                    m_roundIndexList.Add(startIndex + i);
                }
            }
       }

        /// <summary>
        /// Copies the ten-draw indexes, sorts them ascending, takes the largest as m_maxIndex and
        /// tallies wins per slot. For example, [3, 7, 3] gives m_maxIndex 7 and {3: 2, 7: 1}. It
        /// needs at least one index, since the last element is read.
        /// </summary>
        public void SortList()
        {
            addIndex();

            newlist.Sort(delegate(int a, int b) { return a >= b ? 1 : -1; });
            m_maxIndex = newlist[newlist.Count - 1];
            foreach (var v in newlist)
            {
                if (m_tenRewardsDic.ContainsKey(v))
                {
                    m_tenRewardsDic[v] = m_tenRewardsDic[v]+1;
                }
                else
                {
                    m_tenRewardsDic.Add(v,1);
                }
            }
        }

        private void addIndex()
        {
            newlist.Clear();
            foreach (var v in info.itemIndexList)
            {
                newlist.Add(v);
            }
        }

        /// <summary>
        /// Places up to four trailing frames on the slots visited 1 to 4 steps before step i. With
        /// maxCount 28 and m_downNum 4, steps below 20 get four frames, steps 20 to 23 get three,
        /// and from 24 on, the slowdown phase, none.
        /// </summary>
        private void AddOtherAni(int i,int maxCount)
        {
            for (int j = 0; j < 4;j++)
            {
                if (i < (maxCount - 1 - m_downNum - 3))
                {
                    // The index must not be negative, because early steps have fewer earlier slots
                    // on the path.
                    if (i - j - 1 >= 0)
                    {
                        UITools.AddChildSafe(m_kuangList[j + 1].gameObject, m_itemList[m_roundIndexList[i - j- 1]]);
                        m_kuangList[j + 1].gameObject.SetActive(true);
                    }
                }
                else if (i >= (maxCount - 1 - m_downNum - 3) && i < (maxCount - m_downNum))
                {
                    if (j + 1 <= 3)
                    {
                        if (i - j - 1 >= 0)  
                        {
                            UITools.AddChildSafe(m_kuangList[j + 1].gameObject, m_itemList[m_roundIndexList[i - j- 1]]);
                            m_kuangList[j + 1].gameObject.SetActive(true);
                        }
                    }
                }
            }
        }

        //10连抽
        public void TenBtn()
        {
            // Unlike OnceBtn, there is no free path: it needs tenCost rubies and time left.
            long m_redNum = UserManager.Instance.GetCurPlayerEconomy(EconomyEnum.Ruby);
            if (m_redNum >= info.tenCost)
            {
                if (m_lastTime > 0)
                {
                    ActivityManager.Instance.GetLuckDrawItems(10, TenCallBack, null);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "activityEnd"));
                }
            }
            else {
               BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("activity", "rubyNotEnough"));
            }
        }

        /// <summary>
        /// Copies the result like OnceCallBack but leaves the cost labels alone, and resets
        /// m_maxNum from the slot count before the spin.
        /// </summary>
        public void TenCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.LuckDrawInfo info = extraObj as ActivityManager.LuckDrawInfo;

                this.info.myScore = info.myScore;
                this.info.myRank = info.myRank;
                this.info.ranksList.Clear();
                this.info.ranksList.AddRange(info.ranksList);
                this.info.itemIndexList.Clear();
                this.info.itemIndexList.AddRange(info.itemIndexList);

                DestroyList();
               
                m_mask.SetActive(true);
                m_maxNum = m_rewardList.Count;
                StartCoroutine(TenGet());
            }
        }

        /// <summary>
        /// The path ends on the highest won slot. As the frame passes won slots on the final lap,
        /// each one gets its win count and a claim effect. No trailing frames are used; only the
        /// main frame is hidden between steps.
        /// </summary>
        private IEnumerator TenGet()
        {
            m_tenRewardsDic.Clear();
            SortList();
            int finalIndex = m_maxIndex;
            RoundIndexArr(finalIndex);
            m_startIndex =finalIndex;
            int indexListCount = m_roundIndexList.Count;
            float addBase = 0;
            float downBase = 0;
            for (int i = 0; i < indexListCount; i++)
            {
                if (i == indexListCount - 1)
                {
                    // The stop slot is m_maxIndex, which is always in the tally, so this lookup
                    // finds a count.
                    ItemIcon icon = m_itemList[m_roundIndexList[i]].GetComponent<ItemIcon>();
                    if (icon != null)
                    {
                        icon.ShowGetNumLab(m_tenRewardsDic[m_roundIndexList[i]]);
                        m_tenItemIconList.Add(icon);
                    }
                    Ani2 = UITools.CreatEffect("ui_chongzhi_lingqu01", 0);
                    UITools.AddChildSafe(Ani2, m_itemList[m_roundIndexList[i]]);
                    Ani2.SetActive(true);
                    AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                    m_tenRewardList.Add(Ani2);
                    break;
                }
                if (i == 0)
                {
                    m_kuangList[0].gameObject.SetActive(false);
                }
                else
                {
                    Ani1 = m_kuangList[0].gameObject;
                    if (i < m_downNum)
                    {
                        UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[i]]);
                        Ani1.SetActive(true);
                        AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                        yield return new WaitForSeconds(m_startSpeed - addBase * m_downSpeed);
                        addBase++;
                    }
                    else if (i > (indexListCount - m_downNum - 1))
                    {
                        UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[i]]);
                        Ani1.SetActive(true);
                        AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);
                        // count - finalIndex - 1 is the entry where the last lap reaches slot 0,
                        // so only won slots on the way to the stop are marked. For example, 10
                        // slots, previous stop 5 and wins [3, 7, 3] give 33 entries and a
                        // threshold of 25; slot 3 is marked 2 at entry 28 and slot 7 is marked 1
                        // at the end.
                        if (i >= (indexListCount - finalIndex - 1))
                        {
                            if (m_tenRewardsDic.ContainsKey(m_roundIndexList[i]))
                            {
                                ItemIcon icon = m_itemList[m_roundIndexList[i]].GetComponent<ItemIcon>();
                                if (icon != null)
                                {
                                    icon.ShowGetNumLab(m_tenRewardsDic[m_roundIndexList[i]]);
                                    m_tenItemIconList.Add(icon);
                                }
                                GameObject Ani3 = UITools.CreatEffect("ui_chongzhi_lingqu01", 0);
                                UITools.AddChildSafe(Ani3, m_itemList[m_roundIndexList[i]]);
                                Ani3.SetActive(true);
                                m_tenRewardList.Add(Ani3);
                            }
                        }
                        yield return new WaitForSeconds(m_downBase + downBase * m_addSpeed);
                        downBase++;
                    }
                    else
                    {
                        UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[i]]);
                        Ani1.SetActive(true);
                        AudioManager.Inst.PlaySound("UiSound/wheelOfFortune", 1f, 0f, false);

                        // Same final-lap marking as in the slowdown branch, for won slots reached
                        // while the spin is still at normal speed.
                        if (i >= (indexListCount - finalIndex - 1))
                        {
                            if (m_tenRewardsDic.ContainsKey(m_roundIndexList[i]))
                            {
                                ItemIcon icon = m_itemList[m_roundIndexList[i]].GetComponent<ItemIcon>();
                                if (icon != null)
                                {
                                    icon.ShowGetNumLab(m_tenRewardsDic[m_roundIndexList[i]]);
                                    m_tenItemIconList.Add(icon);
                                }
                                GameObject Ani3 = UITools.CreatEffect("ui_chongzhi_lingqu01", 0);
                                UITools.AddChildSafe(Ani3, m_itemList[m_roundIndexList[i]]);
                                Ani3.SetActive(true);
                                m_tenRewardList.Add(Ani3);
                            }
                        }

                        yield return new WaitForSeconds(m_normalSpeed);
                    }

                    m_kuangList[0].gameObject.SetActive(false);

                }
            }

            // One reward per distinct won slot, paired with its count, in the dictionary's
            // enumeration order.
            List<Reward> rewards = new List<Reward>();
            List<int> nums = new List<int>();
            foreach (var v in m_tenRewardsDic)
            {
                CysaVel.PB.SingleObject obj = this.info.itemsList[v.Key];
                rewards.Add(new Reward(obj.classId, obj.objId, obj.valNum));
                nums.Add(v.Value);
            }

            BoxManager.intance.CreatGetRewardPageAndShowNum(rewards,nums);

            yield return new WaitForSeconds(2.0f);
            
            // Ani2 is also in m_tenRewardList, so this loop removes the final effect as well.
            foreach (var v in m_tenRewardList)
            {
                GameObject.Destroy(v.gameObject);
            }
            m_tenRewardList.Clear();
            foreach (var v in m_tenItemIconList)
            {
                v.HideGetNumLab();
            }
            Ani1 = m_kuangList[0].gameObject;
            UITools.AddChildSafe(Ani1, m_itemList[m_roundIndexList[indexListCount - 1]]);
            Ani1.SetActive(true);
            m_mask.SetActive(false);
            SetRank();
        }

        //积分奖励领取按钮
        public void OnClickPointsBtn()
        {
            ActivityManager.Instance.GetLuckDrawRankPointsReward(1,PointsCallBack,null);
        }

        /// <summary>
        /// Type 1 asks for points rewards. The popup gets the current score, the end-time getter
        /// and SetPointDic, so a claim made there updates the red tip here.
        /// </summary>
        public void PointsCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.LuckDrawPointsRankReward info = extraObj as ActivityManager.LuckDrawPointsRankReward;
                LuckDrawPopPage page = UIPageManager.Instance.OpenPage("Activity/LuckDraw/LuckDrawPopPage", string.Empty, true) as LuckDrawPopPage;
                page.Init(1,this.info.myScore,info);
                page.m_endTime = GetEndTime;
                page.m_pointCallBack = SetPointDic;
            }
        }

        public long GetEndTime()
        {
            return m_endTime;
        }

        //排名奖励领取按钮
        public void OnClickRankBtn()
        {
            ActivityManager.Instance.GetLuckDrawRankPointsReward(0, RankCallBack, null);
        }

        /// <summary>
        /// The rank popup gets only the rank and no callbacks, so a claim there leaves pointsDic
        /// unchanged.
        /// </summary>
        public void RankCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                ActivityManager.LuckDrawPointsRankReward info = extraObj as ActivityManager.LuckDrawPointsRankReward;
                LuckDrawPopPage page = UIPageManager.Instance.OpenPage("Activity/LuckDraw/LuckDrawPopPage", string.Empty, true) as LuckDrawPopPage;
                page.Init(0,this.info.myRank, info);
            }
        }

        public void GetPointsList()
        {
            ActivityManager.Instance.GetLuckDrawRankPointsReward(1, GetPointsListCallBack, null);
        }

        /// <summary>
        /// Rebuilds pointsDic from the server's score and status pairs. Scores must be distinct,
        /// since Dictionary.Add throws on a repeated key.
        /// </summary>
        public void GetPointsListCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                pointsDic.Clear();
                ActivityManager.LuckDrawPointsRankReward info = extraObj as ActivityManager.LuckDrawPointsRankReward;
                foreach (var v in info.pointsList)
                {
                    pointsDic.Add(v.score,v.status);
                }
                ShowRedTip(); 
            }
        }

        //0:不可领取，1:积分可领取，2：积分和排名都可领取，3：已领取
        public void ShowRedTip()
        { 
            bool redTipIsShow = false;
            m_redTip.SetActive(false);
            int points = 0;
            if (m_pointsLab.text != string.Empty)
            {
                points = int.Parse(m_pointsLab.text);
            } 
            foreach (var v in pointsDic)
            {
                if (points >= v.Key)
                {
                    if (v.Value == 1 || v.Value == 2)
                    {
                        m_redTip.SetActive(true);
                        redTipIsShow = true;
                        break;
                    }
                }
            }

            // When nothing is left to claim, the tip is also cleared on the main activity page and
            // in TipRedManager.
            if (!redTipIsShow)
            {
                UIActivityMainPage.HideRedTip(DictActivityTypeEnum.WEALTH_BOX);
                TipRedManager.Instance.SetLuckDrawActivityState(TipRedState.Hide);
            }
            else
            {
                TipRedManager.Instance.SetLuckDrawActivityState(TipRedState.Show);
            }
            
        }

        /// <summary>
        /// Called by the points popup after a claim. It marks that threshold as claimed (3), adding
        /// it if absent, then recomputes the tip.
        /// </summary>
        public void SetPointDic(int point)
        {
            pointsDic[point] = 3;
            ShowRedTip();
        }

        //规则说明
        public void OnClickRule()
        {
            // Reuses the rule box page, choosing its text through the type parameter.
            UIPageManager.Instance.OpenPage("WorldBoss/UIWorldBossRuleBox", "type=luckDrawRule", true);
        }

        /// <summary>
        /// Destroys the reward icons so SetItem can recreate them.
        /// </summary>
        private void Clear()
        {
            foreach (var v in m_itemList)
            {
                GameObject.Destroy(v);
            }
            m_itemList.Clear();
        }

        /// <summary>
        /// Only empties the list of icons whose win-count label was used; the icons themselves
        /// stay.
        /// </summary>
        private void DestroyList()
        {
            m_tenItemIconList.Clear();
        }

    }
}
