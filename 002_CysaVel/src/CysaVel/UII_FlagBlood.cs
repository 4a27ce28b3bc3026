/*
 * Shows a health bar for the war flag of the player behind the main hero's current target.
 * m_curFlagId is the only state: -1 means no flag is shown, and a positive id means the panel is
 * visible and subscribed to GuoZhanMgr's flag update callback. Target changes pick up or drop a
 * flag, a disappearing character drops it, and skill exports or flag updates redraw the bar.
 * OnClose removes the three scene event handlers and the update callback.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_FlagBlood : MonoBehaviour
    {
        public UIBaseCtrl m_ctrl;
        public GameObject m_root;
        public UISprite m_blood;
        public GameObject m_imgRed;
        public GameObject m_imgBlue;
        /// <summary>
        /// -1 means no tracked flag; a positive value is the flagId currently drawn.
        /// </summary>
        int m_curFlagId = -1;

        /// <summary>
        /// 界面打开
        /// </summary>
        public void OnOpen()
        {
            m_root.SetActive(false);

            SceneEventManager.Register(SceneEvent.Type.Battlet_LogicToScene_MainHeroTargetChange, OnTargetChange);
            SceneEventManager.Register(SceneEvent.Type.Battle_ServerToClient_MmoSkillExport, SkillExport);
            SceneEventManager.Register(SceneEvent.Type.SEvt_CharactorDisappear, OnCharactorDisp);
        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        public void OnClose()
        {
            // This covers a panel closed while a flag is still tracked; removing a handler that
            // was never added leaves a C# delegate unchanged.
            GuoZhanMgr.Inst.m_flagUpdateCb -= OnFlagInfoUpdate;
            SceneEventManager.UnRegister(SceneEvent.Type.Battlet_LogicToScene_MainHeroTargetChange, OnTargetChange);
            SceneEventManager.UnRegister(SceneEvent.Type.Battle_ServerToClient_MmoSkillExport, SkillExport);
            SceneEventManager.UnRegister(SceneEvent.Type.SEvt_CharactorDisappear, OnCharactorDisp);
        }

        public void OnTargetChange(SceneEvent evt)
        {
            SceneEvent_LogicToScene_MainHeroTargetChange mEvt = evt as SceneEvent_LogicToScene_MainHeroTargetChange;
            if (SceneManager.Instance.m_battleView.GetSceneObjCtrl(mEvt.heroGUID) == null)
            {
                return;
            }

            // Flags are looked up by the owning player's GUID, not by the hero GUID carried in the
            // event.
            long playerGUID = SceneManager.Instance.m_battleView.GetSceneObjCtrl(mEvt.heroGUID).instHeroData.player.objGuid;

            PB.SceneWarFlag info = GuoZhanMgr.Inst.GetFlagByGUID(playerGUID);
            //失去焦点
            if (m_curFlagId > 0 && (info == null || info.flagId != m_curFlagId))
            {
                // Runs when the new target has no flag or a different one; unsubscribing keeps
                // OnFlagInfoUpdate from redrawing a flag that is no longer shown.
                m_root.SetActive(false);
                m_curFlagId = -1;
                GuoZhanMgr.Inst.m_flagUpdateCb -= OnFlagInfoUpdate;
            }
            // Runs after the clear above, so switching from one flagged target to another flagged
            // one shows the new flag.
            if (m_curFlagId < 0 && info != null)
            {
                m_root.SetActive(true);
                m_curFlagId = info.flagId;
                // This branch runs only while m_curFlagId is negative, so the callback is never
                // added twice.
                GuoZhanMgr.Inst.m_flagUpdateCb += OnFlagInfoUpdate;
                UpdateFlagView(info);
            }

            if (info != null)  //有战旗
            {
                // Sent on every target change to a flagged player, even when that flag was already
                // shown.
                SEvt_Country_Flag_Target evtTarget = new SEvt_Country_Flag_Target();
                evtTarget.warFlag = info;
                SceneEventManager.SendEvent(evtTarget);
            }
        }

        void OnCharactorDisp(SceneEvent sevt)
        {
            SEvt_CharactorDisAppear evt = sevt as SEvt_CharactorDisAppear;
            foreach (var csguid in evt.guid)
            {
                Battle.ViewActor heroView = SceneManager.Instance.m_battleView.GetSceneObjCtrl(csguid);
                if (heroView == null)
                {
                    continue;
                }
                long playerGUID = heroView.instHeroData.player.objGuid;
                PB.SceneWarFlag info = GuoZhanMgr.Inst.GetFlagByGUID(playerGUID);
                if (info == null)   //无战旗
                {
                    continue;
                }
                //玩家消失
                if (m_curFlagId > 0 && info.flagId == m_curFlagId)
                {
                    //失去焦点
                    m_root.SetActive(false);
                    m_curFlagId = -1;
                    GuoZhanMgr.Inst.m_flagUpdateCb -= OnFlagInfoUpdate;
                }
            }
        }

        /// <summary>
        /// 刷新界面
        /// </summary>
        /// <param name="flagInfo"></param>
        public void UpdateFlagView(PB.SceneWarFlag flagInfo)
        {
            if (flagInfo == null)
            {
                return;
            }
            // Example: spareHP 300 of maxHp 600 gives 0.5 and a width of 123. Ratios above 1 are
            // capped, so the width never exceeds 246. A maxHp of 0 does not throw, and a positive
            // spareHP then gives infinity, which the cap turns into 1.
            float percent = (float)flagInfo.spareHP / (float)flagInfo.maxHp;
            percent = (percent > 1f) ? 1f : percent;

            if (m_blood != null)
            {
                m_blood.width = (int)(percent * 246);
            }

            //判断阵营
            bool isAttack = flagInfo.country == GuoZhanMgr.Inst.m_attackCountryId;
            // Blue marks a flag of the attacking country and red any other; each image is
            // null-checked, so either may be left unassigned.
            if (m_imgBlue != null)
            {
                m_imgBlue.SetActive(isAttack);
            }            
            if (m_imgRed != null)
            {
                m_imgRed.SetActive(!isAttack);
            }
        }

        #region for player skill

        public void OnFlagInfoUpdate()
        {
            PB.SceneWarFlag info = GuoZhanMgr.Inst.GetFlagById(m_curFlagId);

            UpdateFlagView(info);
        }

        public void SkillExport(SceneEvent msg)
        {
            Battle_ServerToClient_MmoSkillExport cmsg = msg as Battle_ServerToClient_MmoSkillExport;
            if (cmsg == null)
            {
                return;
            }

            PB.SceneWarFlag info = GuoZhanMgr.Inst.GetFlagById(m_curFlagId);
            if (info == null)
            {
                return;
            }

            bool affect = false;
            // Only a health change aimed at the flag's own guid triggers a redraw; the loop stops
            // at the first match.
            foreach (var item in cmsg.m_data.attributeDataExports.hpDatas)
            {
                if (item.targetGUID == info.guid)
                {
                    affect = true;
                    break;
                }
            }
            if (affect)
            {
                OnFlagInfoUpdate();
            }
        }

        #endregion
    }
}
