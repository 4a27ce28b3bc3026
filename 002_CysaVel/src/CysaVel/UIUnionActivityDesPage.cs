/*
 * A detail popup for one union activity. Init sets the title sprite from the activity id and fills
 * the top and bottom texts from the description table. It also shows the remaining reward times
 * and the time and type strings the caller passes in, then lays out one reward icon per entry in a
 * scrollable grid.
 */
using UnityEngine;
using System.Collections.Generic;
using CysaVel;
using CysaVel.UI;
using CysaVel.PB;
namespace CysaVel {
public class UIUnionActivityDesPage : UIPage {
    public UISprite m_title;
    public UILabel m_topDes;
    public UILabel m_rewardLab;
    public UILabel m_rewardNum;
    public UILabel m_timeLab;
    public UILabel m_timeNum;
    public UILabel m_typeLab;
    public UILabel m_typeNum;
    public UILabel m_btmDes;
    public UILabel m_btmText;
    public UIScrollView m_btmScroll;
    public UIGrid m_btmGrid;

    private int m_activityId;
    /// <summary>
    /// type and time are shown as given; the activity cell passes its own type and time label
    /// texts.
    /// </summary>
    public void Init(int id, UnionManager.UnionActivityDes info, string type, string time) {
        m_activityId = id;
        SetTitle();
        DictUnionCopyDescribe.Model model = DictDataManager.Instance.dictUnionCopyDescribe.GetModel(m_activityId);
        // A missing table row blanks both texts instead of leaving old ones.
        if (model != null) {
            m_topDes.text = model.topDes;
            m_btmDes.text = model.btmDes;
        } else {
            m_topDes.text = string.Empty;
            m_btmDes.text = string.Empty;
        }
        m_rewardLab.text = LanguageManager.Instance.GetText("union", "rewardsTimes");
        // Shows remaining over maximum, e.g. maxTimes 5 and useTimes 2 give "3/5".
        m_rewardNum.text = (info.maxTimes - info.useTimes).ToString() + "/" + info.maxTimes.ToString();
        m_timeLab.text = LanguageManager.Instance.GetText("union", "activityTime");
        m_timeNum.text = time;
        m_typeLab.text = LanguageManager.Instance.GetText("union", "activityType");
        m_typeNum.text = type;
        m_btmText.text = LanguageManager.Instance.GetText("union", "activityRewards");
        InitBtmItems(info.rewards);
    }

    void SetTitle() {
        // Only ids 1–3 set a sprite; any other id leaves the title as it was.
        switch(m_activityId) {
            case 1:
                m_title.spriteName = "banghui_img_defend";
                break;
            case 2:
                m_title.spriteName = "banghui_img_tiaozhantiangang";
                break;
            case 3:
                m_title.spriteName = "banghui_img_tiaozhandisha";
                break;
        }
    }

    /// <summary>
    /// rewards must not be null. Icons are added on each call, and earlier ones are not removed.
    /// </summary>
    public void InitBtmItems(List<SingleObject> rewards) {
        foreach(SingleObject obj in rewards) {            
            Reward rew = new Reward(obj.classId, obj.objId, obj.valNum);
            ItemIcon itemIcon = IconFact.CreateRewardItemIcon(rew, false);
            UITools.AddChild(itemIcon.gameObject, m_btmGrid.gameObject);
            itemIcon.transform.localScale = new Vector3(0.75f, 0.75f, 0.75f);
            // Class 2 rewards take their name color from the goods quality, so a goods model for
            // ObjId must exist.
            if (rew.ClassId == 2) {
                string color = UICommon.GetGoodsQuaColor((Goods.GetGoodsModel(rew.ObjId).goodsQualityId));
                itemIcon.SetRewardItemNameColorWithQuality(color, UICommon.GetItemName(rew));
            }
            itemIcon.SetNumShow(false);
            itemIcon.SetNameShow(false);
            itemIcon.EnableCollider = true;
            // Lets a drag that starts on an icon scroll the list.
            itemIcon.transform.gameObject.AddComponent<UIDragScrollView>();
            itemIcon.SetShowGoodsTip();
        }
        // Reset and reposition run after all icons are added, so the grid lays out the full set
        // from the start.
        m_btmScroll.ResetPosition();
        m_btmGrid.enabled = true;
        m_btmGrid.Reposition();
    }
}
}
