/*
 * Popup that unlocks a hero's treasure slot. TalismanManager.unLockMaterial is read as a pair:
 * index 0 is the material goods id and index 1 is the amount needed. Init fills the labels and
 * keeps the hero id and close callback. OnLockClick checks the owned count, then sends
 * CSUnlockTalisman. A successful reply records the hero as unlocked, hides the popup and runs the
 * callback.
 */
using System;
using System.Linq;
using CysaVel;
using UnityEngine;
using CysaVel.UI;
using CysaVel.PB;


namespace CysaVel
{
    public class TalismanLock : MonoBehaviour
    {
        public UILabel nameLabel;
        public UILabel costLabel;
        public UILabel btnLabel;
        public CysaVel.UI.BackpackIcon icon;
        int heroId;
        Action onUnlockClose;
        int materialGoodId;

        public void OnLockClick()
        {
            int pro = GoodsManager.Instance.GetGoodsNum(materialGoodId);
            int need = TalismanManager.Instance.unLockMaterial[1];
            // Checked again here because the owned count may have changed since Init drew the
            // label; on a shortfall a message is shown and nothing is sent.
            if (pro < need)
            {
                BoxManager.intance.CreatPopMsgBox(LanguageManager.Instance.GetText("Talisman", "noMaterial"));
                return;
            }

            SendHttpRequestUnlock();
        }

        void OnUnlockCallback(int heroId)
        {
            gameObject.SetActive(false);
            LogFact.Inst().LogMsg("TalismanLock 解锁成功！");
            if (onUnlockClose != null)
            {
                onUnlockClose();
            }
        }

        public void OnCloseAction()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// Init must run before OnLockClick, which reads heroId and materialGoodId set here. An
        /// empty material list logs an error and closes the popup without setting any field.
        /// </summary>
        public void Init(int _heroId,Action _onUnlockClose)
        {
            if (TalismanManager.Instance.unLockMaterial.Count == 0)
            {
                LogFact.Inst().LogError("服务器没有传递宝物解锁的材料信息！");
                OnCloseAction();
                return;
            }

            btnLabel.text = LanguageManager.Instance.GetText("Talisman","unlock");

            heroId = _heroId;
            onUnlockClose = _onUnlockClose;
            materialGoodId = TalismanManager.Instance.unLockMaterial[0];
            DictGoods.Model config = DictDataManager.Instance.dictGoods.GetModel(materialGoodId);

            // Without a goods config, the labels and icon keep whatever they showed before.
            if (config != null)
            {
                nameLabel.text = config.goodsName;
                int pro = GoodsManager.Instance.GetGoodsNum(materialGoodId);
                string proString = pro.ToString();
                // Example: owning 3 with 5 needed shows 3/5 with the 3 wrapped in colour markup,
                // while owning 5 or more shows the count plain.
                if (pro < TalismanManager.Instance.unLockMaterial[1])
                {
                    proString = "[ff0000]" + proString + "[-]";
                }
                costLabel.text = proString + "/" + TalismanManager.Instance.unLockMaterial[1];
                icon.Init(materialGoodId, false, true, null);
            }
        }

        void SendHttpRequestUnlock()
        {
            CSUnlockTalisman body = new CSUnlockTalisman();
            body.heroId = heroId;
            NetManager.Instance.SendHttp(OpDefine.CSUnlockTalisman, body,
                                         new HttpHandler(OnUnlockEventCallBack));
        }

        void OnUnlockEventCallBack(ReceivedPacket receiveData, bool bSuccess)
        {
            if (bSuccess)
            {
                SCUnlockTalisman data = (SCUnlockTalisman) receiveData.GetPacketBody(OpDefine.SCUnlockTalisman);
                if (data != null)
                {
                    // The Contains guard keeps a hero id from being listed twice in
                    // unlockHeroList.
                    if (!TalismanManager.Instance.unlockHeroList.Contains(data.heroId))
                    {
                        TalismanManager.Instance.unlockHeroList.Add(data.heroId);
                    }
                    OnUnlockCallback(data.heroId);
                    return;
                }
            }

            // Reached both on a failed request and on a success whose body is not an
            // SCUnlockTalisman; the popup then stays open and the callback does not run.
            LogFact.Inst().LogError("UINetTalisman 解锁失败！");
        }
    }
}
