/*
 * Lays out a chosen subset of top-menu buttons on a fixed grid and handles their clicks. InitData
 * hides every button in m_BtnList and then shows the requested ones in list order, filling each
 * row of Column cells left to right. Cell positions come from m_Pos, which InitPosCorrdingFirst
 * must build from Row, Column, Width and Height before any InitData call. MenuAddItem and
 * MenuRemoveItem edit the current list and redo the layout.
 */
using UnityEngine;
using System.Collections.Generic;

namespace CysaVel.UI
{
    public class HomeTopMenu : MonoBehaviour
    {
        public enum MenuType
        {
            UnKnow = -1,
            Team = 0,
            Hero,
            Union,
            Country,
            Title,
            Sign,
            Setting,
            Rank,
            Promote,
            Horse,
            Social,
            Notice,
            Task,
            Count,
        }

        /// <summary>
        /// Indexed by (int)MenuType, so element n must be the button for the MenuType whose value
        /// is n.
        /// </summary>
        public GameObject[] m_BtnList;
        private List<MenuType> m_MenuList;
        private List<GameObject> m_ShowList;

        private int m_Column = 7;
        /// <summary>
        /// Defaults to 0, so InitPosCorrdingFirst builds an empty grid unless Row is set first.
        /// </summary>
        private int m_Row = 0;
        private int m_Width = 110;
        private int m_Height = 80;
        private Vector3[,] m_Pos;


        public int Column
        {
            get { return m_Column; }
            set { m_Column = value; }
        }

        public int Row
        {
            get { return m_Row; }
            set { m_Row = value; }
        }

        public int Width
        {
            get { return m_Width; }
            set { m_Width = value; }
        }

        public int Height
        {
            get { return m_Height; }
            set { m_Height = value; }
        }

        public void InitData(List<MenuType> typeList)
        {
            // The field keeps a reference to the caller's list rather than a copy, so MenuAddItem
            // and MenuRemoveItem change that same list.
            m_MenuList = typeList;

            for (int i = 0; i < m_BtnList.Length; i++)
            {
                m_BtnList[i].SetActive(false);
            }

            m_ShowList = new List<GameObject>();
            for(int i=0;i<m_MenuList.Count;i++)
            {
                // A type listed twice adds the same button twice, and it ends up at the later
                // position.
                m_ShowList.Add(m_BtnList[(int)m_MenuList[i]]);
            }

            for(int i=0;i<m_ShowList.Count;i++)
            {
                // Example with Column 7: index 9 goes to row 1, column 2. The list must not exceed
                // Row × Column entries, or m_Pos is indexed out of range.
                int row = i / Column;
                int column = i % Column;
                m_ShowList[i].transform.localPosition = m_Pos[row, column];
                m_ShowList[i].gameObject.SetActive(true);
            }
        }

        public void InitData(int row, int column, int width, int height, List<MenuType> type)
        {
            // Setting the dimensions does not rebuild m_Pos; the layout still uses the grid from
            // the last InitPosCorrdingFirst call.
            Row = row;
            Column = column;
            Width= width;
            Height = height;
            InitData(type);
        }

        public void InitPosCorrdingFirst(Vector3 pos)
        {
            m_Pos = new Vector3[Row,Column];
            // Cell (i, j) sits j widths right of pos and i heights below it. Example with Width
            // 110 and Height 80: cell (1, 2) is at pos.x + 220, pos.y - 80.
            for(int i=0;i<Row;i++)
                for(int j=0;j<Column;j++)
                    m_Pos[i, j] = new Vector3(pos.x + j * Width, pos.y - i * Height, pos.z);
        }


        private void MenuAddItem(MenuType type)
        {
            // Returns early when the type is already listed, so adding never creates a duplicate.
            foreach(MenuType m_type in m_MenuList)
            {
                if (m_type == type)
                    return;
            }
            m_MenuList.Add(type);
            UpDateGrid(m_MenuList);
        }
        
        private void MenuRemoveItem(MenuType type)
        {
            // Walks backwards so RemoveAt does not shift entries not yet checked; every occurrence
            // is removed.
            for(int i=m_MenuList.Count-1;i>=0;i--)
            {
                MenuType m_type = m_MenuList[i];
                if(m_type == type)
                    m_MenuList.RemoveAt(i);
            }
            UpDateGrid(m_MenuList);
        }
       
        private void UpDateGrid(List<MenuType> type)
        {
            InitData(type);
        }

        public void OnClickTeam()
        {
            print("OnClickTeam");
            // Team and Hero both open the same page with the same argument string.
            UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2", true);
        }

        public void OnClickHero()
        {
            print("OnClickHero");
            UIPageManager.Instance.OpenPage("ZhenRong/AllHeroShowPage", "type=2", true);
        }

        public void OnClickUnion()
        {
            print("OnClickUnion");
        }

        public void OnClickCountry()
        {
            print("OnClickCountry");
        }

        public void OnClickTitle()
        {
            print("OnClickTitle");
        }

        public void OnClickSign()
        {
            print("OnClickSign");
        }

        public void OnClickSetting()
        {
            print("OnClickSetting");
        }

        public void OnClickRank()
        {
            print("OnClickRank");
        }

        public void OnClickPromote()
        {
            print("OnClickPromote");
        }

        public void OnClickSocial()
        {
            print("OnClickSocial");
        }

        public void OnClickHorse()
        {
            print("OnClickHorse");
        }

        public void OnClickNotice()
        {
            print("OnClickNotice");
        }

        public void OnClickTask()
        {
            print("OnClickTask");
        }
    }
}
