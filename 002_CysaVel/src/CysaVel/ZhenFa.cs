/*
 * Represents one formation whose settings come from the ZhenFa config table looked up by id.
 * InitData stores the id and builds its nodes by walking nextIds recursively from the configured
 * start node, each node starting at level 0. Unlocking depends on the module switch, the player's
 * level and the points spent in a prerequisite formation. The red-dot state and the total points
 * are gathered from the nodes.
 */
using System.Collections.Generic;
using LitJson;
using CysaVel.PB;

namespace CysaVel
{
    public class ZhenFa
    {
        private int m_id;
        private Dictionary<int, ZhenYan> m_zhenYans;

        public ZhenFa()
        {

        }

        public int Id
        {
            get
            {
                return m_id;
            }
        }

        public string Name
        {
            get
            {
                return Model.name;
            }
        }

        public string Desc
        {
            get
            {
                return Model.desc;
            }
        }

        public string Icon
        {
            get
            {
                return Model.icon;
            }
        }

        public string IconName
        {
            get
            {
                return Model.iconName;
            }
        }

        public ZhenFaEnum Type
        {
            get
            {
                // The shape depends on how many branches leave the start node: 2 gives Two, 3
                // gives Three, and any other count gives Unkown.
                ZhenYan startZhenYan = GetZhenYan(StarZhenYanId);
                int count = startZhenYan.Model.nextIds.Count;
                switch (count)
                {
                    case 2:
                        return ZhenFaEnum.Two;
                    case 3:
                        return ZhenFaEnum.Three;
                    default:
                        return ZhenFaEnum.Unkown;
                }
            }
        }

        /// <summary>
        /// Looked up in the config table on every access, not cached.
        /// </summary>
        public DictZhenFa.Model Model
        {
            get
            {
                return GetModel(Id);
            }
        }

        public int StarZhenYanId
        {
            get
            {
                return Model.startZhenYanId;
            }
        }

        public Dictionary<int, ZhenYan> ZhenYans
        {
            get
            {
                return m_zhenYans;
            }
        }

        public static DictZhenFa.Model GetModel(int id)
        {
            return DictDataManager.Instance.dictZhenFa.GetModel(id);
        }

        public static int GetResetCostRuby()
        {
            return ConfigManager.Instance.DictConfigValueToInt(DictCommonConfigEnum.ZhenFaResetCostRuby);
        }

        public static float GetResetGetCostParam()
        {
            return ConfigManager.Instance.DictConfigValueToFloat(DictCommonConfigEnum.ZhenFaResetGetCostParam);
        }

        /// <summary>
        /// Returns false if the POSITION module is locked or the player's level is too low. A
        /// prerequisite id of 0, or one not found among the player's formations, does not block
        /// unlocking.
        /// </summary>
        public bool IsUnlock()
        {
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.POSITION))
            {
                return false;
            }
            if (UserManager.Instance.CurPlayerLevel < GetPlayerLevelLimit())
            {
                return false;
            }
            int preZhenFaId = GetPreZhenFaIdLimit();
            if (preZhenFaId != 0)
            {
                ZhenFa preZhenFa = ZhenFaManager.Instance.GetZhenFa(preZhenFaId);
                if (preZhenFa != null)
                {
                    // Example: if the prerequisite needs 10 points and its nodes have used 4 and
                    // 5, the 9 spent is not enough.
                    if (preZhenFa.UseZhenFaPoint() < GetPreZhenFaPointLimit())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        public int GetPlayerLevelLimit()
        {
            return Model.limitPlayerLevel;
        }

        public int GetPreZhenFaIdLimit()
        {
            return Model.preZhenFaId;
        }

        public int GetPreZhenFaPointLimit()
        {
            return Model.preZhanFaPoint;
        }

        /// <summary>
        /// Total points spent in this formation: the sum of every node's spent points, so a freshly
        /// built formation returns 0.
        /// </summary>
        public int UseZhenFaPoint()
        {
            int result = 0;
            foreach (ZhenYan item in m_zhenYans.Values)
            {
                result += item.UseZhenFaPoint();
            }
            return result;
        }

        public ZhenYan GetZhenYan(int id)
        {
            if (m_zhenYans.ContainsKey(id))
            {
                return m_zhenYans[id];
            }
            return null;
        }

        public void InitData(int id)
        {
            m_id = id;
            // The id must be set first, because StarZhenYanId reads the config through Id.
            m_zhenYans = GenrateZhenYans(StarZhenYanId);
        }

        public void ResetData()
        {
            // Rebuilds every node from config at level 0, discarding levels and cached attributes.
            m_zhenYans = GenrateZhenYans(StarZhenYanId);
        }

        /// <summary>
        /// Depth-first build. A missing start id gives an empty result, so missing branches are
        /// silently skipped. A node reachable by two paths would make Dictionary.Add throw, so the
        /// config must form a tree.
        /// </summary>
        public static Dictionary<int, ZhenYan> GenrateZhenYans(int startZhenYanId)
        {
            Dictionary<int, ZhenYan> result = new Dictionary<int, ZhenYan>();
            ZhenYan startZhenYan = GenerateZhenYan(startZhenYanId);
            if (startZhenYan == null)
            {
                return result;
            }
            result.Add(startZhenYan.Id, startZhenYan);
            for (int i = 0; i < startZhenYan.Model.nextIds.Count; i++)
            {
                Dictionary<int, ZhenYan> list = GenrateZhenYans(startZhenYan.Model.nextIds[i]);
                foreach (ZhenYan item in list.Values)
                {
                    result.Add(item.Id, item);
                }
            }
            return result;
        }

        public static ZhenYan GenerateZhenYan(int zhenYanId)
        {
            DictZhenYan.Model model = DictDataManager.Instance.dictZhenYan.GetModel(zhenYanId);
            if (model != null)
            {
                ZhenYan result = new ZhenYan();
                result.InitData(model.id);
                return result;
            }
            return null;
        }

        public TipRedState GetTipRedState()
        {
            if (!IsUnlock())
            {
                return TipRedState.Hide;
            }
            // Shows the red dot if any node can level up, but only when the formation itself is
            // unlocked.
            foreach (ZhenYan item in ZhenYans.Values)
            {
                if (item.GetTipRedState() == TipRedState.Show)
                {
                    return TipRedState.Show;
                }
            }
            return TipRedState.Hide;
        }

        public void UpdateTipRedState()
        {
            foreach (ZhenYan item in ZhenYans.Values)
            {
                item.UpdateTipRedState();
            }
        }
    }
}
