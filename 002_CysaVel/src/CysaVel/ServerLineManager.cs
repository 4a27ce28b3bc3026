/*
 * Switches the player between server lines of the current scene over the main socket. ChangeLine
 * records the target line and sends the request. ReceiveChangeLine, when the result is zero, asks
 * SceneManager to move to that recorded line; otherwise it shows a localized failure message.
 * OnChangeLineComplete copies CurLine into TarLine, announces the line number and refreshes the
 * all-lines page if it is open. ServerLine is a plain holder for one line's number, state, player
 * count and scene type.
 */
using System.Collections.Generic;
using CysaVel.PB;
using UnityEngine;
using CysaVel;
using CysaVel.UI;
using PacketHandler = CysaVel.Ipacket.PacketHandler;

namespace CysaVel
{
    public class ServerLineManager
    {
        private static ServerLineManager m_instance;
        public delegate void SerLinesDelegate(int errorCode, List<ServerLine> hero, object extraObj, object customObj);
        private int m_CurLine = 0;
        private int m_TarLine = 0;
        public bool islineboss = false;//标记是否找到boss

        public static ServerLineManager Instance
        {
            get
            {
                if (m_instance == null)
                {
                    m_instance = new ServerLineManager();
                    m_instance.Init();
                }
                return m_instance;
            }
        }

        public static void Release()
        {
            if (m_instance != null)
            {
                m_instance.Destory();
            }
            m_instance = null;
        }
        private void Init()
        { }

        private void Destory()
        { }

        #region 成员变量 GET/SET 方法
        public int CurLine
        {
            set { m_CurLine = value; }
            get { return m_CurLine; }
        }

        public int TarLine
        {
            set { m_TarLine = value; }
            get { return m_TarLine; }
        }
        #endregion 成员变量 GET/SET 方法

        /// <summary>
        /// 获取分线消息
        /// </summary>
        public void GetLineDataSc()
        {
            CSQueryLinesInfo cs = new CSQueryLinesInfo();
            // No handler is passed for the SCQueryLinesInfo reply, so this method only sends the
            // query.
            MainSocketController.Instance.Send(OpDefine.CSQueryLinesInfo, cs, OpDefine.SCQueryLinesInfo, null, false, false);
        }

        /// <summary>
        /// 请求分线
        /// </summary>
        public void ChangeLine(int lineCount,bool isfindboss = false)
        {
            // TarLine must be set before sending, because ReceiveChangeLine reads it, not the
            // reply, to choose the line to enter.
            TarLine = lineCount;
            islineboss = isfindboss;
            CSChangeLine cs = new CSChangeLine();
            cs.lineNum = lineCount;
            // The request carries the current room's scene id, so SceneManager's m_roomData must
            // be set before a line change.
            cs.sceneType = SceneManager.Instance.m_roomData.sceneID;
            MainSocketController.Instance.Send(OpDefine.CSChangeLine, cs, OpDefine.SCChangeLine, new PacketHandler(ReceiveChangeLine), true, false);
        }

        public uint ReceiveChangeLine(object ipacket, bool success)
        {
            if (success)
            {
                SCChangeLine data = ipacket as SCChangeLine;
                // Only retsult 0 counts as success. Any other value and a failed send both show
                // the same noChange message.
                if (data.retsult == 0)
                {
                    SceneManager.Instance.RequestChangeLine(TarLine, false);
                }
                else
                {
                    BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldMap", "noChange"));
                }
            }
            else
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("worldMap", "noChange"));
            }
            // Returns 0 in every branch.
            return 0;
        }

        /// <summary>
        /// 换线成功
        /// </summary>
        public void OnChangeLineComplete()
        {

            // Sets the target to the line now current, so both properties agree after the switch.
            // The popup text is built as line1, then the line number, then line2, all from the
            // CommonLangue table.
            TarLine = CurLine;
            BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("CommonLangue", "line1") + TarLine.ToString() + LanguageManager.Instance.GetText("CommonLangue", "line2"));
            UIAllLinePage temp = UIPageManager.Instance.GetPage("WorldMap/UIAllLinePage") as UIAllLinePage;
            if (temp!=null)
            {
                temp.ChangeLineSuccessRefresh();
            }
        }
    }

    public class ServerLine
    {
        private int m_lineCout = 0;
        private LineState m_lineStage;
        private int m_LinePeoCount = 0;
        private int m_sceneType =0;

        public int LineCount
        {
            get
            {
                return m_lineCout;
            }
            set
            {
                m_lineCout = value;
            }
        }

        public LineState LineStage
        {
            get
            {
                return m_lineStage;
            }
            set
            {
                m_lineStage = value;
            }
        }

        public int LinePeoCount
        {
            get
            {
                return m_LinePeoCount;
            }
            set
            {
                m_LinePeoCount = value;
            }
        }

        public int SceneType
        {
            get
            {
                return m_sceneType;
            }
            set
            {
                m_sceneType = value;
            }
        }

        /// <summary>
        /// Values start at 1, so a default LineState of 0 matches none of these names.
        /// </summary>
        public enum LineState
        {
            FREE = 1,
            BUSY = 2,
            FULL = 3,
            OVERFLOW = 4,
        }
    }
}
