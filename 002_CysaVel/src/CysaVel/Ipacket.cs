/*
 * Tracks one outstanding request and dispatches its reply. RequestRecieveIimeOutHandler stores the
 * sent proto id, the payload and an optional callback. It also starts a timeout event, can open a
 * connecting tip, and stamps the server time. When the reply arrives, RecieveHandler undoes that
 * state and then runs Execute through Execute0, which hands the packet to the callback once. If
 * the timer fires first, TimeOut reports it and either calls the callback with null and false or
 * shows a yes/no box whose answer resends or relogs. Clear drops the request without dispatching
 * anything.
 */
namespace CysaVel
{
    using Battle.Engine;
    using CysaVel.PB;
    using System;
    using UnityEngine;

    public class Ipacket
    {
        /// <summary>
        /// Reply proto id. It is read by the TimeOut log and passed as the expected reply id when
        /// ReSendData sends again.
        /// </summary>
        public int packetProtoID;
        /// <summary>
        /// Handle of the pending timer. Each path that ends a request deletes it and then nulls it.
        /// </summary>
        protected Battle.Engine.TimeEnentHandler timeOutEvent;
        /// <summary>
        /// Server UTC stamped at send time; SlowNetWorkMsg gets it together with the proto id on
        /// reply or timeout.
        /// </summary>
        private long m_requestTime;
        /// <summary>
        /// Yes/no box created by TimeOut; a later reply or Clear destroys it.
        /// </summary>
        private GameObject page;
        /// <summary>
        /// One-shot callback; Execute0 and TimeOut null it before invoking it.
        /// </summary>
        protected PacketHandler packetHandler;
        protected int sendProtoID;
        /// <summary>
        /// Kept so ReSendData can send the same payload again.
        /// </summary>
        protected object sendData;
        /// <summary>
        /// True only while this request has the connecting tip open, so the tip is closed only by
        /// the request that opened it.
        /// </summary>
        protected bool isShowMask;

        public void RecieveHandler(object ipacket)
        {
            // Latency is reported as a loading delay only for requests that showed the tip.
            if (this.isShowMask)
            {
                MainSocketController.Instance.connectTips.CloseNetConnetingTip();
                NetStatFact.Instance.SlowNetWorkMsg(this.sendProtoID, this.m_requestTime, SlowNetWorkWay.NETWORKTYPE.loading);
            }
            // State is reset before Execute0 runs, so a request started on this instance from
            // inside Execute or the callback keeps its fields.
            this.sendProtoID = 0;
            this.sendData = null;
            this.isShowMask = false;
            this.m_requestTime = 0L;
            // A reply makes any pending resend prompt moot.
            if (this.page != null)
            {
                UnityEngine.Object.Destroy(this.page);
            }
            this.page = null;
            // Deleting the timer stops TimeOut from firing after a reply has already been handled.
            if (this.timeOutEvent != null)
            {
                SceneManager.Instance.sceneTimeEventManger.Delete(this.timeOutEvent);
            }
            this.timeOutEvent = null;
            // On a null packet the state is still cleared, but neither Execute nor the callback
            // runs; only an error is logged.
            if (ipacket != null)
            {
                this.Execute0(ipacket);
            }
            else
            {
                LogFact.Inst().LogError("服务器 传过来的 数据包是空的");
            }
        }

        /// <summary>
        /// Runs Execute first, then lets a stored callback override the result. For example, if
        /// Execute returns 1 and the callback returns 0, the result is 0.
        /// </summary>
        private uint Execute0(object ipacket)
        {
            uint result = this.Execute(ipacket);
            if (this.packetHandler != null)
            {
                PacketHandler handler = this.packetHandler;
                // The field is nulled before the call so the callback runs at most once, even if
                // it starts a new request.
                this.packetHandler = null;
                return handler(ipacket, true);
            }
            return result;
        }

        /// <summary>
        /// Default result is 1. Overrides return either 0 or this base value.
        /// </summary>
        public virtual uint Execute(object ipacket)
        {
            return 1;
        }

        /// <summary>
        /// Call once per send. It replaces any earlier callback and payload and restarts the
        /// timeout.
        /// </summary>
        public void RequestRecieveIimeOutHandler(int protoId, object msg, PacketHandler excuteEnent = null, bool _isShowMask = false)
        {
            this.sendProtoID = protoId;
            this.sendData = msg;
            this.packetHandler = excuteEnent;
            if (this.timeOutEvent != null)
            {
                SceneManager.Instance.sceneTimeEventManger.Delete(this.timeOutEvent);
            }
            SceneManager.Instance.Update();
            // Schedules TimeOut with a delay argument of 10.0.
            this.timeOutEvent = SceneManager.Instance.sceneTimeEventManger.CreateEvent(new Battle.Engine.EventCallback(this.TimeOut), 10.0);
            // A tip left open by an earlier request is closed before the flag is overwritten;
            // otherwise no later path would close it.
            if (this.isShowMask)
            {
                MainSocketController.Instance.connectTips.CloseNetConnetingTip();
            }
            this.isShowMask = _isShowMask;
            if (this.isShowMask)
            {
                MainSocketController.Instance.connectTips.CreatNetConnectingTip();
            }
            this.m_requestTime = ServerTimerTool.ServerUtcNow;
        }

        /// <summary>
        /// Fires when no reply arrived in time. It reports and clears the socket statistics for the
        /// proto id, closes the tip and removes the entry from the send dictionary.
        /// </summary>
        protected virtual void TimeOut()
        {
            NetStatFact.Instance.SlowNetWorkMsg(this.sendProtoID, this.m_requestTime, SlowNetWorkWay.NETWORKTYPE.socketOutTime);
            NetStatFact.Instance.Clear(NetStatImpl.GrpType.SOCKET, this.sendProtoID);
            if (this.isShowMask)
            {
                MainSocketController.Instance.connectTips.CloseNetConnetingTip();
            }
            MainSocketController.Instance.RemoveSendPacketDict(this.sendProtoID);
            if (this.packetHandler != null)
            {
                PacketHandler handler = this.packetHandler;
                this.packetHandler = null;
                // The callback sees a null packet with success false.
                handler(null, false);
            }
            else
            {
                // With no callback, the user chooses between resending and relogging; the box is
                // kept in page so a late reply or Clear removes it.
                this.page = MonoInstance<CysaVel.UI.TipsMananger>.Instance.CreatYesAndNoBox(LanguageManager.Instance.GetText("net", "netReConnect"), LanguageManager.Instance.GetText("net", "netReLogin"), LanguageManager.Instance.GetText("scene", "sendDataError"), LanguageManager.Instance.GetText("common", "notice"), new CysaVel.UI.BoxManager.BoxDel(this.ReSendData), false);
                UnityEngine.Debug.LogError("send " + ((OpDefineEnum) this.sendProtoID) + " msg ,can not recieve " + ((OpDefineEnum) this.packetProtoID) + " ret msg. resend?");
            }
        }

        /// <summary>
        /// ok resends the stored proto id, data, reply id and mask flag; any other answer relogs.
        /// Because the box only appears when no callback was stored, the handler passed here is
        /// null unless a new one has been set since.
        /// </summary>
        private void ReSendData(bool ok)
        {
            if (ok)
            {
                MainSocketController.Instance.Send(this.sendProtoID, this.sendData, this.packetProtoID, this.packetHandler, this.isShowMask, false);
            }
            else
            {
                ReloginTools.GameRelogin();
            }
        }

        /// <summary>
        /// Reads 0 after a reply and -1 after Clear.
        /// </summary>
        public int SendProtoId
        {
            get
            {
                return this.sendProtoID;
            }
        }

        /// <summary>
        /// Abandons the request with no dispatch and no latency report, and leaves m_requestTime as
        /// it is.
        /// </summary>
        internal void Clear()
        {
            this.sendProtoID = -1;
            this.sendData = null;
            this.packetHandler = null;
            if (this.isShowMask)
            {
                MainSocketController.Instance.connectTips.CloseNetConnetingTip();
            }
            this.isShowMask = false;
            if (this.timeOutEvent != null)
            {
                SceneManager.Instance.sceneTimeEventManger.Delete(this.timeOutEvent);
            }
            this.timeOutEvent = null;
            if (this.page != null)
            {
                UnityEngine.Object.Destroy(this.page);
            }
            this.page = null;
        }

        /// <summary>
        /// success is true with the reply when called from Execute0, and false with null when
        /// called from TimeOut. The return value replaces Execute's result only in Execute0.
        /// </summary>
        public delegate uint PacketHandler(object ipacket, bool success);
    }
}
