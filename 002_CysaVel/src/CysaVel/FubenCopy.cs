using System.Collections.Generic;
using CysaVel.PB;

namespace CysaVel
{
    /// <summary>
    /// One copy (stage) of a chapter: its table row, and the player's progress on it as the server
    /// sends it (stars, today's attacks and resets). Passed means at least one star.
    /// </summary>
    public class FubenCopy
    {
        private int m_id;
        protected int m_starNum;
        private int m_dailyTimes;
        private int m_dailyResetTimes;

        public FubenCopy(int copyId)
        {
            m_id = copyId;
        }

        public int Id
        {
            get { return m_id; }
        }

        public DictCopy.Model Model
        {
            get { return GetModel(m_id); }
        }

        public int ChapterId
        {
            get { return GetChapterId(m_id); }
        }

        public FubenChapterEnum Type
        {
            get { return GetCopyType(m_id); }
        }

        public int StarNum
        {
            get { return m_starNum; }
        }

        public int AttackCountDay
        {
            get { return m_dailyTimes; }
        }

        public int AttackMaxCount
        {
            get { return Model.maxFightCount; }
        }

        public int ResetCountDay
        {
            get { return m_dailyResetTimes; }
        }

        /// <summary>
        /// How many times a day the player's VIP level lets the attacks be bought back.
        /// </summary>
        public int ResetMaxCountDay
        {
            get { return VipManager.Instance.GetVipRight_IntValue(DictVipRightEnum.BuyEliteCount, -1); }
        }

        public static DictCopy.Model GetModel(int copyId)
        {
            return DictDataManager.Instance.dictCopy.GetModel(copyId);
        }

        public static List<DictCopy.Model> GetCopyList(int chapterId)
        {
            return DictDataManager.Instance.dictCopy.GetCopysInChapter(chapterId);
        }

        public static int GetOrder(int copyId)
        {
            DictCopy.Model model = GetModel(copyId);
            return model != null ? model.order : 0;
        }

        public static int GetChapterId(int copyId)
        {
            DictCopy.Model model = GetModel(copyId);
            return model != null ? model.chapterId : 0;
        }

        public static FubenChapterEnum GetCopyType(int copyId)
        {
            return FubenChapter.GetFubenChaperEnum(GetChapterId(copyId));
        }

        /// <summary>
        /// "chapter-order name", e.g. "2-5 name" for the fifth copy of the second chapter.
        /// </summary>
        public static string GetCopySimpleDesc(int copyId)
        {
            DictCopy.Model model = GetModel(copyId);
            if (model == null)
            {
                return string.Empty;
            }
            return FubenChapter.GetOrder(model.chapterId) + "-" + model.order + " " + model.name;
        }

        public static DictCopyEnemyManager.Model GetCopyEnemyModel(int enemyId)
        {
            return DictCopyEnemyManager.Instance.GetModel(enemyId);
        }

        /// <summary>
        /// Enemy type 2 is a boss (1 a common monster), as the battle view reads it.
        /// </summary>
        public static bool EnemyModelIsBoos(int enemyId)
        {
            DictCopyEnemyManager.Model model = GetCopyEnemyModel(enemyId);
            return model != null && model.enemy_type == 2;
        }

        public bool IsPass()
        {
            return m_starNum > 0;
        }

        public int GetOrder()
        {
            return GetOrder(m_id);
        }

        public int GetUnlockPlayerLevel()
        {
            return Model.playerLevelLimit;
        }

        public List<int> GetUnlockPreFubenCopyId()
        {
            return Model.preCopyIdLimit;
        }

        public List<int> GetUnlockPreTaskId()
        {
            return Model.preTaskIdsLimit;
        }

        /// <summary>
        /// Open when (with isModuleLimit) the copy module and, for an elite copy, the elite module
        /// are open, the player's level is reached, every previous copy is passed and, of the
        /// previous tasks, any one is finished.
        /// </summary>
        public bool IsUnlock(bool isModuleLimit)
        {
            if (isModuleLimit)
            {
                if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.FUBEN))
                {
                    return false;
                }
                if (Type == FubenChapterEnum.ELITER && !ModuleManager.Instance.IsUnlock(DictModuleEnum.Elite_Copy))
                {
                    return false;
                }
            }
            if (UserManager.Instance.CurPlayerLevel < GetUnlockPlayerLevel())
            {
                return false;
            }
            List<int> preCopys = GetUnlockPreFubenCopyId();
            for (int i = 0; preCopys != null && i < preCopys.Count; i++)
            {
                FubenCopy copy = FubenManager.Instance.GetFubenCopy(preCopys[i]);
                if (copy != null && !copy.IsPass())
                {
                    return false;
                }
            }
            List<int> taskIds = GetUnlockPreTaskId();
            if (taskIds != null && taskIds.Count > 0)
            {
                for (int i = 0; i < taskIds.Count; i++)
                {
                    if (TaskManager.Instance().isTaskFinished(taskIds[i]))
                    {
                        return true;
                    }
                }
                return false;
            }
            return true;
        }

        /// <summary>
        /// Only elite copies can have their attacks bought back.
        /// </summary>
        public bool IsSupportResetCount()
        {
            return Type == FubenChapterEnum.ELITER;
        }

        /// <summary>
        /// The price of the next reset: the row for that reset count, or the dearest row past the
        /// table's end.
        /// </summary>
        public int GetResetCostRuby()
        {
            int next = m_dailyResetTimes + 1;
            DictEliteFubenResetingCost.Model last = null;
            foreach (DictEliteFubenResetingCost.Model model in DictDataManager.Instance.dictEliteFubenResetingCost.Dict.Values)
            {
                if (model.resetCount == next)
                {
                    return model.valNum;
                }
                if (last == null || model.resetCount > last.resetCount)
                {
                    last = model;
                }
            }
            return last != null ? last.valNum : 0;
        }

        /// <summary>
        /// The common drops of the copy that are meant to be shown.
        /// </summary>
        public List<Reward> GetDrops()
        {
            List<Reward> rewards = new List<Reward>();
            List<int> dropIds = Model.commonDropList;
            for (int i = 0; dropIds != null && i < dropIds.Count; i++)
            {
                DictFubenCommonDrop2Manager.Model drop = DictFubenCommonDrop2Manager.Instance.GetModelFromFile(dropIds[i]);
                if (drop != null && drop.showOrNot != 0)
                {
                    rewards.Add(new Reward(drop.classId, drop.objId, drop.valNum));
                }
            }
            return rewards;
        }

        /// <summary>
        /// The copy's win conditions, one per statistic type of its row, with that type's parameter.
        /// </summary>
        public List<FubenTarget> GetFubenTargets()
        {
            List<FubenTarget> targets = new List<FubenTarget>();
            DictCopy.Model model = Model;
            for (int i = 0; model.stat_type != null && i < model.stat_type.Count; i++)
            {
                FubenTarget target = new FubenTarget();
                string param = model.stat_param != null && i < model.stat_param.Count ? model.stat_param[i] : string.Empty;
                target.SetDesc((DictCopyTargetEnum)model.stat_type[i], param);
                targets.Add(target);
            }
            return targets;
        }

        public void InitData(InstPlayerFuben data)
        {
            UpdateData(data);
        }

        public void UpdateData(InstPlayerFuben data)
        {
            UpdateData(data.fubenId, data.star, data.dailyTimes, data.dailyResetTimes);
        }

        /// <summary>
        /// Only today's counts; the stars stay.
        /// </summary>
        public void UpdateData(int fubenId, int dailyTimes, int dailyResetTimes)
        {
            m_dailyTimes = dailyTimes;
            m_dailyResetTimes = dailyResetTimes;
        }

        public void UpdateData(int fubenId, int star, int dailyTimes, int dailyResetTimes)
        {
            m_starNum = star;
            UpdateData(fubenId, dailyTimes, dailyResetTimes);
        }

        /// <summary>
        /// Stars only ever rise.
        /// </summary>
        public void UpdateStar(int star)
        {
            if (star > m_starNum)
            {
                m_starNum = star;
            }
        }
    }
}
