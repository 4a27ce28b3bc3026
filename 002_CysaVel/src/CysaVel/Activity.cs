/*
 * Converts a level-gift reward list message into plain objects. LevelGiftData builds one
 * LevelGiftInfo per levelReward entry, and each LevelGiftInfo builds one LevelGiftItem per
 * selectedItem entry, copying class, object and count. Calling InitData again replaces the lists
 * rather than appending to them.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
    public class LevelGiftData
    {
        public List<LevelGiftInfo> levelReward { get; set; }

        public void InitData(CysaVel.PB.SCGetActivityLevelGiftRewardList msg)
        {
            levelReward = new List<LevelGiftInfo>();
            // An empty message is logged as an error but not rejected, so levelReward is left as
            // an empty list, never null.
            if (msg.levelReward.Count == 0)
            {
                LogFact.Inst().LogError("Error!! LevelGiftInfo is null");
            }
            for (int i = 0; i != msg.levelReward.Count; ++i)
            {
                LevelGiftInfo data = new LevelGiftInfo();
                levelReward.Add(data);
                data.InitData(msg.levelReward[i]);
            }
        }
    }

    public class LevelGiftInfo
    {
        public int id { get; set; }

        public string desc { get; set; }

        public int level { get; set; }

        public int status { get; set; }

        /*等级可领奖励道具，类型道具ID,数量*/
        public List<LevelGiftItem> levelGiftItem { get; set; }

        /// <summary>
        /// Copies id, desc and status from the message, then builds a new item list, which is empty
        /// when selectedItem is empty.
        /// </summary>
        public void InitData(CysaVel.PB.LevelReward info)
        {
            id = info.id;
            desc = info.desc;
            status = info.status;
            levelGiftItem = new List<LevelGiftItem>();
            for (int i = 0; i != info.selectedItem.Count; ++i)
            {
                LevelGiftItem data = new LevelGiftItem();
                levelGiftItem.Add(data);
                data.InitData(info.selectedItem[i]);
            }
        }
    }

    public class LevelGiftItem
    {
        public int classId { get; set; }

        public int objId { get; set; }

        public int number { get; set; }
        
        public void InitData(CysaVel.PB.SelectedItem item)
        {
            classId = item.classId;
            objId = item.objId;
            number = item.number;
        }
    }

    public class LevelGiftBtnData
    {

    }
}
