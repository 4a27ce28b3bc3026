/*
 * Represents one star-reward box in a chapter, read from the chapter box tables by its id. Its
 * state moves from UNFINISH to UNGET once UpdateState sees enough stars, and it becomes HAVEGOT
 * through UpdaStateHaveGot or from a server record's rewardState. The chapter id, star goal and
 * description come from the table on every read. The reward list is built once on first access.
 */
using UnityEngine;
using System.Collections.Generic;

using CysaVel.PB;

namespace CysaVel
{
    public class FubenChapterBox {
        /// <summary>
        /// InitData casts the server's rewardState to this enum, so the values must line up with
        /// their declared positions 0, 1 and 2.
        /// </summary>
        public enum StateEnum
        {
            UNFINISH,
            UNGET,
            HAVEGOT,
        }

        private int m_id;
        private StateEnum m_boxState;
        private List<Reward> m_rewards;

        public FubenChapterBox(int id)
        {
            m_id = id;
            m_boxState = StateEnum.UNFINISH;
        }

        public int Id
        {
            get { return m_id; }
        }
        public StateEnum State
        {
            get { return m_boxState; }
        }
        public int FubenChapterId
        {
            get
            {
                return Model.chapterId;
            }
        }
        public int NeedStarNum
        {
            get
            {
                return Model.starNum;
            }
        }
        public string BoxDesc
        {
            get
            {
                return Model.boxDesc;
            }
        }
        public DictFubenChapterBoxType.Model Model
        {
            get
            {
                return GetModel(Id);
            }
        }
        public List<Reward> Rewards
        {
            get
            {
                // Built on the first read from the box reward rows and reused afterwards. Later
                // table changes are not seen.
                if (m_rewards == null)
                {
                    m_rewards = new List<Reward>();
                    List<DictFubenChapterBoxReward.Model> rewards = GetRewards(Id);
                    foreach (DictFubenChapterBoxReward.Model reward in rewards)
                    {
                        Reward rw = new Reward((DictClassEnum)reward.classId, reward.objId, reward.valNum);
                        m_rewards.Add(rw);
                    }
                }
                return m_rewards;
            }
        }

        public static DictFubenChapterBoxType.Model GetModel(int boxId)
        {
            return DictDataManager.Instance.dictFubenChapterBoxType.GetModel(boxId);
        }

        public static List<DictFubenChapterBoxType.Model> GetBoxsByChapterId(int chapterId)
        {
            return DictDataManager.Instance.dictFubenChapterBoxType.GetList(chapterId);
        }

        public static int GetChapterIdByBoxId(int boxId)
        {
            DictFubenChapterBoxType.Model model = GetModel(boxId);
            if (model != null)
            {
                return model.chapterId;
            }
            // Returns 0 when the box id has no table row.
            return 0;
        }

        public static List<DictFubenChapterBoxReward.Model> GetRewards(int boxId)
        {
            return DictDataManager.Instance.dictFubenChapterBoxReward.GetList(boxId);
        }

        public void InitData(InstPlayerChapterBox instPlayerChapterBox)
        {
            // Overwrites the id as well as the state, so the box takes on the identity of the
            // record.
            m_id = instPlayerChapterBox.chapterBoxId;
            m_boxState = (StateEnum)instPlayerChapterBox.rewardState;
        }

        public void InitData(int id, StateEnum state)
        {
            m_id = id;
            m_boxState = state;
        }

        public void UpdateData(InstPlayerChapterBox instPlayerChapterBox)
        {
            InitData(instPlayerChapterBox);
        }

        public void UpdateState(int sumStar)
        {
            // Only an UNFINISH box can change here. For example, with NeedStarNum 9, a sum of 10
            // gives UNGET and a sum of 8 leaves it unchanged, while UNGET and HAVEGOT boxes are
            // never reverted.
            switch (State)
            {
                case StateEnum.UNFINISH:
                    if (sumStar >= NeedStarNum)
                    {
                        m_boxState = StateEnum.UNGET;
                    }
                    break;
            }
        }

        public void UpdaStateHaveGot()
        {
            // Sets HAVEGOT from any state, without checking that the box was UNGET.
            m_boxState = StateEnum.HAVEGOT;
        }

    }



}
