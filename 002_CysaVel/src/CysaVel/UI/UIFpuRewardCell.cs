/*
 * Fills one reward-tier row: the localized captions, the required fight power, a rank-range text
 * built from MinRank and MaxRank, and one icon per reward.
 */
using UnityEngine;

namespace CysaVel.UI
{
    public class UIFpuRewardCell : MonoBehaviour
    {
        public UILabel m_needFightWord;
        public UILabel m_needFightValue;
        public UILabel m_needRankWord;
        public UILabel m_needRankValue;

        public UIGrid m_rewardGrid;

        public void Init(FightRankRewardInfo info)
        {
            m_needFightWord.text = LanguageManager.Instance.GetText("fightPowerUp", "needFightPower");
            m_needRankWord.text = LanguageManager.Instance.GetText("fightPowerUp", "needrank");

            m_needFightValue.text = info.FightPower.ToString();
            // A MaxRank of 0 or less leaves the text empty. Otherwise the "wordDI" prefix is used.
            // Min equal to Max, e.g. 5, gives prefix+"5". A positive Min, e.g. Max 4 and Min 10,
            // gives prefix+"4~10". Min -1 with Max 1 gives only "nolimit", and with Max 11 gives
            // prefix+"11~"+"nolimit". Any other Min leaves the prefix alone.
            string rankStr = string.Empty;
            if (info.MaxRank > 0)
            {
                rankStr = LanguageManager.Instance.GetText("fightPowerUp", "wordDI");
                if (info.MinRank == info.MaxRank)
                {
                    rankStr += info.MinRank.ToString();
                }
                else if (info.MinRank > 0)
                {
                    rankStr += info.MaxRank + "~" + info.MinRank;
                }
                else if (info.MinRank == -1)
                {
                    if (info.MaxRank == 1)
                    {
                        rankStr = LanguageManager.Instance.GetText("fightPowerUp", "nolimit");
                    }
                    else
                    {
                        rankStr += info.MaxRank + "~" + LanguageManager.Instance.GetText("fightPowerUp", "nolimit");
                    }
                }
            }
            m_needRankValue.text = rankStr;

            // Cleared first so a reused cell does not keep the icons from an earlier tier.
            UITools.CleanParentChlid(m_rewardGrid.gameObject);
            foreach (var item in info.RewardList)
            {
                // Hero rewards get a hero icon with inner stars shown. Other rewards get an item
                // icon with a goods tip. Both are scaled to 0.65.
                if (item.IsGetHero)
                {
                    HeroIcon icon = IconFact.CreateHeroIcon(item.ObjId, item.GetHero.Level, item.GetHero.Quality, item.GetHero.Star);
                    icon.ShowInnerStar = true;
                    UITools.AddChildAutoDepth(icon.gameObject, m_rewardGrid.GetComponent<UIWidget>());
                    icon.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                }
                else
                {
                    ItemIcon icon = IconFact.CreateRewardItemIcon(item);
                    UITools.AddChildAutoDepth(icon.gameObject, m_rewardGrid.GetComponent<UIWidget>());
                    icon.transform.localScale = new Vector3(0.65f, 0.65f, 0.65f);
                    icon.SetShowGoodsTip();
                }
            }
        }
    }
}
