/*
 * Shows the results of sweeping a copy several times and reveals them one by one. InitData builds
 * one hidden SweepItem per result and one hidden icon per merged reward. A chain of coroutines
 * then reveals them: ScrollViewMove scrolls the list, ActiveItem shows and scales the next row,
 * and after the last row SweepExtraItemAnim and AddExtraItemIndex reveal the extra icons before
 * AllEnd hides m_Lock. Update keeps the panel's clip offset in step with the scroll view's
 * position. The continue button clears both grids, checks stars, attempts left and power, then
 * requests a new sweep whose callback runs InitData again.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel.UI{

    public class SweepPage : UIPage
    {

        public UIScrollView m_DropItemScrollView;
        public UIGrid m_SweepDropItemGrid;
        public UILabel m_SweepStateLb;//（扫荡中···）
        public UILabel m_SweepLeftBtnWord;//左下角按钮（重扫）
        public UILabel m_SweepRightBtnWord;//右下角按钮（确认）
        public UIWidget m_Lock;//锁屏
        public UIScrollView m_extraScroll;//额外获得奖励滚动条
        public UIGrid m_extraGrid;
        /// <summary>
        /// Rest position of the scroll view. Update and ScrollViewMove measure their offsets from
        /// its y of 75.
        /// </summary>
        private Vector3 m_ScrollOrignalPos = new Vector3(0, 75, 0);
        private int m_SweepCount;
        private int m_CopyId;
        private int m_ItemNumber;
        /// <summary>
        /// Child index in m_extraGrid of the next extra reward icon to reveal.
        /// </summary>
        private int m_CurExtraItemIndex;
        /// <summary>
        /// Index of the next SweepItem that ActiveItem will reveal. ScrollViewMove starts scrolling
        /// only once this passes 1.
        /// </summary>
        private int m_CurrentIndex;
        private List<SweepItem> m_SweepItems;//扫荡获得物品列表
        private List<FubenJumpInfo> m_FubenResults;//从服务器传递过来的扫荡结果

        private const float m_MoveDelay = 0f;//移动列表的延时展开
        private const float m_MoveDuration = 0.75f;//移动展开时长
        private const float m_ScaleDelay = 0f;
        private const float m_ScaleDuration = 0.2f;//扫荡中物品渐变进入（进入效果时长）
        private const float m_WidthDuration = 2f;
        private const float m_GridOrignalY = 57.5f;
        //打开窗
        protected override void DoOpen()
        {
            base.DoOpen();
            // Options are read only when some are present. Otherwise m_SweepCount and m_CopyId
            // keep their current values, which start at 0.
            if(m_options.Count!=0)
            {
                m_SweepCount = int.Parse(m_options["sweepCount"]);
                m_CopyId = int.Parse(m_options["copyId"]);
            }

            InitTexts();
        }

        private void InitTexts()
        {
            m_SweepLeftBtnWord.text = LanguageManager.Instance.GetText("fuben", "goonSweep");
            m_SweepRightBtnWord.text = LanguageManager.Instance.GetText("common", "OKSpace");
        }

        private void Update()
        {
            // Runs every frame and offsets the clip by the distance the view has moved from rest.
            // At local y 235 the offset is -(235 - 75) = -160.
            this.m_DropItemScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, -(m_DropItemScrollView.transform.localPosition.y - m_ScrollOrignalPos.y));
        }
//调用初始化数据
        public void InitData(List<FubenJumpInfo> fubenResults)
        {
            // Both reveal indices and the scroll position are reset before building, so a run
            // after a resweep animates again from the first row.
            this.m_FubenResults = fubenResults;//传入的扫荡结果列表
            this.m_ItemNumber = fubenResults.Count;
            this.m_CurExtraItemIndex = 0;
            this.m_CurrentIndex = 0;
            this.m_DropItemScrollView.transform.localPosition = this.m_ScrollOrignalPos;//将滚动条的位置设为（0，75，0）
            this.m_SweepStateLb.text = LanguageManager.Instance.GetText("fuben", "sweepping");//设置文本为（扫荡中···）
            InitDropItem(fubenResults);//初始化物品
            InitExtraItem();//额外物品奖励
        }

        private void InitExtraItem()     //获得的额外奖励
        {
            List<Reward> rewards = new List<Reward>();
            foreach (FubenJumpInfo Info in this.m_FubenResults)
            {
                // Folds every run's rewards into one list through Reward.MergeRewards. The extra
                // area gets one icon per entry of the merged result.
                rewards = Reward.MergeRewards(rewards, Info.Rewards);
            }
            for (int i = 0; i < rewards.Count; i++)
            {
                ItemIcon icon = CysaVel.UI.IconFact.CreateRewardItemIcon(rewards[i]);
                // A reward with no icon is skipped, so the grid can end up with fewer children
                // than there are rewards. The reveal chain counts children, not rewards.
                if (icon != null)
                {
                    UITools.AddChild(icon.gameObject, this.m_extraGrid.gameObject);
                    //定义大小比例
                        float iconScale = 0.8f;
                        icon.transform.localScale = new Vector3(iconScale, iconScale, iconScale);
                    // Each icon starts hidden, and SweepExtraItemAnim activates them one at a
                    // time.
                    icon.gameObject.SetActive(false);//创建后先关闭
                    //添加拖拽触发滚动条
                    icon.gameObject.AddComponent<UIDragScrollView>();
                }
            }       
            this.m_extraGrid.enabled = true;
            this.m_extraGrid.Reposition();
            // For example, 8 rewards with a cellWidth of 90 need 720, so scrolling is enabled only
            // when the panel's view width is under 720.
            if(rewards.Count * this.m_extraGrid.cellWidth > this.m_extraScroll.GetComponent<UIPanel>().GetViewSize().x)    //奖励总宽度超过面板宽度时才允许滚动
            {
                this.m_extraScroll.enabled = true;
            }
            else
            {
                this.m_extraScroll.enabled = false;
            }
        }
        private void InitDropItem(List<FubenJumpInfo> fubenResults)     
        {
            m_SweepItems = new List<SweepItem>();//创建列表项目队
            for (int i = 0; i < fubenResults.Count; i++)
            {
                // Each row is a new instance of the SweepItem prefab. OnClickSweep removes the
                // rows of an earlier sweep before the next request.
                GameObject obj = UITools.CreatObj("UI/Pages/Fuben/SweepItem");//创建物体
                SweepItem sweepItem = obj.GetComponent<SweepItem>();
                sweepItem.Init(fubenResults[i]);
                sweepItem.transform.localScale = Vector3.one;
                m_SweepItems.Add(sweepItem);
                UITools.AddChild(m_SweepItems[i].gameObject, this.m_SweepDropItemGrid.gameObject); //添加到物品栏，并且关闭活动状态
                m_SweepItems[i].AddDragScrollView(m_DropItemScrollView);
                // Rows are parented, bound to the page's scroll view and then hidden, and
                // ActiveItem later shows them in order.
                m_SweepItems[i].gameObject.SetActive(false);
                m_SweepItems[i].transform.localScale = Vector3.one;
            }
            // A single result needs no scrolling, so dragging is switched off in that case.
            if (fubenResults.Count > 1)             
            {  //当扫荡次数大于1时候
                this.m_DropItemScrollView.enabled = true;
                this.m_DropItemScrollView.ResetPosition();
            }
            else
            {
                this.m_DropItemScrollView.enabled = false;//关闭拖拽
            }
            m_SweepDropItemGrid.enabled = true;
            m_SweepDropItemGrid.Reposition();
            //显示、播放效果
            if (m_ItemNumber == 0)
            {
                // With no results there is nothing to reveal, so the label switches straight to
                // finished and the extra reward reveal starts at once.
                m_SweepStateLb.text = LanguageManager.Instance.GetText("fuben", "finishSweep");//设置文本为（扫荡完成）
                StartCoroutine(SweepExtraItemAnim());//额外奖励动画
            }
            else
            {
                StartCoroutine(ScrollViewMove());
            }
        }

        /// <summary>
        /// One step of the reveal chain: scroll if needed, wait 0.375 s, then start ActiveItem for
        /// m_CurrentIndex.
        /// </summary>
        protected IEnumerator ScrollViewMove()
        {
            if(m_CurrentIndex >1)
            {
                TweenPosition pos = this.m_DropItemScrollView.gameObject.AddComponent<TweenPosition>();
                pos.delay = m_MoveDelay;
                pos.duration = m_MoveDuration;
                pos.from = m_DropItemScrollView.transform.localPosition;
                float cellHeight = m_SweepDropItemGrid.cellHeight;
                // Target y is the rest y plus one cell per row past the first. With a cellHeight
                // of 150 and m_CurrentIndex 3, y = 75 + 150 × 2 = 375. Rows 0 and 1 are revealed
                // without scrolling.
                pos.to = new Vector3(m_DropItemScrollView.transform.localPosition.x, m_ScrollOrignalPos.y + cellHeight * (m_CurrentIndex - 1), m_DropItemScrollView.transform.localPosition.z);
                pos.PlayForward();
            }
            yield return new WaitForSeconds(0.375f);//这个表示时间到达了调用下面的动画
            StartCoroutine(ActiveItem());
        }

        /// <summary>
        /// Shows row m_CurrentIndex with a scale from 0.8 to 1 over 0.2 s. It then either returns
        /// to ScrollViewMove after that time or, after the last row, marks the sweep finished and
        /// starts the extra reward reveal.
        /// </summary>
        protected IEnumerator ActiveItem()
        {
            if (m_CurrentIndex < m_SweepItems.Count)
            {
                m_SweepItems[m_CurrentIndex].gameObject.SetActive(true);
                TweenScale scale = m_SweepItems[m_CurrentIndex].gameObject.AddComponent<TweenScale>();
                scale.from = new Vector3(0.8f, 0.8f, 0.8f);
                scale.to = Vector3.one;
                scale.duration = m_ScaleDuration;

                m_CurrentIndex++;
                // After InitData, m_ItemNumber equals m_SweepItems.Count (both come from
                // fubenResults.Count), so this holds for every row except the last.
                if (m_CurrentIndex < m_ItemNumber)
                {
                    yield return new WaitForSeconds(m_ScaleDuration);//进入时长
                    StartCoroutine(ScrollViewMove());
                }
                else
                {//动画播放完调用额外奖励
                    yield return new WaitForSeconds(m_ScaleDelay);
                    m_SweepStateLb.text = LanguageManager.Instance.GetText("fuben", "finishSweep");//设置文本为（扫荡完成）
                    StartCoroutine(SweepExtraItemAnim());//额外奖励动画
                }
            }
        }


        /// <summary>
        /// Reveals the extra icon at m_CurExtraItemIndex, scaling it from 0.6 to its final 0.8 over
        /// 0.1 s, then hands over to AddExtraItemIndex.
        /// </summary>
        protected IEnumerator SweepExtraItemAnim()     //扫荡后额外奖励依次显示的动画
        {
            // Only animates when an icon exists at the current index; with no extra rewards it
            // goes straight to AllEnd so m_Lock is released.
            if (this.m_extraGrid.transform.childCount - 1 >= m_CurExtraItemIndex)
            {
                GameObject Icon = this.m_extraGrid.GetChild(this.m_CurExtraItemIndex).gameObject;
                Icon.SetActive(true);
                //开启动画（获得额外奖励渐变进入依次显示）
                    TweenScale scale = Icon.AddComponent<TweenScale>();
                    scale.from = new Vector3(0.6f, 0.6f, 0.6f);
                    scale.to = new Vector3(0.8f, 0.8f, 0.8f);
                    scale.duration = 0.1f;
                scale.PlayForward();
                yield return new WaitForSeconds(0.1f);
                StartCoroutine(AddExtraItemIndex());               
            }
            else
            {
                this.AllEnd();
            }
        }
        /// <summary>
        /// Advances to the next icon and loops back into SweepExtraItemAnim, or ends the chain
        /// after the last child. With 3 icons the indices run 0, 1, 2, and AllEnd runs when the
        /// index reaches 3.
        /// </summary>
        protected IEnumerator AddExtraItemIndex()
        {
            m_CurExtraItemIndex++;
            if (m_CurExtraItemIndex < this.m_extraGrid.transform.childCount)   
            {
                StartCoroutine(SweepExtraItemAnim());
            }
            else
            {
                this.AllEnd();
            }
            yield return new WaitForSeconds(0f);
        }

        protected void AllEnd()
        {
            // Hiding m_Lock marks the end of the whole reveal sequence.
            this.m_Lock.gameObject.SetActive(false);
        }

        public override void Close()
        {
            base.Close();
        }

        public void OnClickSweep()
        {
            // Stops any reveal still running before the grids are emptied, so the chain cannot
            // reach rows that are being removed.
            StopAllCoroutines();//停止正在执行的协同程序
            UITools.CleanParentChlid(this.m_SweepDropItemGrid.gameObject);//清除物体的孩子
            UITools.CleanParentChlid(this.m_extraGrid.gameObject);
            // Clears the offset that Update applied and returns the view to its rest position
            // before the next results arrive.
            ResetScrollViewOffset();
            ContinueToSweep();//当点击了重扫按钮
        }

        //开启重新扫荡
        public void ContinueToSweep()
        {

            FubenCopy Info = FubenManager.Instance.GetFubenCopy( m_CopyId );
            if (m_SweepCount != 0)
            {
                // Caps the count to the attempts left today. With a max of 10, 7 used and 5
                // requested, the count becomes 3. A count of 0 stays 0 and is refused below.
                m_SweepCount = (Info.AttackMaxCount - Info.AttackCountDay) < m_SweepCount ? (Info.AttackMaxCount - Info.AttackCountDay) : m_SweepCount;
            }

            if( Info.StarNum >= 3 )//关卡评价有三星才能扫荡
            {
                // After the cap this attempts test always holds, so the branch rejects only when
                // the capped count is 0 or below, meaning no attempts are left or no count was
                // given.
                if( (Info.AttackMaxCount - Info.AttackCountDay >= m_SweepCount) && ( m_SweepCount > 0 ) )
                {
                    // For example, a costPower of 6 with a count of 3 needs at least 18 power.
                    if( (Info.Model.costPower) * (m_SweepCount) <= UserManager.Instance.CurPlayer.CurPower )//当前拥有的体力足够时才扫荡
                    {
                        // On success, SweepCallBack receives the results and rebuilds the page
                        // from them.
                        FubenManager.Instance.JumpCopy( m_CopyId , m_SweepCount , new LogicDelegate( SweepCallBack ) , null );
                    }
                    else
                    {
                        BoxManager.intance.CreatPopMsgBox( LanguageManager.Instance.GetText( "common" , "noPower" ) );
                    }
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox( LanguageManager.Instance.GetText( "fuben" , "haveNoTime" ) );
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText( "fuben" , "notGetThreeStar" ));
            }
        }
        //重扫回调方法调用
        public void SweepCallBack(int errorCode, object extraObj, object customObj)
        {
            // Any nonzero error code leaves the page untouched here.
            if (errorCode == 0)
            {
                List<FubenJumpInfo> fubenResults = extraObj as List<FubenJumpInfo>;
                this.InitData(fubenResults);
                // Refreshes the copy battle page when GetPage finds it.
                UIPage fubenChallengePage = UIPageManager.Instance.GetPage("Fuben/UIFubenCopyBattlePage");
                if (fubenChallengePage)
                {
                    UIFubenCopyBattlePage fubenPage = fubenChallengePage as UIFubenCopyBattlePage;
                    fubenPage.Refresh();
                }
                BoxManager.intance.CheckMysteryBox();
            }
        }

        private void ResetScrollViewOffset()     //重置扫荡偏移
        {
            this.m_DropItemScrollView.GetComponent<UIPanel>().clipOffset = new Vector2(0f, 0f);//设置的面板切开偏移为0
            this.m_DropItemScrollView.transform.localPosition = this.m_ScrollOrignalPos;//设置位置为原位置：（0，75，0）
        }

        public void OnClickConfirm()
        {
            this.Close();
        }

        /// <summary>
        /// Only logs the click.
        /// </summary>
        public void ClickItemIcon(int classId, int ObjId, ItemIcon icon)
        {
            print("clickItem");
        }

    }

}
