/*
 * Builds a list of ServerLine entries from the lines in the received SCQueryLinesInfo and records
 * the current line on ServerLineManager. It then opens the world-map all-lines page and passes it
 * that list.
 */
using System;   

namespace CysaVel.PB
{   
    public class SCQueryLinesInfoHandler : Ipacket
    {
        public SCQueryLinesInfoHandler()
        {
        }



        public override uint Execute( Object ipacket )
        {
            // The as-cast yields null for any packet that is not an SCQueryLinesInfo, so the loop
            // below needs that exact type.
            SCQueryLinesInfo recInfo = ipacket as SCQueryLinesInfo;

            System.Collections.Generic.List<ServerLine> linesList = new System.Collections.Generic.List<ServerLine>();

            foreach (LineInfo lineInfo in recInfo.lineInfos )
            {
                ServerLine curLine = new ServerLine();

                curLine.LineCount = lineInfo.lineNum;

                curLine.LinePeoCount = lineInfo.playerNum;

                curLine.SceneType = lineInfo.sceneType;

                // The raw lineState number is cast straight to ServerLine.LineState, so the
                // server's values must match that enum's members.
                curLine.LineStage = (ServerLine.LineState)lineInfo.lineState;

                linesList.Add(curLine);

            }

            ServerLineManager.Instance.CurLine = recInfo.curLine;


            CysaVel.UI.UIAllLinePage allLinePage = CysaVel.UI.UIPageManager.Instance.OpenPage("WorldMap/UIAllLinePage",string.Empty, true) as CysaVel.UI.UIAllLinePage;

            allLinePage.Init( linesList );

            return base.Execute( ipacket );
        }

    }
}
