/*
 * Shows five clickable command flags for a country-war board and a bottom tip that counts down the
 * command cooldown. DoOpen runs Init, which fills the position labels, builds one MiniMapFlag
 * under each anchor, subscribes OnFlagUpdate to GuoZhanMgr's flag-update callback and starts a
 * one-second repeating timer that drives UpdateTimer. A click goes to OnFlagClick, which turns the
 * anchor's numeric name into a flag enum, picks command type 1 or 2 by comparing the flag's
 * country with the player's, and sends the matching king command.
 * GuoZhanMgr.Inst.m_lastCommandTime is the shared state that both the click throttle and the
 * countdown read. DoClose and OnDestroy both remove the timer and unsubscribe the callback.
 */
using System.Collections.Generic;
using UnityEngine;
using CysaVel.PB;

namespace CysaVel.UI
{
    public class UIKingBroadPage : UIPage
    {
        /// <summary>
        /// Holds the flags in creation order: main, left, right, mid, out. InitFlag appends without
        /// clearing, so each call adds five more entries.
        /// </summary>
        private List<MiniMapFlag> m_flagList = new List<MiniMapFlag>();

        /// <summary>
        /// Each anchor receives one flag instance, and InitFlag renames it to the numeric id that
        /// OnFlagClick parses.
        /// </summary>
        public GameObject m_flagAnchorMain;
        public GameObject m_flagAnchorLeft;
        public GameObject m_flagAnchorRight;
        public GameObject m_flagAnchorMid;
        public GameObject m_flagAnchorOut;

        MiniMapFlag m_flagMain;
        MiniMapFlag m_flagLeft;
        MiniMapFlag m_flagRight;
        MiniMapFlag m_flagMid;
        MiniMapFlag m_flagOut;

        /// <summary>
        /// Must hold at most five labels, because Init uses the same counter to index a five-entry
        /// key array (main, middle, out, left, right).
        /// </summary>
        public List<UILabel> m_flagPosWords;

        public UILabel m_bottomTip;
        /// <summary>
        /// Zero means no timer has been created yet; the cleanup paths call Remove only when this
        /// is nonzero.
        /// </summary>
        private int m_timerId = 0;
        /// <summary>
        /// Cooldown length in seconds for the bottom tip. UpdateTimer multiplies it by 1000 to
        /// compare it with millisecond differences.
        /// </summary>
        private int m_coldDownTime = 6;

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        public override void DoClose()
        {
            if(m_timerId != 0) {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
            // Pairs with the += in Init so that reopening the page does not stack a second
            // handler.
            GuoZhanMgr.Inst.m_flagUpdateCb -= OnFlagUpdate;
            base.DoClose();
        }

        /// <summary>
        /// Repeats the DoClose cleanup for when the object is destroyed without being closed. In
        /// C#, removing a delegate that is not subscribed does nothing.
        /// </summary>
        void OnDestroy()
        {
            if(m_timerId != 0) {
                TimerFactory.GetInstance().Remove(m_timerId);
            }
            GuoZhanMgr.Inst.m_flagUpdateCb -= OnFlagUpdate;
        }

        private void Init()
        {
            string[] posKeys = new string[] { "main", "middle", "out", "left", "right" };
            for (int i = 0; i < m_flagPosWords.Count; i++) {
                m_flagPosWords[i].text = LanguageManager.Instance.GetText("countryWar", posKeys[i]);
            }

            InitFlag();

            GuoZhanMgr.Inst.m_flagUpdateCb += OnFlagUpdate;
            // Sets the tip right away so it is correct before the first one-second tick.
            UpdateTimer(string.Empty);
            // Repeats every 1000 ms. UpdateTimer removes this timer itself once the cooldown has
            // ended.
            m_timerId = TimerFactory.GetInstance().CreateAndStart(1000, UpdateTimer, true);
        }

        /// <summary>
        /// The string argument is ignored. The timer shows whole seconds left, with the division
        /// truncating: if 2500 ms have passed since the last command, 6 - 2 = 4 is shown. A
        /// last-command time of zero or less counts as no cooldown.
        /// </summary>
        private void UpdateTimer(string str)
        {
            if(GuoZhanMgr.Inst.m_lastCommandTime > 0 && ServerTimerTool.ServerUtcNow - GuoZhanMgr.Inst.m_lastCommandTime < m_coldDownTime * 1000) {
                int timer = m_coldDownTime - (int)((ServerTimerTool.ServerUtcNow - GuoZhanMgr.Inst.m_lastCommandTime) / 1000);
                m_bottomTip.text = string.Format(LanguageManager.Instance.GetText("countryWar", "commandCdTip1"), timer);
            } else {
                // Reached when no command has been sent or six seconds have passed. It stops the
                // repeating timer and shows the ready text.
                TimerFactory.GetInstance().Remove(m_timerId);
                m_bottomTip.text = LanguageManager.Instance.GetText("countryWar", "commandCdTip2");
            }
        }

        /// <summary>
        /// Each block instantiates the flag prefab, parents it under its anchor at 0.8 scale, keeps
        /// the component, and gives the anchor a numeric name and the click handler. The ids are
        /// main 1, mid 2, left 3, out 4 and right 5, matching the switch in OnFlagClick.
        /// </summary>
        public void InitFlag()
        {
            var go = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(go, m_flagAnchorMain);
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_flagMain = go.GetComponent<MiniMapFlag>();
            m_flagList.Add(m_flagMain);
            m_flagAnchorMain.name = "1";
            UIEventListener.Get(m_flagAnchorMain).onClick = OnFlagClick;

            go = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(go, m_flagAnchorLeft);
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_flagLeft = go.GetComponent<MiniMapFlag>();
            m_flagList.Add(m_flagLeft);
            m_flagAnchorLeft.name = "3";
            UIEventListener.Get(m_flagAnchorLeft).onClick = OnFlagClick;

            go = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(go, m_flagAnchorRight);
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_flagRight = go.GetComponent<MiniMapFlag>();
            m_flagList.Add(m_flagRight);
            m_flagAnchorRight.name = "5";
            UIEventListener.Get(m_flagAnchorRight).onClick = OnFlagClick;

            go = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(go, m_flagAnchorMid);
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_flagMid = go.GetComponent<MiniMapFlag>();
            m_flagList.Add(m_flagMid);
            m_flagAnchorMid.name = "2";
            UIEventListener.Get(m_flagAnchorMid).onClick = OnFlagClick;

            go = UITools.CreatObj("UI/Pages/Home/MiniMapFlag");
            UITools.AddChild(go, m_flagAnchorOut);
            go.transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
            m_flagOut = go.GetComponent<MiniMapFlag>();
            m_flagList.Add(m_flagOut);
            m_flagAnchorOut.name = "4";
            UIEventListener.Get(m_flagAnchorOut).onClick = OnFlagClick;

            // All five flags start with the RED type.
            foreach (var i in m_flagList) {
                i.SetFlagType(MiniMapFlag.FlagType.RED);
            }
        }

        private void OnFlagClick(GameObject obj)
        {
            // This 3000 ms throttle is separate from the six-second countdown. A click within
            // three seconds of the last command only shows a pop-up, and nothing is sent.
            if(GuoZhanMgr.Inst.m_lastCommandTime > 0 && ServerTimerTool.ServerUtcNow - GuoZhanMgr.Inst.m_lastCommandTime < 3000) {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("countryWar", "commandTooFast"));
                return;
            }

            // The clicked object is the anchor, whose name InitFlag set to 1 through 5. int.Parse
            // throws on a name that is not numeric.
            var flagId = int.Parse(obj.name);
            // An id outside 1 to 5 falls into the default case and keeps MainFlag.
            var flagEnum = DictCountryWarFlagEnum.MainFlag;
            switch (flagId) {
                case 1:
                    flagEnum = DictCountryWarFlagEnum.MainFlag;
                    break;
                case 2:
                    flagEnum = DictCountryWarFlagEnum.MidInFlag;
                    break;
                case 3:
                    flagEnum = DictCountryWarFlagEnum.LeftFlag;
                    break;
                case 4:
                    flagEnum = DictCountryWarFlagEnum.MidOutFlag;
                    break;
                case 5:
                    flagEnum = DictCountryWarFlagEnum.RightFlag;
                    break;
                default:
                    break;
            }
            // The type is 1 when the flag belongs to the player's own country and 2 otherwise. For
            // example, clicking the left flag (id 3) when another country holds it looks up
            // command data for (2, 3).
            var commandType = 1;
            var flag = GuoZhanMgr.Inst.GetFlagById((int)flagEnum);
            if (flag.country == (int)UserManager.Instance.CurPlayer.MyCountryInfo.CountryType) {
                commandType = 1;
            } else {
                commandType = 2;
            }

            // The lookup uses the anchor id, not the enum value. If it returns null, nothing is
            // sent and the tip is not refreshed.
            var cmd = GuoZhanMgr.Inst.GetKingCommandData(commandType, flagId);
            if(cmd != null) {
                GuoZhanMgr.Inst.SendKingCommand(cmd.commandId);
                UpdateTimer(string.Empty);
            }
        }

        /// <summary>
        /// Pulls each flag's current data from GuoZhanMgr by its enum id and hands it to the
        /// matching widget. InitFlag must already have run, or the widget fields are null.
        /// </summary>
        public void OnFlagUpdate()
        {
            var flag = GuoZhanMgr.Inst.GetFlagById((int)DictCountryWarFlagEnum.MidOutFlag);
            m_flagOut.UpdateFlagInfo(flag);

            flag = GuoZhanMgr.Inst.GetFlagById((int)DictCountryWarFlagEnum.LeftFlag);
            m_flagLeft.UpdateFlagInfo(flag);

            flag = GuoZhanMgr.Inst.GetFlagById((int)DictCountryWarFlagEnum.RightFlag);
            m_flagRight.UpdateFlagInfo(flag);

            flag = GuoZhanMgr.Inst.GetFlagById((int)DictCountryWarFlagEnum.MidInFlag);
            m_flagMid.UpdateFlagInfo(flag);

            flag = GuoZhanMgr.Inst.GetFlagById((int)DictCountryWarFlagEnum.MainFlag);
            m_flagMain.UpdateFlagInfo(flag);
        }
    }
}
