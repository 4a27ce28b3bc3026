/*
 * Shows a "rewards received" box. Each init path plays a sound and creates a celebration effect,
 * then rebuilds the grid with one icon per reward. Icons are styled by reward class, can be
 * dragged within the scroll view and show a tip on long press. The grid and effect stay hidden,
 * and the ShowGoods coroutine reveals them 0.3 s later. InitWithNum also prints a count on each
 * icon. DoClose passes the shown rewards on to PushPayManager.
 */
using UnityEngine;
using System.Collections;
using CysaVel;
using System.Collections.Generic;
using CysaVel.UI;

namespace CysaVel.UI
{
    public class UIGetRewardBox : UIAttentionPage
    {
        public UIGrid m_Grid;
        public UILabel m_ContinueLb;
        public UIScrollView m_Scrol;
        public GameObject m_Effect;

        /// <summary>
        /// Kept so DoClose can pass the same list to PushPayManager.
        /// </summary>
        private List<Reward> m_rewards;

        public void Init(List<Reward> rewards)
        {
			m_rewards = rewards;
			//播放声音
			ShowEffect();
			m_ContinueLb.text = LanguageManager.Instance.GetText("common", "clickToContinue");
			GameAudioMgr.Inst.Play("getreward");
			// Clears icons from an earlier Init, so reusing the box does not stack old rewards.
			UITools.CleanParentChlid(m_Grid.gameObject);
			for (int i = 0; i < rewards.Count; i++)
			{
				ItemIcon item = IconFact.CreateRewardItemIcon(rewards[i], false);
				UITools.AddChild(item.gameObject, m_Grid.gameObject);
				//设置颜色
				if (rewards[i].ClassId == (int)DictClassEnum.Goods)
				{
					// Goods names are colored by the goods' quality, looked up from the goods
					// model.
					string colorRGB = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(rewards[i].ObjId).goodsQualityId);
					item.SetRewardItemNameColorWithQuality(colorRGB, UICommon.GetItemName(rewards[i]));
				}
				//设置数量
				if (rewards[i].ClassId == (int)DictClassEnum.Player)
				{//名字旁边有数量的就显示名字
					item.SetNameShow(true);
				}
				if (rewards[i].ClassId == (int)DictClassEnum.Hero)//补偿设置颜色和名字
				{
					DictHero.Model model = DictDataManager.Instance.dictHero.Dict[rewards[i].ObjId];
					// Builds a default hero from the table entry only to produce its name by star
					// and quality.
					Hero hero = HeroManager.Instance.GenerateDefalutHero((model.id));
					item.SetRewardItemName(UICommon.GetHeroNameByStarAndQua(hero));
				}

				//设置拖动
				item.EnableCollider = true;
				// Lets drags on an icon scroll the parent scroll view.
				item.transform.gameObject.AddComponent<UIDragScrollView>();
				item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				// The name is scaled by 1.2 inside an icon scaled by 0.8, so it ends at 0.96 of
				// its size and stays readable while the icon shrinks.
				item.m_NameLb.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				//开启长按tip
				item.SetShowGoodsTip();
			}
			// The grid is laid out while active, then hidden, so the icons appear already in
			// place.
			m_Grid.enabled = true;
			m_Grid.Reposition();
            // 默认是关闭的
            m_Grid.gameObject.SetActive(false);
            // Started by name, so the string must match ShowGoods.
            StartCoroutine("ShowGoods");
        }

        /// <summary>
        /// Same as Init, but num[i] is shown on icon i, so num needs at least as many entries as
        /// rewards.
        /// </summary>
        public void InitWithNum(List<Reward> rewards, List<int> num)
        {
			m_rewards = rewards;
			//播放声音
			ShowEffect();
			m_ContinueLb.text = LanguageManager.Instance.GetText("common", "clickToContinue");
			GameAudioMgr.Inst.Play("getreward");
			UITools.CleanParentChlid(m_Grid.gameObject);
			for (int i = 0; i < rewards.Count; i++)
			{
				ItemIcon item = IconFact.CreateRewardItemIcon(rewards[i], false);
				UITools.AddChild(item.gameObject, m_Grid.gameObject);
				//设置颜色
				if (rewards[i].ClassId == (int)DictClassEnum.Goods)
				{
					string colorRGB = UICommon.GetGoodsQuaColor(Goods.GetGoodsModel(rewards[i].ObjId).goodsQualityId);
					item.SetRewardItemNameColorWithQuality(colorRGB, UICommon.GetItemName(rewards[i]));
				}

				if (rewards[i].ClassId == (int)DictClassEnum.Player)
				{//名字旁边有数量的就显示名字
					item.SetNameShow(true);
				}
				if (rewards[i].ClassId == (int)DictClassEnum.Hero)//补偿设置颜色和名字
				{
					DictHero.Model model = DictDataManager.Instance.dictHero.Dict[rewards[i].ObjId];
					Hero hero = HeroManager.Instance.GenerateDefalutHero(model.id);
					item.SetRewardItemName(UICommon.GetHeroNameByStarAndQua(hero));
				}

				//设置拖动
				item.EnableCollider = true;
				item.transform.gameObject.AddComponent<UIDragScrollView>();
				item.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
				item.m_NameLb.transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
				//开启长按tip
                item.ShowGetNumLab(num[i]);
                item.SetShowGoodsTip();
            }
			m_Grid.enabled = true;
			m_Grid.Reposition();
			// 默认是关闭的
			m_Grid.gameObject.SetActive(false);
			StartCoroutine("ShowGoods");
		}

		IEnumerator ShowGoods()
		{
			// The grid and effect appear together after 0.3 s.
			yield return new WaitForSeconds(0.3f);
			m_Grid.gameObject.SetActive(true);
            m_Effect.gameObject.SetActive(true);
		}

        void ShowEffect()
        {
            GameObject ef = UITools.CreatEffect("mf_gongxihuode_01");
            // The effect is attached only if it was created.
            if (ef)
            {
                UITools.AddChildSafeAutoDepth(ef, m_Effect.GetComponent<UIWidget>());
            }
            // Kept hidden here and turned on by ShowGoods.
            m_Effect.gameObject.SetActive(false);
        }

		public override void DoClose()
		{
			base.DoClose();
			// Runs after the base close, using the rewards stored by the last Init.
			PushPayManager.Instance.IsNeedSendEquipCondiPush(m_rewards);
		}
    }
}
