using UnityEngine;

namespace CysaVel.UI
{
    /// <summary>
    /// 任务类型标签 按钮
    /// </summary>
    public class TaskTypeBtn : MonoBehaviour
    {
        /// <summary>
        /// 开启图片
        /// </summary>
        public UISprite m_imgOn;
        /// <summary>
        /// 关闭
        /// </summary>
        public UISprite m_imgOff;
        /// <summary>
        /// 选中标志
        /// </summary>
        public bool m_pressed;
        /// <summary>
        /// 任务列表
        /// </summary>
        public TaskTitleList m_titleList;
        /// <summary>
        /// 任务页面句柄
        /// </summary>
        public UITaskPage m_taskPage;
        /// <summary>
        /// 名称图片
        /// </summary>
        public UISprite m_imgName;
        /// <summary>
        /// 类型
        /// </summary>
        public int m_type;

        public UIRedTip m_redTip;

        private string m_onImg;
        private string m_offImg;

        /// <summary>
        /// 按钮点击事件
        /// </summary>
        public void OnBtnClick()
        {
            m_taskPage.OnTypeBtnClick(m_type, this);
        }


        /// <summary>
        /// 设置选中
        /// </summary>
        public void SetPressed(bool b)
        {
            // The title list is shown only when selected and the type is neither daily nor achievement. Only selecting calls
            // FreshData, which returns early for daily and achievement types.
            m_pressed = b;
            m_imgOn.gameObject.SetActive(m_pressed);
            m_imgOff.gameObject.SetActive(!m_pressed);
            m_imgName.spriteName = m_pressed ?m_onImg:m_offImg;
            m_imgName.MakePixelPerfect();
            m_titleList.gameObject.SetActive(b && m_type != (int)PB.TaskInfo.TaskType.DAILY && m_type != (int)PB.TaskInfo.TaskType.ACHIEVEMENT);
            if (b)
            {
                m_titleList.FreshData(m_type);
            }
            // The table is repositioned last, after visibility changes, so the layout reflects
            // which title lists are shown.
            m_taskPage.m_taskTypeTable.Reposition();
        }

        /// <summary>
        /// 设置按钮图片
        /// </summary>
        public void SetNameImg(string onImg,string offimg)
        {
            m_onImg = onImg;
            m_offImg = offimg;
            // Starts with the unselected image until SetPressed chooses one.
            m_imgName.spriteName = m_offImg;
        }

        /// <summary>
        /// Links the red tip to daily or achievement alerts by type. Any other type gets none.
        /// </summary>
        public void InitRedTip()
        {
            if (m_type == (int)PB.TaskInfo.TaskType.DAILY)
            {
                m_redTip.Init(TipRedShowType.DailyTask);
            }
            else if (m_type == (int)PB.TaskInfo.TaskType.ACHIEVEMENT)
            {
                m_redTip.Init(TipRedShowType.AchieveTask);
            }
            else
            {
                m_redTip.Init(TipRedShowType.None);
            }
        }
    }
   
}
