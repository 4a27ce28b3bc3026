/*
 * Edit page for the notices of a governed country. OnClickPublish opens it and calls Init with
 * KING or OFFICER, which sets both the prefilled text and which CountryManager write request
 * SendSer sends. On success, the page closes and shows a saved popup, and closing it makes the
 * main page re-read the royal notice; on failure, the page stays open.
 */
namespace CysaVel.UI
{
    using System;
    using UnityEngine;

    public class UICountryInputPage : UIPage
    {
        public UIInput m_Inptut;
        public UILabel m_BtnLb;
        /// <summary>
        /// Set only by Init; until then it holds the enum default, so Init must run before SendSer.
        /// </summary>
        private InputType m_Type;

        public void Init(InputType type)
        {
            this.m_BtnLb.text = LanguageManager.Instance.GetText("common", "OK");
            this.m_Type = type;
            switch (type)
            {
                case InputType.KING:
                    this.SetKingPage();
                    return;

                case InputType.OFFICER:
                    this.SetOfficerPage();
                    return;
            }
        }

        private void KingCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                this.Close();
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "successSave"));
            }
        }

        private void OfficalCallBack(int errorCode, object extraObj, object customObj)
        {
            if (errorCode == 0)
            {
                this.Close();
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("common", "successSave"));
            }
        }

        /// <summary>
        /// Called from the confirm button; values outside the two modes send nothing.
        /// </summary>
        public void SendSer()
        {
            switch (this.m_Type)
            {
                case InputType.KING:
                    this.SerKing();
                    return;

                case InputType.OFFICER:
                    this.SerOfficer();
                    return;
            }
        }

        private void SerKing()
        {
            // The royal notice and the officials' notice are both sent from UIInput.value.
            CountryManager.Instance.WriteHuangBang(this.m_Inptut.value, new LogicDelegate(this.KingCallBack), null);
        }

        private void SerOfficer()
        {
            CountryManager.Instance.WriteGuanBang(this.m_Inptut.value, new LogicDelegate(this.OfficalCallBack), null);
        }

        /// <summary>
        /// Expects a Governed state and a non-null HuangBang. When the notice is empty, it shows a
        /// prompt text instead of the notice.
        /// </summary>
        private void SetKingPage()
        {
            CountryState_Governed governed = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Governed;
            this.m_Inptut.label.text = !governed.HuangBang.Equals(string.Empty) ? governed.HuangBang : LanguageManager.Instance.GetText("country", "clickHuangBangToEdit");
        }

        /// <summary>
        /// The same as SetKingPage, but for GuanBang and its own prompt text.
        /// </summary>
        private void SetOfficerPage()
        {
            CountryState_Governed governed = CountryManager.Instance.CurCountryInfo.CurCountryState as CountryState_Governed;
            this.m_Inptut.label.text = !governed.GuanBang.Equals(string.Empty) ? governed.GuanBang : LanguageManager.Instance.GetText("country", "clickGuanBangToEdit");
        }

        public enum InputType
        {
            KING,
            OFFICER
        }
    }
}
