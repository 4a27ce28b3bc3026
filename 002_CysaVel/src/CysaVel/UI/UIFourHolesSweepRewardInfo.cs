/*
 * Fills a scrollable grid with one icon per sweep reward: goods get names coloured by quality,
 * money shows its name, and heroes are named from a default hero built from the reward's id.
 */
using System.Collections.Generic;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIFourHolesSweepRewardInfo : MonoBehaviour
    {
        public UIScrollView m_ScrollView;
        public UIGrid m_Grid;
        public UILabel m_titleLb;

        public void Init(List<Reward> rewards)
        {
            m_titleLb.text = LanguageManager.Instance.GetText("breakThrough", "sweepReward");
            // Clears earlier icons so repeated Init calls do not stack rewards.
            UITools.CleanParentChlid(m_Grid.gameObject);
            for (int i = 0; i < rewards.Count; ++i)
            {
                ItemIcon item = IconFact.CreateRewardItemIcon(rewards[i], false);
                if (rewards[i].ClassId == (int)DictClassEnum.Goods)
                {
                    string color = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(rewards[i].ObjId).goodsQualityId);
                    item.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(rewards[i]));
                }
                if (rewards[i].ClassId == (int)DictRewardClassEnum.Money)
                {
                    item.SetNameShow(true);
                }
                if (rewards[i].ClassId == (int)DictRewardClassEnum.Hero)
                {
                    DictHero.Model model = DictDataManager.Instance.dictHero.Dict[rewards[i].ObjId];
                    Hero hero = HeroManager.Instance.GenerateDefalutHero(model.id);
                    item.SetRewardItemName(UICommon.GetHeroNameByStarAndQua(hero));
                }
                // Lets dragging on an icon scroll the enclosing scroll view.
                item.gameObject.AddComponent<UIDragScrollView>();
                UITools.AddChild(item.gameObject, m_Grid.gameObject);
                item.SetShowGoodsTip();
            }
            // The grid is laid out once, after every icon has been added.
            m_Grid.enabled = true;
            m_Grid.Reposition();
        }
    }
}
