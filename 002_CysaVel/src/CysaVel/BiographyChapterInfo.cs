/*
 * Holds the client-side state of one biography chapter: star and box bitmasks, plus one
 * BiographyCopyInfo per copy in the base class's FubenCopys list, keyed by copy id. The manager
 * builds these objects at startup. It then pushes chapter records through UpdateData and mission
 * records through UpdateCopyList.
 */
using System.Collections.Generic;
/// <summary>
/// 名将章节信息
/// </summary>
namespace CysaVel
{
    public class BiographyChapterInfo : FubenChapter
    {
        private int m_chapterStar;                                                                  //章节获得星星数 若干位二进制, 1表示已获取, 0表示未获取
        private int m_chapterBoxState;                                                              //章节宝箱状态 若干位二进制 1表示已领取, 0表示未领取
        private Dictionary<int, BiographyCopyInfo> m_copyList;    //关卡对应的名将信息


        public BiographyChapterInfo(int chapterId) : base(chapterId)
        {
            // Every copy of the chapter gets an entry up front, so later server updates only look
            // entries up. A duplicate copy id in FubenCopys would make Add throw.
            m_copyList = new Dictionary<int, BiographyCopyInfo>();
            //生成关卡列表
			for (int i = 0; i < FubenCopys.Count; i++)
			{
				BiographyCopyInfo copyInfo = new BiographyCopyInfo(FubenCopys[i].Id);
				m_copyList.Add(copyInfo.Id, copyInfo);
			}
        }

        #region prop
        public int ChapterStar
        {
            get { return m_chapterStar; }
        }

        public int ChapterBoxState
        {
            get { return m_chapterBoxState; }
        }

        public Dictionary<int, BiographyCopyInfo> CopyList
        {
            get { return m_copyList; }
        }

        #endregion

        #region NetData

        public void UpdateData(PB.BiographyChapter data)
        {
            // Both bitmasks are copied as received; no bits are checked or merged with the old
            // values.
            m_chapterStar = data.bioChapterStar;
            m_chapterBoxState = data.bioChapterBoxStatus;
        }

        public void UpdateCopyList(List<PB.BiographyMission> list)
        {
            foreach (var biographyMission in list)
            {
                // Each mission id from the server must already be a key, since the indexer throws
                // KeyNotFoundException for an unknown id. Missions absent from the list keep their
                // old values.
                m_copyList[biographyMission.bioMissionId].UpdateData(biographyMission);
            }
        }
        #endregion

        #region InterFace
        public int GetChapterTotalStar()
        {
            return 0;
        }

        public string GetChapterNameResource()
        {
            return string.Empty;
        }

        public BiographyCopyInfo GetBiographyInfoByIndex(int index)
        {
            // Counts entries in the dictionary's enumeration order, so index 0 is the first entry
            // enumerated. A negative or too-large index returns null.
            int i = 0;

            foreach (KeyValuePair<int, BiographyCopyInfo> kvp in CopyList)
            {
                if (i == index)
                    return kvp.Value;
                i++;
            }

            return null;
        }

        #endregion
    }
}
