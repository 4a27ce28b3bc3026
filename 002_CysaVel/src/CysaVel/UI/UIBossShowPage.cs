/*
 * Shows a boss introduction page. The boss hero is looked up from the "enemyid" option, and its
 * texts and name picture are filled in. Update then grows the name background before revealing the
 * name and the description.
 */
using Battle.Engine;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIBossShowPage : UIPage
    {

        public UITexture m_NameBg;
        public UITextureWrap m_BossNameTx;

        public UILabel m_aptitudeTitle;
        public UILabel m_aptitudeCount;

        public UILabel m_kindTitle;
        public UILabel m_kindDecs;

        public UILabel m_bossDecs;
        public GameObject m_DecsGm;

        private int m_bossHero;

        private bool m_Ani;
        public override void Open(string options)
        {
            base.Open(options);
            // Without the option, m_bossHero keeps its previous value, which is 0 on a fresh page,
            // and Init then fills nothing.
            if (m_options.ContainsKey("enemyid"))
            {
                // int.Parse throws when the option is not a number.
                int id = int.Parse(m_options["enemyid"]);
                m_bossHero = DictCopyEnemyManager.Instance.Dict[id].heroid;
            }
            Init();
            m_NameBg.GetComponent<UITexture>().fillAmount = 0f;
            m_Ani = true;
            m_BossNameTx.gameObject.SetActive(false);
            m_DecsGm.gameObject.SetActive(false);
        }

        void Update()
        {
            if (m_Ani)
            {
                if (m_NameBg.GetComponent<UITexture>().fillAmount < 1)
                {
                    // Grows by 0.2 per frame, so starting from 0 it takes about five frames to
                    // reach 1 and reveal the name and description.
                    m_NameBg.GetComponent<UITexture>().fillAmount += 0.2f;
                }
                else
                {
                    m_Ani = false;
                    m_BossNameTx.gameObject.SetActive(true);
                    m_BossNameTx.GetComponent<UITexture>().MakePixelPerfect();
                    m_DecsGm.gameObject.SetActive(true);
                }
            }
        }


        private void Init()
        {
            if (m_bossHero == 0)
            {
                return;
            }

            DictHero.Model heroModel = Hero.GetModel(m_bossHero);
            m_aptitudeTitle.text = LanguageManager.Instance.GetText("bossShow", "aptiTitle");
            m_kindTitle.text = LanguageManager.Instance.GetText("bossShow", "kindTitle");
            m_bossDecs.text = LanguageManager.Instance.GetText("bossShow", "herotitle") + "：" + heroModel.bossdecs;
            m_aptitudeCount.text = "：" + heroModel.aptitude;

            m_kindDecs.text = UICommon.GetHeroTypeDecs(heroModel.careerId);

            // Without a path, the name texture is not loaded and keeps its earlier resource.
            if (heroModel.bossNamePath != string.Empty)
            {
                m_BossNameTx.ResourcePath = "HeroBossName/" + heroModel.bossNamePath;
                m_BossNameTx.GetComponent<UITexture>().MakePixelPerfect();
            }
        }
    }
}
