/*
 * Fills one row of the reward rule list. The row index is both the shown zero-face count and the
 * number of leading dice drawn with the special face, and the row's reward slots take the given
 * rewards in order.
 */
namespace CysaVel.UI
{
    using System.Collections.Generic;
    using UnityEngine;

    public class UIUnionGambleRewardCell : MonoBehaviour
    {
        //奔跑的马作为背景，完成置灰
        public GameObject m_bg2;
        public UILabel m_rankLabel;
        public UILabel m_introLabel;
        public List<UISprite> m_boneList;
        public List<UIWidget> m_rewardList;

        /// <summary>
        ///     初始化奖励
        /// </summary>
        /// <param name="index">代表排名</param>
        /// <param name="rewards">奖励</param>
        public void Init(int index, List<Reward> rewards)
        {
            // The rank label is the number followed by localized text, e.g. 3 gives "3" plus the
            // "geNvdi" text.
            this.m_rankLabel.text = index + LanguageManager.Instance.GetText("union", "geNvdi");
            
            for (int i = 0; i < m_boneList.Count; i++)
            {
                if(i < index)
                {
                    m_boneList[i].spriteName = "banghui_img_nvdi";
                }
                else
                {
                    // Unity's integer Random.Range excludes its upper bound, so filler faces range
                    // from 1 to 5 and are redrawn on each Init.
                    int boneType = UnityEngine.Random.Range(1, 6);
                    m_boneList[i].spriteName = "banghui_img_2" + boneType;
                }

                this.m_boneList[i].MakePixelPerfect();
            }

            // Slots past the reward count are hidden. Currency uses the slot's Icon sprite at 0.7
            // scale, while goods hide Icon and add a goods icon at 0.3 scale; both set the Count
            // label.
            for(int i = 0; i < m_rewardList.Count; i++)
            {
                if (i < rewards.Count)
                {
                    //货币
                    if (rewards[i].ClassId == (int)DictClassEnum.Player)
                    {
                        Transform icon = m_rewardList[i].transform.FindChild("Icon");
                        icon.GetComponent<UISprite>().spriteName = UICommon.GetEconomySprName(rewards[i].ObjId);
                        icon.GetComponent<UISprite>().MakePixelPerfect();
                        icon.localScale = new Vector3(0.7f, 0.7f, 0.7f);
                    }
                    //道具
                    else if (rewards[i].ClassId == (int)DictClassEnum.Goods)
                    {
                        m_rewardList[i].transform.FindChild("Icon").gameObject.SetActive(false);
                        GoodsIcon icon = IconFact.CreateGoodsIcon(rewards[i].ObjId, null);
                        UITools.AddChildAutoDepth(icon.gameObject, m_rewardList[i]);

                        const float scaleValue = 0.3f;
                        icon.transform.localScale = new Vector3(scaleValue, scaleValue, scaleValue);
                    }
                    m_rewardList[i].transform.FindChild("Count").GetComponent<UILabel>().text = rewards[i].Num.ToString();
                }
                else
                {
                    m_rewardList[i].gameObject.SetActive(false);
                }
            }
        }
    }

}
