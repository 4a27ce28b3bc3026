/*
 * Shows one buff icon with an optional countdown. SetBuffPicAndTime turns an expiry timestamp into
 * remaining whole seconds. SetBuff shows only the icon and wires press and release to the
 * description events. GetBuffTime sets a countdown directly. Update counts m_times down each
 * frame. When it reaches zero, RefreshBuff destroys the icon and calls m_updateList, but only when
 * that callback has been assigned.
 */
using UnityEngine;

namespace CysaVel
{
    public class BuffPic : MonoBehaviour
    {
        public UISprite m_buffPic;
        public UILabel m_buffTime;

        public delegate void BuffRemove();

        public BuffRemove m_updateList;

        /// <summary>
        /// Remaining seconds. At zero or below, no countdown runs, so Update leaves the label as it
        /// is.
        /// </summary>
        private float m_times;

        void Start()
        {
        }

        void Update()
        {
            if (m_times > 0)
            {
                m_times -= Time.deltaTime;
                if (m_times <= 0)
                {
                    RefreshBuff();
                    return;
                }
                // Rounds to the nearest whole second for display, e.g. 3.6 left shows as 4s and
                // 3.4 as 3s.
                m_buffTime.text = ((int)(m_times + 0.5f)).ToString() + "s";
            }
        }

        /// <summary>
        /// 只获取buff时间
        /// </summary>
        /// <param name="time"></param>
        public void GetBuffTime(double time)
        {
            m_times = (float)time;
            m_buffTime.text = m_times.ToString() + "s";
        }

        public void SetBuffPicAndTime(int buffId, long time)
        {
            long serverTime = ServerTimerTool.ServerUtcNow;
            // The difference is divided as a long, so the fraction is dropped before the float
            // conversion. For example, 4500 left gives 4, and 999 gives 0, which takes the expired
            // branch.
            float times = (time - serverTime)/1000;
            if (times<=0)
            {
                // An already expired buff is removed before its model is looked up, so no sprite
                // or label is set for it.
                RefreshBuff();
                return;
            }
            else
            {
                m_times = times;
            }
            DictHeroSkillReleaseBuff.Model buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffId);
            m_buffPic.spriteName = buffModel.buffIconName;
            m_buffTime.text = m_times.ToString() + "s";
        }

        /// <summary>
        /// 只获取buff贴图
        /// </summary>
        /// <param name="buffId"></param>
        public void SetBuff(int buffId)
        {
            // Zero keeps Update from counting down, so this icon has no timer.
            m_times = 0;
            DictHeroSkillReleaseBuff.Model buffModel = DictDataManager.Instance.dictHeroSkillReleaseBuff.GetModel(buffId);
            m_buffPic.spriteName = buffModel.buffIconName;
            m_buffTime.text = string.Empty;

            // Press and release send the events BuffDesCtrl listens to, which show and hide the
            // description. Each call adds another pair of delegates to the trigger's lists.
            UIEventTrigger trigger = gameObject.GetComponent<UIEventTrigger>();
            if (trigger != null)
            {
                trigger.onPress.Add(new EventDelegate(() =>
                    {
                        OnPressBuff();
                    }));
                trigger.onRelease.Add( new EventDelegate(() =>
                    {
                        OnReleaseBuff();
                    }));
            }
        }

        public void RefreshBuff()
        {
            if (m_updateList != null)
            {
                // Without a callback nothing is destroyed, and the icon stays on screen with its
                // time at or below zero.
                Destroy(gameObject);
                m_updateList.Invoke();
            }
        }

        public void OnPressBuff()
        {
            SEvt_UI_HomePageBuffDes evt = new SEvt_UI_HomePageBuffDes();
            SceneEventManager.SendEvent(evt);
        }

        public void OnReleaseBuff()
        {
            SEvt_UI_HomePageBuffDesDestroy evt = new SEvt_UI_HomePageBuffDesDestroy();
            SceneEventManager.SendEvent(evt);
        }  
    }
}
