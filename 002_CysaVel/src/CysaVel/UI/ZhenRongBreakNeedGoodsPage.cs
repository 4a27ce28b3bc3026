/*
 * Lists the materials for a hero's next quality. DoOpen reads the "heroid" option, which
 * ZhenRongBreakInfo.OpenNeedGoodsPage supplies. Without that option the id stays 0, and if
 * HeroManager returns no hero, nothing is filled. Init shows the hero's name at the current and
 * next quality, then fills the grid with one icon per required goods item.
 */
namespace CysaVel.UI
{
    using UnityEngine;
    using System.Collections.Generic;

    public class ZhenRongBreakNeedGoodsPage : UIPage
    {
        public UILabel m_curhero;
        public UILabel m_tohero;
        public UIGrid m_grid;
        private Hero m_hero;

        protected override void DoOpen()
        {
            base.DoOpen();
            int heroId = 0;
            if (m_options.ContainsKey("heroid"))
            {
                heroId = int.Parse(m_options["heroid"]);
            }
            m_hero = HeroManager.Instance.GetHero(heroId);
            if (m_hero != null)
            {
                Init();
            }

        }

        void Init()
        {
            m_curhero.text = UICommon.GetHeroNameByStarAndQua(m_hero, m_hero.Star, m_hero.Quality);

            m_tohero.text = UICommon.GetHeroNameByStarAndQua(m_hero, m_hero.Star, m_hero.Quality+1);
            CreatGoodsItem();
        }

        void CreatGoodsItem()
        {
            UITools.CleanParentChlid(m_grid.gameObject);
            // Both lookups use Quality + 1. The model rows supply per-goods counts, matched by
            // goods id.
            List<DictHeroQualityGoods.Model> model = m_hero.GetQualityGoodsModel(m_hero.Quality + 1);
            Dictionary<int, Goods> goodsList = m_hero.GetQualityNeedGoods(m_hero.Quality + 1);
            foreach (KeyValuePair<int, Goods> kv in goodsList)
            {
                GoodsIcon icon = IconFact.CreateGoodsIcon(kv.Value.Id);

                for (int i = 0; i < model.Count; i++)
                {
                    // Only icons whose goods id appears in the model rows get a name, a count and
                    // get-info. An unmatched goods item shows a bare icon.
                    if(model[i].goodsId == kv.Value.Id)
                    {
                        icon.ShowGoodsName(true);
                        icon.SetNumAndNeedNum_Sync(model[i].goodsNum);
                        icon.SetShowGetInfo(true, model[i].goodsNum);
                    }
                }

                UITools.AddChild(icon.gameObject, m_grid.gameObject);
                icon.gameObject.transform.localScale = new Vector3(0.9f,0.9f,0.9f);
            }
            // The grid is enabled and repositioned once, after all children have been added.
            m_grid.enabled = true;
            m_grid.Reposition();
        }
    }
}
