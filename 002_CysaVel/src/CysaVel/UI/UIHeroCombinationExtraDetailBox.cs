/*
 * Popup that lists, for each hero in a combination, the bonus lines that hero would give one step
 * further along. DoOpen reads the combinationId option and Init fills the table: it looks up the
 * combination model, asks GetCombinationNextHeroExtraDesc for each hero id and adds one label per
 * returned line. The table is then laid out and the scroll view reset.
 */
using UnityEngine;
using CysaVel.UI;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class UIHeroCombinationExtraDetailBox : UIPage
    {
        public UIScrollView m_scrollView;
        public UITable m_table;
        public UILabel m_item_label;

        public UILabel m_close_label;

        private int m_combinationId;

        protected override void DoOpen()
        {
            base.DoOpen();

            string s_combinationId = GetOptionValue("combinationId");
            m_combinationId = Convert.ToInt(s_combinationId);

            Init();
        }

        private void Init()
        {
            m_close_label.text = LanguageManager.Instance.GetText_Common("close");

            DictHeroGatherCombination.Model model = DictDataManager.Instance.dictHeroGatherCombination.GetModel(m_combinationId);
            UITools.CleanParentChlid(m_table.gameObject);
            for (int i = 0; i < model.heros.Count; i++)
            {
                List<string> extraDescList = GetCombinationNextHeroExtraDesc(model.heros[i]);
                for (int j = 0; j < extraDescList.Count; j++)
                {
                    GameObject obj = UITools.CreatObj(m_item_label.gameObject);
                    obj.SetActive(true);
                    obj.GetComponent<UILabel>().text = extraDescList[j];
                    UITools.AddChild(obj, m_table.gameObject);
                }
            }
            // Layout runs after all rows are added, then the scroll view is reset to match it.
            m_table.Reposition();
            m_scrollView.ResetPosition();
        }

        public List<string> GetCombinationNextHeroExtraDesc(int heroId)
        {
            Hero hero = HeroManager.Instance.GetHero(heroId);
            // An unknown hero adds no lines.
            if (hero == null)
            {
                return new List<string>();
            }
            else
            {
                // Star, quality and closeness are each raised by one in turn, skipping any already
                // at the maximum, and each step works on the hero returned by the previous one;
                // e.g. a hero at max star but not max quality keeps its star and gains one
                // quality.
                if (!hero.IsStarMax())
                {
                    hero = HeroManager.Instance.GenerateHeroForStar(hero, hero.Star + 1);
                }

                if (!hero.IsQualityMax())
                {
                    hero = HeroManager.Instance.GenerateHeroForQuality(hero, hero.Quality + 1);
                }

                if (hero.ClosenessLevel < hero.GetMaxClosenessLevel())
                {
                    hero = HeroManager.Instance.GenerateHeroForClosenessLevel(hero, hero.ClosenessLevel + 1);
                }
            }

            return UIHeroCombinationInfo.GetCombinationHeroExtraDesc(hero);
        }
    }
}
