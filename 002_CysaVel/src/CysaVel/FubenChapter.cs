/*
 * Models one chapter of copies, building its FubenCopy and FubenChapterBox objects from table rows
 * when it is constructed. The static helpers convert between FubenChapterEnum and DictClassEnum
 * and move between chapters of the same type by each chapter's orderId. The instance methods
 * locate copies, choose the copy to aim for, check each unlock condition in turn, and update the
 * boxes from the chapter's total stars. Player data is applied afterwards through InitCopy and
 * InitBox. The red tip state is cached until UpdateTipRedState is called again.
 */
using UnityEngine;
using System.Collections.Generic;

using CysaVel.PB;

namespace CysaVel
{
    public class FubenChapter
    {
        private int m_id;
        private List<FubenCopy> m_copys;
        private List<FubenChapterBox> m_rewardBoxs;
        /// <summary>
        /// Starts as Unkown and is filled on the first GetTipRedGetRewardState call. After that it
        /// only changes when UpdateTipRedState runs.
        /// </summary>
        private TipRedState m_tipRed_getReward = TipRedState.Unkown;

        public FubenChapter(int chapterId)
        {
            m_id = chapterId;
            m_copys = new List<FubenCopy>();
            // Copies are stored in the order GetCopyList returns. GetFubenCopy depends on this
            // order, since it indexes the list by each copy's order minus 1.
            List<DictCopy.Model> copyModels = FubenCopy.GetCopyList(m_id);
            foreach (DictCopy.Model model in copyModels)
            {
                FubenCopy copy = new FubenCopy(model.copyid);
                m_copys.Add(copy);
            }

            m_rewardBoxs = new List<FubenChapterBox>();
            List<DictFubenChapterBoxType.Model> boxModels = FubenChapterBox.GetBoxsByChapterId(m_id);
            foreach (DictFubenChapterBoxType.Model model in boxModels)
            {
                FubenChapterBox box = new FubenChapterBox(model.chapterBoxId);
                m_rewardBoxs.Add(box);
            }
        }

        public int Id
        {
            get { return m_id; }
        }
        public FubenChapterEnum Type
        {
            get
            {
                if (Model != null)
                {
                    // Reads the table row on every access and falls back to UNKONW when the
                    // chapter id has no row.
                    return ClassEnumToFubenChapterEnum((DictClassEnum)Model.fubenClassId);
                }
                return FubenChapterEnum.UNKONW;
            }
        }
        public List<FubenCopy> FubenCopys
        {
            get { return m_copys; }
        }
        public List<FubenChapterBox> FubenChapterBoxs
        {
            get { return m_rewardBoxs; }
        }
        public DictFubenChapter.Model Model
        {
            get
            {
                return GetModel(Id);
            }
        }

        public int StarNum
        {
            get
            {
                // Recomputed on every read as the sum of the stars of all the copies.
                int num = 0;
                for (int i = 0; i < m_copys.Count; i++)
                {
                    num += m_copys[i].StarNum;
                }
                return num;
            }
        }

        public static DictFubenChapter.Model GetModel(int fubenChapterId)
        {
            // Returns whatever the table lookup gives; GetOrder and GetFubenChaperEnum handle a
            // null row.
            return DictDataManager.Instance.dictFubenChapter.GetModel(fubenChapterId);
        }

        public static int GetOrder(int fubenChapterId)
        {
            DictFubenChapter.Model model = GetModel(fubenChapterId);
            if (model != null)
            {
                return model.orderId;
            }
            return 0;
        }

        /// <summary>
        /// 不同类型的关卡 下标不同
        /// </summary>
        public static Dictionary<int, int> GetOrderFubenChapter(FubenChapterEnum type)
        {
            // Converts the type to its class id and asks the table for a map from orderId to
            // chapter id, where orderIds start at 1.
            DictClassEnum classId = FubenChapterEnumToClassEnum(type);
            return DictDataManager.Instance.dictFubenChapter.GetOrderFubenChapter(classId);
        }

        public static int FirstFubenChapterId(FubenChapterEnum type)
        {
            Dictionary<int, int> order = GetOrderFubenChapter(type);
            // The first chapter is the one whose orderId is 1, and the method returns 0 when the
            // type has none.
            if (order.ContainsKey(1))
            {
                return order[1];
            }
            return 0;
        }

        /// <summary>
        /// 前置章节（ID）
        /// </summary>
        public static int PreFubenChapterId(int fubenChapterId)
        {
            // An unknown type returns 0 before the model is dereferenced below.
            FubenChapterEnum type = GetFubenChaperEnum(fubenChapterId);
            switch (type)
            {
                case FubenChapterEnum.UNKONW:
                    return 0;
            }
            Dictionary<int, int> order = GetOrderFubenChapter(type); // <subId, chapterId> 下标为1开始

            // For example, a chapter with orderId 3 looks up key 2. A chapter with orderId 1 looks
            // up key 0, which is absent, so the result is 0.
            int index = GetModel(fubenChapterId).orderId - 1;
            if (order.ContainsKey(index))
            {
                return order[index];
            }
            return 0;
        }

        /// <summary>
        /// 后置章节（ID）
        /// </summary>
        public static int NextFubenChapterId(int fubenChapterId)
        {
            FubenChapterEnum type = GetFubenChaperEnum(fubenChapterId);
            switch (type)
            {
                case FubenChapterEnum.UNKONW:
                    return 0;
            }
            Dictionary<int, int> order = GetOrderFubenChapter(type);

            // For example, orderId 3 looks up key 4, and the last chapter of its type finds no key
            // and returns 0.
            int index = GetModel(fubenChapterId).orderId + 1;
            if (order.ContainsKey(index))
            {
                return order[index];
            }
            return 0;
        }

        public static FubenChapterEnum GetFubenChaperEnum(int fubenChapterId)
        {
            DictFubenChapter.Model model = GetModel(fubenChapterId);
            // A chapter id with no table row has no type.
            if (model == null)
            {
                return FubenChapterEnum.UNKONW;
            }
            return ClassEnumToFubenChapterEnum((DictClassEnum)model.fubenClassId);
        }

        // 副本业务逻辑和表现层类型转换
        public static DictClassEnum FubenChapterEnumToClassEnum(FubenChapterEnum type)
        {
            // This switch and ClassEnumToFubenChapterEnum are inverses for the five mapped pairs.
            switch (type)
            {
                case FubenChapterEnum.NORMAL:
                    return DictClassEnum.NormalCopy;
                case FubenChapterEnum.ELITER:
                    return DictClassEnum.EliteCopy;
                case FubenChapterEnum.TEAM:
                    return DictClassEnum.MultiplayerCopy;
                case FubenChapterEnum.BIOGRAPHY:
                    return DictClassEnum.BiographyCopy;
                case FubenChapterEnum.RingTask:
                    return DictClassEnum.RingTaskCopy;
            }
            // Types with no mapping, such as UNKONW, fall back to
            // NormalCopy.
            return DictClassEnum.NormalCopy;
        }

        public static FubenChapterEnum ClassEnumToFubenChapterEnum(DictClassEnum classId)
        {
            switch (classId)
            {
                case DictClassEnum.NormalCopy:
                    return FubenChapterEnum.NORMAL;
                case DictClassEnum.EliteCopy:
                    return FubenChapterEnum.ELITER;
                case DictClassEnum.MultiplayerCopy:
                    return FubenChapterEnum.TEAM;
                case DictClassEnum.BiographyCopy:
                    return FubenChapterEnum.BIOGRAPHY;
                case DictClassEnum.RingTaskCopy:
                    return FubenChapterEnum.RingTask;
            }
            // Any class id outside the five copy classes maps to UNKONW.
            return FubenChapterEnum.UNKONW;
        }

        public bool IsPass()
        {
            // A chapter counts as passed when its last copy is passed. This needs at least one
            // copy, because an empty list gives index -1.
            return GetFubenCopyByIndex(m_copys.Count - 1).IsPass();
        }

        public int GetOrder()
        {
            return GetOrder(Id);
        }

        public FubenCopy GetFubenCopy(int copyId)
        {
            // Maps the copy's order within its chapter to a list position, so a copy with order 2
            // is at m_copys[1].
            int order = FubenCopy.GetOrder(copyId);
            int index = order - 1;
            return m_copys[index];
        }

        public FubenCopy GetFubenCopyByIndex(int index)
        {
            return m_copys[index];
        }

        public FubenCopy GetLastPassCopy()
        {
            // Scans backwards and returns the highest-positioned passed copy, or null when none is
            // passed.
            for (int i = m_copys.Count - 1; i >= 0; i--)
            {
                if (m_copys[i].IsPass())
                {
                    return m_copys[i];
                }
            }
            return null;
        }

        public FubenCopy GetTargetCopy()
        {
            // Finds the last passed position, with -1 when no copy is passed.
            int lastPassIndex = m_copys.Count - 1;
            for (; lastPassIndex >= 0; lastPassIndex--)
            {
                if (m_copys[lastPassIndex].IsPass())
                {
                    break;
                }
            }
            int targetIndex = 0;
            // For example, with five copies: none passed gives index 0, a last pass at index 2
            // gives index 3, and all passed stays on index 4. A passed copy after an unpassed gap
            // sets the target.
            if (lastPassIndex == -1)
            {
                targetIndex = 0;
            }
            else if (lastPassIndex == m_copys.Count - 1)
            {
                targetIndex = m_copys.Count - 1;
            }
            else
            {
                targetIndex = lastPassIndex + 1;
            }
            return m_copys[targetIndex];
        }

        public FubenChapterBox GetChapterBox(int boxId)
        {
            // Linear search by box id that returns the first match, or null.
            foreach (FubenChapterBox item in m_rewardBoxs)
            {
                if (item.Id == boxId)
                {
                    return item;
                }
            }
            return null;
        }

        public bool isHaveChapterBoxGet()
        {
            foreach (FubenChapterBox box in m_rewardBoxs)
            {
                // UNGET marks a box whose star goal is reached but whose reward has not been
                // claimed.
                if (box.State == FubenChapterBox.StateEnum.UNGET)
                {
                    return true;
                }
            }
            return false;
        }

        #region unlock
        /// <summary>
        /// The checks run in order and the first failure returns false: the FUBEN module, then the
        /// module for the chapter type, then player level, then the preceding copy, and last the
        /// tasks.
        /// </summary>
        public bool IsUnlock()
        {
            // 系统模块开放
            if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.FUBEN))
            {
                return false;
            }
            switch (Type)
            {
                case FubenChapterEnum.ELITER:
                    if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.Elite_Copy))
                    {
                        return false;   // 精英关卡，未开放
                    }
                    break;
                // The TEAM type is gated by the Team_Copy module, and NORMAL chapters have no
                // module check here.
                case FubenChapterEnum.TEAM:
                    if (!ModuleManager.Instance.IsUnlock(DictModuleEnum.Team_Copy))
                    {
                        return false;   // 组队副本，未开放
                    }
                    break;
            }
            // 玩家等级
            if (UserManager.Instance.CurPlayerLevel < GetUnlockPlayerLevel())
            {
                return false;
            }
            // 前置关卡
            int preCopyId = GetUnlockPreFubenCopyId();
            // An id of 0 or less means no preceding copy is required. If FubenManager returns null
            // for the id, that requirement is skipped.
            if (preCopyId > 0)
            {
                FubenCopy copy = FubenManager.Instance.GetFubenCopy(preCopyId);
                if (copy != null && !copy.IsPass())
                {
                    return false;
                }
            }
            // 任务前置（任务）
            if (!IsTaskUnlock())
            {
                return false;
            }
            return true;
        }

        public bool IsTaskUnlock()
        {
            // 任务解锁（任务）
            List<int> idList = GetUnlockPreTaskId();
            // An empty task list places no task requirement on the chapter.
            if (idList.Count > 0)
            {
                bool havefinished = false;
                for (int i = 0; i < idList.Count; i++)
                {
                    if (TaskManager.Instance().isTaskFinished(idList[i]))   // 其中1个结束后解锁后置副本
                    {
                        havefinished = true;
                        break;
                    }
                }
                if (!havefinished)
                {
                    return false;
                }
            }
            return true;
        }

        public List<int> GetUnlockPreTaskId()
        {
            // Reads the table row on each call, as do the two level and copy limits below.
            return Model.preTaskIdsLimit;
        }

        public int GetUnlockPlayerLevel()
        {
            return Model.playerLevelLimit;
        }

        public int GetUnlockPreFubenCopyId()
        {
            return Model.preCopyIdLimit;
        }

        #endregion

        public void InitCopy(InstPlayerFuben copy)
        {
            // Routes the player's copy record to the matching copy by its order within the
            // chapter.
            FubenCopy myCopy = GetFubenCopy(copy.fubenId);
            if (myCopy != null)
            {
                myCopy.InitData(copy);
            }
        }

        public void InitBox(InstPlayerChapterBox box)
        {
            // Box records whose id is not in this chapter are ignored.
            FubenChapterBox myBox = GetChapterBox(box.chapterBoxId);
            if (myBox != null)
            {
                myBox.InitData(box);
            }
        }

        public void InitChapterBoxData(FubenChapterBox box)
        {
            // Appends without checking ids, so a box that is already present would appear twice.
            // GetChapterBox would then return the first one.
            m_rewardBoxs.Add(box);
        }

        public void UpdateStarAndBoxInfo()
        {
            // Computes the chapter star total once and passes it to each box, and boxes only move
            // from UNFINISH to UNGET.
            int totalStars = StarNum;
            foreach (FubenChapterBox item in FubenChapterBoxs)
            {
                item.UpdateState(totalStars);
            }
        }

        // 已解锁下 章节内 有奖励可领取
        public TipRedState GetTipRedState()
        {
            if (GetTipRedGetRewardState() == TipRedState.Show)
            {
                return TipRedState.Show;
            }
            return TipRedState.Hide;
        }

        public TipRedState GetTipRedGetRewardState()
        {
            if (m_tipRed_getReward == TipRedState.Unkown)
            {
                UpdateTipRedState();
            }
            return m_tipRed_getReward;
        }

        public void UpdateTipRedState()
        {
            // Set to Hide first, so a locked chapter ends in Hide even when it has boxes to claim.
            m_tipRed_getReward = TipRedState.Hide;
            if (!IsUnlock())
            {
                // 未解锁
                return;
            }
            m_tipRed_getReward = isHaveChapterBoxGet() ? TipRedState.Show : TipRedState.Hide;
        }

    }

}
