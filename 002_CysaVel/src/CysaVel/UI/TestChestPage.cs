/*
 * Provides a test page that builds labelled number inputs in a grid. On confirm it sends their
 * values to the server as a CSAddObject request with classId, objectId and valNum. Opening the
 * page builds the rows and wires the confirm button; the server reply is only logged.
 */
using UnityEngine;
using CysaVel.PB;
using System.Collections.Generic;
using LitJson;
using System;
namespace CysaVel.UI
{
    public class TestChestPage : UIPage
    {
        public UIButton m_confirm;
        public UIGrid m_grid;

        Dictionary<TextChestType, int> m_textValues;
        public TestChestPage()
        {
        }

        protected override void DoOpen()
        {
            base.DoOpen();
            Init();
        }

        private void Init()
        {
            // Creates one TextInputBox row per TextChestType, starting at ClassId, while the
            // type's int value is below 3. The grid is enabled and repositioned after each row is
            // added.
            for (TextChestType type = TextChestType.ClassId; (int)type < 3; ++type)
            {
                GameObject textInputItem = UITools.CreatObj("UI/Pages/Test/TextInputBox");
                UITools.AddChild(textInputItem, m_grid.gameObject);
                textInputItem.GetComponent<TextInputBox>().Init(type);
                m_grid.enabled = true;
                m_grid.Reposition();
            }
            // NGUI's EventDelegate binds by method name, so renaming OnClickOk breaks the confirm
            // button without a compile error.
            EventDelegate onOkClickDelegate = new EventDelegate(gameObject.GetComponent<TestChestPage>(), "OnClickOk");
            m_confirm.onClick.Add(onOkClickDelegate);
        }

        public void OnClickOk()
        {
            List<Transform> grid_list = m_grid.GetChildList();
            Dictionary<TextChestType, int> textValues = new Dictionary<TextChestType, int>();
            foreach (Transform trans in grid_list)
            {
                UIInput input = trans.gameObject.GetComponentInChildren<UIInput>();
                TextInputBox textInputBox = trans.GetComponent<TextInputBox>();
                int numValue = Convert.ToInt( input.value);
                // Rows are keyed by their ChestType, so a repeated type keeps the last row's
                // value. A type with no row makes the indexer lookups below throw
                // KeyNotFoundException.
                textValues[textInputBox.ChestType] = numValue;
            }
            CSAddObject csadd = new CSAddObject();
            csadd.classId = textValues[TextChestType.ClassId];
            csadd.objectId = textValues[TextChestType.ObjectId];
            csadd.valNum = textValues[TextChestType.Number];
            NetManager.Instance.SendHttp(OpDefine.CSAddObject, csadd, OnHttpReceived, null, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void OnHttpReceived(ReceivedPacket receiveData, bool bSuccess)
        {
            // Only logs the packet dictionary; bSuccess is not consulted.
            LogFact.Inst().LogMsg(receiveData.m_packetDict.ToString());
        }

        public void OnClickCloseBtn()
        {
            Close();
        }
    }
}
