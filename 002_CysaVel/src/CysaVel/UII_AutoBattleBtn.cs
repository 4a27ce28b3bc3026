/*
 * Auto-battle panel. Open hides it when the AUTO_BATTLE module is locked; otherwise it shows the
 * button for AutoBattleMgr's current state, may show a one-time guide, and adds a UI effect under
 * the revive button. Switch clicks change AutoBattleMgr's state and dismiss the guide, and the
 * revive button leads to a revive-or-leave dialog. Update keeps the revive button in sync with
 * fallen heroes every frame. When the object moves to the Ignore Raycast layer, it waits for the
 * return to UI and re-applies the buttons.
 */
using UnityEngine;
using CysaVel.UI;

namespace CysaVel
{
    public class UII_AutoBattleBtn : MonoBehaviour
    {
        public GameObject m_autoBtn;
        public GameObject m_halfAutoBtn;
        public GameObject m_tuoguanBtn;
        public UIWidget m_guideAni;
        public GameObject m_reborn;

        public AutoBattleCtrl ctrl;

        bool m_isShowGuide;

        public void Open()
        {
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.AUTO_BATTLE))
            {
                gameObject.SetActive(false);
                return;
            }

            SetState(AutoBattleMgr.Inst.CurState);

            // The guide appears only in a Fuben with copy id 10105 and only while the
            // First_Auto_Btn preference is still 0; CheckHideGuide writes 1 once a switch button
            // is clicked after the guide showed.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.Fuben && FubenManager.Instance.CurFightCopyId == 10105)
            {
                int auto = PlayerPrefs.GetInt("First_Auto_Btn", 0);

                if (auto == 0)
                {
                    ShowTaskGuide();
                }
            }

            GameObject shouchongObj = UITools.CreatObj("Effect/UI/ui_shouchong");
            UITools.AddChildSafe(shouchongObj, m_reborn);
            UITools.UpdateDepeth(m_reborn);
            ShowRebornButton();
        }

        /// <summary>
        /// 显示复活按钮
        /// </summary>
        void ShowRebornButton()
        {
            // Hidden by default; outside MMO and QieCuo battles it stays hidden even when heroes
            // have died.
            m_reborn.gameObject.SetActive(false);
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.MMO ||
                SceneManager.Instance.battleType == DictBattleTypeEnum.QieCuo)
            {
                m_reborn.gameObject.SetActive(MMOTeamDieManager.Instance.HaveHeroDie);
            }
        }

        int m_currLayer;

        void Awake()
        {
            // Starting at UI lets Update detect the first move to Ignore Raycast.
            m_currLayer = LayerMask.NameToLayer("UI");
        }

        void Update()
        {
            ShowRebornButton();

            // m_currLayer works as a latch: it becomes Ignore Raycast when the coroutine starts,
            // so later frames on that layer start no second coroutine, and SetLayer sets it back
            // to UI when done.
            if (m_currLayer == LayerMask.NameToLayer("UI")
                && gameObject.layer == LayerMask.NameToLayer("Ignore Raycast"))
            {
                m_currLayer = LayerMask.NameToLayer("Ignore Raycast");
                StartCoroutine(SetLayer());
            }
        }

        //动态图层问题。动态层深度被设置到最下层，需要等待图层设为UI之后重新设置一下深度
        public System.Collections.IEnumerator SetLayer()
        {
            while (gameObject.layer != LayerMask.NameToLayer("UI"))
            {
                yield return null;
            }

            yield return new WaitForEndOfFrame();

            // All three buttons are switched off before SetState turns the current one back on, so
            // the active button is re-enabled rather than left as it was.
            this.m_autoBtn.SetActive(false);
            this.m_halfAutoBtn.SetActive(false);
            this.m_tuoguanBtn.SetActive(false);

            SetState(AutoBattleMgr.Inst.CurState);
            m_currLayer = LayerMask.NameToLayer("UI");

            yield return null;
        }

        public void OnReliveBtnClick()
        {
            this.OnClickReborn();
        }

        private void OnClickReborn()
        {
            // In UnionFuben, reviving goes straight to GetRebornMoney with no dialog.
            if (SceneManager.Instance.battleType == DictBattleTypeEnum.UnionFuben)
            {
                MMOTeamDieManager.Instance.GetRebornMoney();
                return;
            }
            string title0 = LanguageManager.Instance.GetText("battle", "reborn");
            string title1 = LanguageManager.Instance.GetText("battle", "leave");
            string title2 = LanguageManager.Instance.GetText("battle", "title");
            string content = LanguageManager.Instance.GetText("zhenRong", "havedieHero");
            BoxManager.intance.CreateTextTipWithTitle(title0, title1, title2, content, RebornCallBack, false);
        }

        private void RebornCallBack(bool yes)
        {
            if (yes)
            {
                // Other pages are closed first, keeping the bottom page, before the move to the
                // save point; declining does nothing.
                UIPageManager.Instance.ClosePagesRetainBottom();
                MMOTeamDieManager.Instance.EnterSavePointReborn();
            }
        }

        GameObject m_guideObj;
        public void ShowTaskGuide()
        {
            // The guide object is created once and reused; later calls only reactivate it.
            if (m_guideObj == null)
            {               
                m_guideObj = UITools.CreatObj("UI/Pages/Home/Task/TaskGuide");
                UITools.AddChildSafeAutoDepth(m_guideObj, m_guideAni);
            }

            m_guideObj.SetActive(true);
            m_isShowGuide = true;
        }

        public void SetState(AutoBattleState state)
        {
            // Exactly one button is shown for Auto, HalfAuto or Normal; any other state value
            // hides all three.
            this.m_autoBtn.SetActive(state == AutoBattleState.Auto);
            this.m_halfAutoBtn.SetActive(state == AutoBattleState.HalfAuto);
            this.m_tuoguanBtn.SetActive(state == AutoBattleState.Normal);
        }

        //  --切换到托管--
        public void SwitchToNormalClick()
        {
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Normal);

            CheckHideGuide();
        }
        // --切换到全自—
        public void SwitchToAutoClick()
        {
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.Auto);

            CheckHideGuide();

        }
        // --切换到半自—
        public void SwitchToHalfClick()
        {
            AutoBattleMgr.Inst.SwitchState(AutoBattleState.HalfAuto);

            CheckHideGuide();

        }

        private void CheckHideGuide()
        {
            // Acts only if this instance showed the guide; the preference is then written and
            // saved at once.
            if (m_isShowGuide)
            {
                if (m_guideObj != null)
                {
                    m_guideObj.SetActive(false);                    
                }

                PlayerPrefs.SetInt("First_Auto_Btn", 1);
                PlayerPrefs.Save();
            }
        }
    }
}
