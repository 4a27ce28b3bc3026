/*
 * Lists server lines as a grid of cells. The page localizes its stage legend labels when it opens.
 * Init rebuilds one UICurMapLineCell per ServerLine and keeps the cells in m_lines, so
 * ChangeLineSuccessRefresh can move the current-line marker after a switch. Each cell turns its
 * line number into localized text and shows a stage sprite. On click, a cell asks
 * ServerLineManager to change line unless that line is current or overflowing.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel;

namespace CysaVel.UI
{
    public class UIAllLinePage : UIPage
    {
        /// <summary>
        /// Legend labels; entry i gets the text key "linestage" plus i, so index 2 reads
        /// "linestage2".
        /// </summary>
        public List<UILabel> m_LineStage;

        public UIGrid m_LineGrid;

        public UIScrollView m_LineScrol;

        /// <summary>
        /// Cells built by the last Init, kept so ChangeLineSuccessRefresh can reach them without
        /// walking the grid.
        /// </summary>
        List<UICurMapLineCell> m_lines = new List<UICurMapLineCell>();

        protected override void DoOpen()
        {
            base.DoOpen();
            InitBaseData();
        }

        public void Init(List<ServerLine> lines)
        {
            CreatLineCell(lines);
        }

        void InitBaseData()
        {
            for (int i = 0; i < m_LineStage.Count; i++)
            {
                m_LineStage[i].text = LanguageManager.Instance.GetText("worldMap","linestage"+i);
            }
        }

        void CreatLineCell(List<ServerLine> lines)
        {
            // Old cells are destroyed and the list emptied first, so repeated Init calls replace
            // the cells rather than append to them; an empty list leaves an empty grid.
            UITools.CleanParentChlid(m_LineGrid.gameObject);
            m_lines.Clear();

            foreach (ServerLine line in lines)
            {
                UICurMapLineCell curmaplinecell = UITools.CreatObj("UI/Pages/WorldMap/UICurMapLineCell").GetComponent<UICurMapLineCell>();
                curmaplinecell.Init(line);
                UITools.AddChild(curmaplinecell.gameObject,m_LineGrid.gameObject);
                m_lines.Add(curmaplinecell);
            }

            // Enabling and repositioning the grid lays out the new children. The depth update runs
            // after every cell is attached, so it covers all of them.
            m_LineGrid.GetComponent<UIGrid>().enabled = true;
            m_LineGrid.Reposition();
            UITools.UpdateDepeth(m_LineGrid.gameObject);
        }

        /// <summary>
        /// Called after a line change succeeds, so that each cell checks again whether it is the
        /// current line.
        /// </summary>
        public void ChangeLineSuccessRefresh()
        {
            foreach (UICurMapLineCell linecell in m_lines)
            {
                linecell.RefreshStage();
            }
        }
    }

    public class UICurMapLineCell : MonoBehaviour
    {
        public UILabel m_Linelb;
        public UISprite m_LineStage;
        public GameObject m_LinePointEffect;

        public ServerLine m_line;

        public UILabel m_lineList;

        public void Init(ServerLine l)
        {
            m_line = l;
            
            // Numbers above 10 are split into tens and units to pick a phrase. 13 gives ten 1 and
            // unit 3, so the "otherLine" text gets the unit. 20 gives ten 2 and unit 0, so
            // "tenLine" gets the ten. 25 fills "otherTenLine" with 2 and 5. Exactly 10, like 1 to
            // 9, uses the "line" text with the whole number.
            if (m_line.LineCount > 10)
            {
                
                int lineUnit = m_line.LineCount%10;
                int lineTen = m_line.LineCount/10;
                
                if (lineTen == 1 )
                {
                    m_lineList.text = string.Format(LanguageManager.Instance.GetText("lastZh","otherLine"),UICommon.GetCaptialTenToOne(lineUnit));
                }
                else
                {
                    if (lineUnit == 0)
                    {
                        m_lineList.text = string.Format(LanguageManager.Instance.GetText("lastZh","tenLine"),UICommon.GetCaptialTenToOne(lineTen));
                    }
                    else
                    {
                        m_lineList.text = string.Format(LanguageManager.Instance.GetText("lastZh","otherTenLine"),UICommon.GetCaptialTenToOne(lineTen),UICommon.GetCaptialTenToOne(lineUnit));
                    }
                    
                }
            }
            else
            {
                m_lineList.text =  string.Format(LanguageManager.Instance.GetText("lastZh","line"), UICommon.GetCaptialTenToOne(m_line.LineCount));
            }
            
            m_LineStage.spriteName = UICommon.GetLineStageSpByStage(m_line.LineStage);
            RefreshStage();
        }

        public void RefreshStage()
        {
            // The point effect shows only on the cell whose line number equals the current line.
            m_LinePointEffect.gameObject.SetActive(m_line.LineCount == ServerLineManager.Instance.CurLine);
        }

        public void OnClickChangeLine()
        {
            // Clicking the current line does nothing. An overflowing line shows a notice and sends
            // no change request.
            if (ServerLineManager.Instance.CurLine != m_line.LineCount )
            {
                if (m_line.LineStage == ServerLine.LineState.OVERFLOW)
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldMap","noChange"));
                }
                else
                {
                    ServerLineManager.Instance.ChangeLine(m_line.LineCount);
                }
               
            }
        }
    }
 
}
