/*
 * Drives the weapon, repair and skill buttons of the battle HUD from state held in GuoZhanMgr.
 * OnOpen registers this instance with GuoZhanMgr and subscribes to the main hero's position
 * changes, which show the weapon node only near the weapon. OnClose undoes both. Every 0.3 seconds
 * Update refreshes the countdown labels and enabled states from server time. When the weapon is
 * broken, the weapon button is hidden and the repair button is shown. Clicks forward to
 * GuoZhanMgr.
 */
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using Battle.Engine;

namespace CysaVel
{
    public class UII_GuoZhanBtns : MonoBehaviour
    {
        public UIBaseCtrl m_ctrl;
        public GameObject m_nodeWeapon;
        public GameObject m_nodeSkill;
        public UIButton m_btnWeapon;
        public UIButton m_btnSkill;
        public GameObject m_btnRepair;
        public UILabel m_labCntWeapon;
        public UILabel m_labCntSkill;

        /// <summary>
        /// Starting at 0 makes the first refresh wait until more than 0.3 s of game time has
        /// passed.
        /// </summary>
        float m_lastUpdateTime = 0;

        #region ui

        /// <summary>
        /// 界面打开
        /// </summary>
        /// <returns></returns>
        public void OnOpen()
        {
            m_nodeWeapon.SetActive(false);
            m_btnRepair.gameObject.SetActive(false);
            SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero.onPostHeroPosChanged += OnMyPosChange;
            GuoZhanMgr.Inst.m_guoZhanBtns = this;

            // The icon is set once per open from the player's country title; titles not listed
            // keep the sprite the button already has.
            SetSkillSprite();

            FreshWeaponBtnVisible(SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero.LocalPosition);
        }

        void SetSkillSprite()
        {
            UISprite sp = m_btnSkill.GetComponent<UISprite>();

            DictCountryTitleEnum myOfficial = UserManager.Instance.CurPlayer.MyCountryInfo.CountryTitle;
            switch (myOfficial)
            {
                case DictCountryTitleEnum.JINWANG:
                case DictCountryTitleEnum.QIWANG:
                    sp.spriteName = "jujiaqinzhen";
                    break;
                case DictCountryTitleEnum.TAIBAO:
                    sp.spriteName = "guruojintang";
                    break;
                case DictCountryTitleEnum.TAIFU:
                    sp.spriteName = "wentaowulue";
                    break;
                case DictCountryTitleEnum.TAISHI:
                    sp.spriteName = "ziweizhishu";
                    break;
                case DictCountryTitleEnum.TAIWEI:
                    sp.spriteName = "shiqizhengtian";
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// 界面关闭
        /// </summary>
        /// <returns></returns>
        public void OnClose()
        {
            SceneManager.Instance.m_battleEngine.roomData.mainPlayerHero.onPostHeroPosChanged -= OnMyPosChange;
            GuoZhanMgr.Inst.m_guoZhanBtns = null;
        }

        public void OnWeaponClick()
        {
            GuoZhanMgr.Inst.UseWeapon();
        }

        private void Update()
        {
            // Throttles the three refreshes to about three per second instead of every frame.
            if (Time.time - m_lastUpdateTime > 0.3)
            {
                m_lastUpdateTime = Time.time;
                FreshWeaponBtn();
                FreshRepairBtn();
                FreshSkillBtn();
            }
        }
        #endregion

        #region client interface

        public void FreshWeaponBtn()
        {
            // Without weapon data the button is left as it was.
            if (GuoZhanMgr.Inst.m_ourWeaponData == null)
            {
                return;
            }
            if (GuoZhanMgr.Inst.m_ourWeaponData.isBroken)
            {
                m_btnWeapon.gameObject.SetActive(false);
                return;
            }
            m_btnWeapon.gameObject.SetActive(true);

            long lastTime = GuoZhanMgr.Inst.m_ourWeaponData.lastUseTime;
            long timePass = ServerTimerTool.ServerUtcNow - lastTime;
            // Example: m_weaponCD 10 s with 2500 ms passed leaves 7500 ms, shown as 7500 / 1000 +
            // 1 = 8. Integer division plus one keeps the label from showing 0 while time remains.
            long timeleft = (long)(GuoZhanMgr.Inst.m_weaponCD * 1000) - timePass;
            if (timeleft > 0)
            {
                m_labCntWeapon.text = (timeleft / 1000 + 1).ToString();
                m_labCntWeapon.gameObject.SetActive(true);
                m_btnWeapon.isEnabled = false;
            }
            else
            {
                m_labCntWeapon.gameObject.SetActive(false);
                // After the cooldown, the button is enabled unless GuoZhanMgr has disabled the
                // weapon.
                m_btnWeapon.isEnabled = !GuoZhanMgr.Inst.m_weaponDisable;
            }

        }
        public void FreshRepairBtn()
        {
            if (GuoZhanMgr.Inst.m_ourWeaponData == null)
            {
                return;
            }
            // Shown exactly when the weapon is broken, the same state in which FreshWeaponBtn
            // hides the weapon button.
            if (GuoZhanMgr.Inst.m_ourWeaponData.isBroken)
            {
                m_btnRepair.SetActive(true);
            }
            else
            {
                m_btnRepair.SetActive(false);
            }
        }

        public void FreshWeaponBtnVisible(Vector3 myPos)
        {
            if (GuoZhanMgr.Inst.m_ourWeaponData == null)
            {
                return;
            }

            PB.ScenePosition weaponPos = GuoZhanMgr.Inst.m_ourWeaponData.pos;
            // The weapon's height is set to 0 while myPos keeps its own y, so a hero off that
            // plane measures farther away.
            Vector3 posWeapon = new Vector3(weaponPos.posX, 0, weaponPos.posZ);

            float distance = (myPos - posWeapon).magnitude;
            // The comparison is strict, so a hero exactly at m_weaponDistance hides the node.
            if (distance < GuoZhanMgr.Inst.m_weaponDistance)
            {
                m_nodeWeapon.SetActive(true);
            }
            else
            {
                m_nodeWeapon.SetActive(false);
            }
        }

        public void FreshSkillBtn()
        {
            long lastTime = GuoZhanMgr.Inst.m_lastUseSkillTime;
            long timePass = ServerTimerTool.ServerUtcNow - lastTime;
            // Same countdown rounding as the weapon button, driven by m_lastUseSkillTime and
            // m_skillCD.
            long timeleft = (long)(GuoZhanMgr.Inst.m_skillCD * 1000) - timePass;
            if (timeleft > 0)
            {
                m_labCntSkill.text = (timeleft / 1000 + 1).ToString();
                m_labCntSkill.gameObject.SetActive(true);
                m_btnSkill.isEnabled = false;
            }
            else
            {
                m_labCntSkill.gameObject.SetActive(false);
                m_btnSkill.isEnabled = !GuoZhanMgr.Inst.m_skillDisable;
            }

        }

        public void OnMyPosChange(EngineHero hero, Vector3 source, Vector3 target)
        {
            // Only the destination position is used; source is ignored.
            FreshWeaponBtnVisible(target);
        }

        public void OnSKillClick()
        {
            GuoZhanMgr.Inst.UseSkill();
        }

        public void OnRepairClick()
        {
            GuoZhanMgr.Inst.RepairWeapon();
        }
        #endregion
    }
}
