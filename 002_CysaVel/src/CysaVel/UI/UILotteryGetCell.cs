/*
 * Fills one reward slot on the draw result page. Init clears the old icon, picks a spinning effect
 * by hero star stage, builds a hero or item icon with its name, and parents the effect under
 * m_Effect. Ruby draws add an effect only for heroes and activate it explicitly. Other draws give
 * non-hero rewards a generic effect.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UILotteryGetCell : MonoBehaviour
    {
        public UIWidget m_IconWg;
        public UILabel m_IconName;
        public Reward m_Reward;
        public GameObject m_Effect;

        /// <summary>
        /// The effect choice uses r.IsGetHero, while the icon choice compares r.ClassId against
        /// DictClassEnum.Hero.
        /// </summary>
        public void Init(Reward r, bool isRuby = false)
        {
            // Removes the previous icon so that a re-initialised cell shows only the new one.
            UITools.CleanParentChlid(m_IconWg.gameObject);
            m_Reward = r;
            GameObject NumEffect = null;
            if (isRuby)
            {
                if (r.IsGetHero)
                {
                    // The star stage is matched against COLOR values. A stage outside the four
                    // cases keeps the default effect name set just before the switch.
                    int starStage = UICommon.GetHeroStarStage(r.GetHero.Star);
                    string numEffect = "choupailixuanzhuan_lanfy";
                    switch (starStage)
                    {
                    case (int)COLOR.WHITE:
                        numEffect = "choupailixuanzhuan_lanfy";
                        break;
                    case (int)COLOR.GREEN:
                        numEffect = "choupailixuanzhuan_jinfy";
                        break;
                    case (int)COLOR.BLUE:
                        numEffect = "choupailixuanzhuan_zify";
                        break;
                    case (int)COLOR.PURPLE:
                        numEffect = "choupailixuanzhuan_hongfy";
                        break;
                    }
                    NumEffect = UITools.CreatEffect(numEffect);
                    // Only the ruby path calls SetActive(true) on the created effect.
                    NumEffect.gameObject.SetActive(true);
                }
            }
            else
            {
                if (r.IsGetHero)
                {
                    int starStage = UICommon.GetHeroStarStage(r.GetHero.Star);
                    string numEffect = "choupailixuanzhuan_lanfy";
                    switch (starStage)
                    {
                    case (int)COLOR.WHITE:
                        numEffect = "choupailixuanzhuan_lanfy";
                        break;
                    case (int)COLOR.GREEN:
                        numEffect = "choupailixuanzhuan_jinfy";
                        break;
                    case (int)COLOR.BLUE:
                        numEffect = "choupailixuanzhuan_zify";
                        break;
                    case (int)COLOR.PURPLE:
                        numEffect = "choupailixuanzhuan_hongfy";
                        break;
                    }
                    NumEffect = UITools.CreatEffect(numEffect);
                }
                else
                {
                    // Non-hero rewards of a normal draw get the generic particle effect, created
                    // with 1f as its second argument.
                    NumEffect = UITools.CreatEffect("choupailizitexiao_fy", 1f);
                }
            }

            if (r.ClassId == (int)DictClassEnum.Hero)
            {
                HeroIcon icon = IconFact.CreateHeroIcon(r.GetHero);
                m_IconName.text = UICommon.GetHeroNameByStarAndQua(r.GetHero);
                UITools.AddChildAutoDepth(icon.gameObject, m_IconWg);
            }
            else
            {
                ItemIcon icon = IconFact.CreateItemIcon(r, false);
                   
                // Item icons display their count.
                icon.SetNumShow(true);
                m_IconName.text = UICommon.GetItemNameAndColor(r);
                UITools.AddChildAutoDepth(icon.gameObject, m_IconWg);
            }
            
            // NumEffect stays null for a ruby draw of a non-hero reward, so that case gets no
            // effect.
            if (NumEffect != null)
            {                                            
                UITools.AddChild(NumEffect, m_Effect);
            }
        }
    }
}
