/*
 * A reward popup that lists the rewards of a field boss box. Init builds one icon per reward and
 * styles each name by reward class. It keeps the grid, effect and title hidden until the ShowGoods
 * coroutine shows them 0.3 seconds later.
 */
using System.Collections;
using System.Collections.Generic;
using CysaVel;
using UnityEngine;

namespace CysaVel.UI
{
    public class UIYewaiBossBoxPage : UIAttentionPage
    {
        public UIGrid m_Grid;
        public UILabel m_ContinueLb;
        public UIScrollView m_Scrol;
        public UILabel m_titleDecs;
        public GameObject m_Effect;
        List<Reward> m_rewards;

        public void Init(List<Reward> rewards)
        {
            // A null list leaves the page as it is: no text, no sound and no delayed reveal.
            if (rewards == null)
            {
                return;
            }
            m_titleDecs.text = LanguageManager.Instance.GetText("resDownLoad", "des3");
            m_titleDecs.gameObject.SetActive(false);
            m_rewards = rewards;
            m_ContinueLb.text = LanguageManager.Instance.GetText("common", "clickToContinue");
            GameAudioMgr.Inst.Play("getreward");
            UITools.CleanParentChlid(m_Grid.gameObject);
            for (int i = 0; i < rewards.Count; i++)
            {
                ItemIcon itemIcon = IconFact.CreateRewardItemIcon(rewards[i], false, null);                
                UITools.AddChild(itemIcon.gameObject, m_Grid.gameObject);
                // Three separate class checks run. Goods names take their quality color,
                // player-class rewards just show their name, and hero rewards are named from a
                // default hero built from the hero table.
                if (rewards[i].ClassId == (int)DictClassEnum.Goods)
                {
                    string quaColor = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(rewards[i].ObjId).goodsQualityId);
                    itemIcon.SetRewardItemNameColorWithQuality(quaColor, UICommon.GetItemName(rewards[i]));
                }
                if (rewards[i].ClassId == (int)DictClassEnum.Player)
                {
                    itemIcon.SetNameShow(true);
                }
                if (rewards[i].ClassId == (int)DictClassEnum.Hero)
                {
                    DictHero.Model dictHero = DictDataManager.Instance.dictHero.Dict[rewards[i].ObjId];
                    Hero tempHero = HeroManager.Instance.GenerateDefalutHero(dictHero.id);
                    itemIcon.SetRewardItemName(UICommon.GetHeroNameByStarAndQua(tempHero));
                }
                itemIcon.EnableCollider = true;
                // UIDragScrollView lets a drag on an icon scroll the view around it. The name
                // label is scaled to 1.2 inside the 0.8 icon, so the text ends at about normal
                // size (0.8 × 1.2 = 0.96).
                itemIcon.transform.gameObject.AddComponent<UIDragScrollView>();
                itemIcon.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
                itemIcon.m_NameLb.transform.localScale =new Vector3(1.2f, 1.2f, 1.2f);
                itemIcon.SetShowGoodsTip();
            }
            // Reposition runs while the grid is still active; then the grid is hidden until
            // ShowGoods makes it active again.
            m_Grid.enabled = true;
            m_Grid.Reposition();
            m_Grid.gameObject.SetActive(false);
            StartCoroutine("ShowGoods");
        }

        IEnumerator ShowGoods()
        {          
            yield return new WaitForSeconds(0.3f);
            m_Grid.gameObject.SetActive(true);
            m_Effect.gameObject.SetActive(true);
            m_titleDecs.gameObject.SetActive(true);
        }
    }
}
