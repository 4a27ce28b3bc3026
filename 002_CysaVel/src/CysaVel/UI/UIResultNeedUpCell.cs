/*
 * Shows a suggestion card for getting a hero, upgrading a hero or upgrading skills. Init fills the
 * title, description and icon from the given type. A click returns to the main scene and, if the
 * matching module passes IsUnlockAttention, asks UIPageNeedOpenManager to open the page for that
 * type. Any other type leaves the labels as they are, and a click then only returns to the scene.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIResultNeedUpCell : MonoBehaviour
    {
        public UILabel m_NeedUpNameLb;
        public UISprite m_NeedUpIconSp;
        public UILabel m_NeedUpDecsLb;
        private NeedUpType m_UpType;

        public UIResultNeedUpCell()
        {
        }

        public void Init(NeedUpType type)
        {
            m_UpType = type;
            switch(m_UpType)
            {
            case NeedUpType.GETHERO:
                ShowGetHero();
                return;
            case NeedUpType.UPHERO:
                ShowUpHero();
                return;
            case NeedUpType.UPSKILL:
                ShowUpSkill();
                return;
            default:
                return;
            }
        }

        private void ShowGetHero()
        {
            m_NeedUpNameLb.text = LanguageManager.Instance.GetText("battle_result", "getheroTitle");
            m_NeedUpDecsLb.text = LanguageManager.Instance.GetText("battle_result", "getheroDecs");
            m_NeedUpIconSp.spriteName = "fuben_img_qingliyingxiong";
        }

        private void ShowUpHero()
        {
            m_NeedUpNameLb.text = LanguageManager.Instance.GetText("battle_result", "upheroTitle");
            m_NeedUpDecsLb.text = LanguageManager.Instance.GetText("battle_result", "upheroDecs");
            m_NeedUpIconSp.spriteName = "fuben_img_tishengyingxiong";
        }

        private void ShowUpSkill()
        {
            m_NeedUpNameLb.text = LanguageManager.Instance.GetText("battle_result", "upskillTitle");
            m_NeedUpDecsLb.text = LanguageManager.Instance.GetText("battle_result", "upskillDecs");
            m_NeedUpIconSp.spriteName = "fuben_img_tishengxiulian";
        }

        /// <summary>
        /// Leaves the battle scene first for every type and then requests the target page; m_UpType
        /// comes from the last Init call.
        /// </summary>
        public void OnClcik()
        {
            SceneManager.Instance.BackToMmoScene();
            switch(m_UpType)
            {
            case NeedUpType.GETHERO:
                GetHero();
                return;
            case NeedUpType.UPHERO:
                UpHero();
                return;
            case NeedUpType.UPSKILL:
                UpSkill();
                return;
            default:
                return;
            }
        }

        private void GetHero()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO))
            {
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.GETHERO,null, false);
            }
        }

        private void UpHero()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.HERO))
            {
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPHERO,null, false);
            }
        }

        /// <summary>
        /// Checks the POWER_UP module rather than HERO, unlike the other two actions.
        /// </summary>
        private void UpSkill()
        {
            if (ModuleManager.Instance.IsUnlockAttention(DictModuleEnum.POWER_UP))
            {
                UIPageNeedOpenManager.Instance.SetNeedToPageData(NeedUpType.UPSKILL,null, false);
            }
        }
    }

}
