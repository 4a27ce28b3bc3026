/*
 * Draws one entry in a title list by comparing the entry's title id with the player's current
 * title id. A higher id shows the locked state, and an equal id shows the unlocked tag with step
 * progress. A lower id shows neither tag. Init, or UpdateTitle, then sets the header sprite,
 * reloads the TitleBar prefab under m_titleComp and optionally attaches a scroll view for
 * dragging.
 */
using UnityEngine;
using Battle;
namespace CysaVel.UI
{
    public class TitleDesCell : MonoBehaviour
    {
        /// <summary>
        /// 解锁称号的Tag   两个tag统一摆放 进度条归为0  
        /// </summary>
        public GameObject m_lockTitleShow;
        /// <summary>
        /// 已解锁ShowTag  
        /// </summary>
        public GameObject m_unLockTitleShow;
        /// <summary>
        /// titleshow 上方 暗黄色贴图
        /// </summary>
        public UISprite m_topSp;
        /// <summary>
        /// 装载头衔模型胶水
        /// </summary>
        public GameObject m_titleBar;
        /// <summary>
        /// 加载头衔模型位置
        /// </summary>
        public UIWidget m_titleComp;
        /// <summary>
        /// 进度条
        /// </summary>
        public UISlider m_progress;
        /// <summary>
        /// 进度条Lb
        /// </summary>
        public UILabel m_progressLb;
        /// <summary>
        /// 称号名字
        /// </summary>
        public UILabel m_titleNameLb;

        public UIDragScrollView m_drag;
        /// <summary>
        /// 称号实例
        /// </summary>
        private Title m_Title;


        /// <summary>
        /// 初始化方法    
        /// </summary> 
        public void Init(Title title,UIScrollView scroll=null)
        {
            m_Title = title; //称号临时对象
            Title curTitle = TitleManager.Instance.GetCurPlayerTitle(); // 当前玩家所佩戴称号

            // Titles are ordered by id. An id above the current title is locked, one below counts
            // as already passed, and only an equal id is the current title.
            bool islock = curTitle.Id < m_Title.Id;
            bool isCanUse = curTitle.Id > m_Title.Id;
            m_lockTitleShow.SetActive(islock);
            m_unLockTitleShow.SetActive(!islock && !isCanUse);

            if (!islock && !isCanUse)           //已解锁Tag 显示
            {
                // Defaults of 1/9 are used when no model exists for the id. For example,
                // titleSteps 3 with a type maximum of 9 gives the label "3/9" and a slider value
                // of about 0.33.
                int curStep = 1;
                int maxStep = 9;
                DictTitle.Model dt = Title.GetModel(m_Title.Id);
                if (dt != null)
                {
                    curStep = dt.titleSteps;
                    maxStep = Title.GetMaxTypeTitleStep(dt.titleType);
                }
                m_progressLb.text = (curStep).ToString() + "/" + maxStep.ToString();
                m_progress.value = (float)curStep / (float)maxStep;
            }
            

            InitTopSpriteAndTitleBar(islock);
            if (scroll!=null)
            {
                m_drag.scrollView = scroll;
            }
        }

        /// <summary>
        /// Locked entries get the darker header sprite and sit 24 units lower (y = -9 instead of
        /// 15).
        /// </summary>
        private void InitTopSpriteAndTitleBar(bool isLock)
        {
            if (isLock)
            {
                m_topSp.spriteName = "junjie_img_09";
                m_titleBar.transform.localPosition = new Vector3(0, -9, 0);
            }
            else
            {
                m_topSp.spriteName = "junjie_img_07";
                m_titleBar.transform.localPosition = new Vector3(0, 15, 0);
            }
            m_topSp.gameObject.SetActive(true);
            InitTitleBar(m_Title.Id);
        }

        /// <summary>
        /// Clears old children so repeated calls leave only one title bar. The name label is
        /// emptied because the prefab shows the title.
        /// </summary>
        public void InitTitleBar(int titleId)
        {
            UITools.CleanParentChlid(m_titleComp.gameObject);
            GameObject wg = UITools.CreatObj("UI/BattleUI/TitleBar");
            HeadTitleInfo ht = wg.GetComponent<HeadTitleInfo>();
            if (ht != null)
            {
                ht.Init(titleId);
            }
            UITools.AddChildAutoDepth(wg, m_titleComp);

            m_titleNameLb.text = string.Empty;
        }

        //刚刚解锁称号 道具到账 进行名字更新
        public void UpdateTitle(Title title)
        {
            // No scroll view is passed here, so the one set by an earlier Init stays in place.
            Init(title);
        }
    }
}
