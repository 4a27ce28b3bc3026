/*
 * Client mail operations over HTTP: listing, reading, claiming attachments and deleting. Each
 * public entry wraps the caller's callback and customData in a NetCustom and passes it to a
 * SendHttp method, and the matching Receive method casts it back from the packet's user data. On
 * success the callback gets SUCCESS_CODE and a payload that differs per call; on failure
 * LogicCommon.HandleNetError gets the packet and the NetCustom. A private helper derives the mail
 * red-dot state from a list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CysaVel.PB;
using CysaVel.UI;

namespace CysaVel
{
	public class EmailManager
	{
		/// <summary>
		/// Created lazily by Instance() without calling Init, and cleared by Release.
		/// </summary>
		private static EmailManager 	m_instance = null;

        #region Class Instance
        public static EmailManager Instance()
		{
			if (null == m_instance) 
			{
				m_instance = new EmailManager ();
			}
			return m_instance;
		}
        #endregion

        #region BaseMethod
        public static void Release()
		{
			if (m_instance != null) 
			{
				m_instance.Destory ();
			}
		
			m_instance = null;
		}
		
		// 初始化
		private void Init()
		{

		}
		
		// 释放数据
		private void Destory() 
		{

		}
        #endregion

        #region GetEmailList
        /// <summary>
        /// Public entry for the mail list; the NetCustom built here is what carries callBack and
        /// customData through to ReceiveHttpPageOpen.
        /// </summary>
        public void EmailPageOpen(LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpPageOpen(netCustom);
        }

        public void SendHttpPageOpen(NetCustom custom)
        {
            CSMailList msgBody = new CSMailList();

            // Uses NetManager's shared retry count, with ReceiveHttpPageOpen attached as the
            // handler.
            NetManager.Instance.SendHttp(OpDefine.CSMailList, msgBody,
                new HttpHandler(ReceiveHttpPageOpen), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void ReceiveHttpPageOpen(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCMailList msgBody = (SCMailList)receiveData.GetPacketBody(OpDefine.SCMailList);
                // The server's mail list is assigned into an EmailListInfo, replacing the empty
                // list its constructor made, and that wrapper is the callback payload.
                EmailListInfo listInfo = new EmailListInfo();
                listInfo.m_emailListInfo = msgBody.mailList;

                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate))(LogicCommon.SUCCESS_CODE, listInfo, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
        #endregion

        #region ReadEmail
        public void ReadEmail(long emailId, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpReadEmail(emailId, netCustom);
        }

        public void SendHttpReadEmail(long emailId, NetCustom custom)
        {
            CSMailRead msgBody = new CSMailRead();
            msgBody.mailId = emailId;

            NetManager.Instance.SendHttp(OpDefine.CSMailRead, msgBody,
                new HttpHandler(ReceiveHttpReadEmail), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void ReceiveHttpReadEmail(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                // The callback receives the whole SCMailRead body.
                SCMailRead msgBody = (SCMailRead)receiveData.GetPacketBody(OpDefine.SCMailRead);

                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate))(LogicCommon.SUCCESS_CODE, msgBody, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
        #endregion

        #region GetEmailItem
        public void GetEmailItems(List<long> emailId, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpGetItems(emailId, netCustom);
        }

        public void SendHttpGetItems(List<long> emailId, NetCustom custom)
        {
            CSMailGetAttachment msgBody = new CSMailGetAttachment();
            // All ids go into one request, so attachments from several mails are claimed together.
            msgBody.mailId.AddRange(emailId);

            NetManager.Instance.SendHttp(OpDefine.CSMailGetAttachment, msgBody,
                new HttpHandler(ReceiveHttpGetItems), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void ReceiveHttpGetItems(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                // Only the attachments field of the reply reaches the callback, not the rest of
                // the body.
                SCMailGetAttachment msgBody = (SCMailGetAttachment)receiveData.GetPacketBody(OpDefine.SCMailGetAttachment);

                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate))(LogicCommon.SUCCESS_CODE, msgBody.attachments, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
        #endregion

        #region Delete Email
        public void DeleteEmail(List<long> emailId, LogicDelegate callBack, object customData = null)
        {
            NetCustom netCustom = new NetCustom();
            netCustom.customDelegate = callBack;
            netCustom.customObj = customData;

            SendHttpDeleteEmail(emailId, netCustom);
        }

        public void SendHttpDeleteEmail(List<long> emailId, NetCustom custom)
        {
            CSDeleteMail msgBody = new CSDeleteMail();
            // All ids are deleted in one request, and the callback receives the full SCDeleteMail
            // body.
            msgBody.mailId.AddRange(emailId);

            NetManager.Instance.SendHttp(OpDefine.CSDeleteMail, msgBody,
                new HttpHandler(ReceiveHttpDeleteEmail), custom, true, true, NetManager.SEND_TYR_COUNT);
        }

        public void ReceiveHttpDeleteEmail(ReceivedPacket receiveData, bool bSuccess)
        {
            NetCustom netCustom = (NetCustom)receiveData.userCustomData;

            if (bSuccess)
            {
                SCDeleteMail msgBody = (SCDeleteMail)receiveData.GetPacketBody(OpDefine.SCDeleteMail);

                if (netCustom.customDelegate != null)
                {
                    ((LogicDelegate)(netCustom.customDelegate))(LogicCommon.SUCCESS_CODE, msgBody, netCustom.customObj);
                }
            }
            else
            {
                LogicCommon.HandleNetError(receiveData, netCustom);
            }
        }
        #endregion

        #region Update Tip Red State
        /// <summary>
        /// Shows the mail red dot when any mail is unread and hides it otherwise, including for a
        /// null info or a null list. The loop breaks at the first unread mail, and i reaching Count
        /// means none was found. Example: three mails with the second unread break at i = 1 and
        /// show; all read leave i = 3 and hide; an empty list leaves i = 0 and hides.
        /// </summary>
        private void UpdateTipRedState(EmailListInfo info)
        {
            if (null != info && null != info.m_emailListInfo)
            {
                int i;
                for (i = 0; i < info.m_emailListInfo.Count; i++)
                {
                    if (!info.m_emailListInfo[i].readState)
                    {
                        TipRedManager.Instance.SetMailTipRedState(TipRedState.Show);
                        break;
                    }
                }

                if (i >= info.m_emailListInfo.Count)
                {
                    TipRedManager.Instance.SetMailTipRedState(TipRedState.Hide);
                }
            }
            else
            {
                TipRedManager.Instance.SetMailTipRedState(TipRedState.Hide);
            }
        }
        #endregion

        #region Email Class
        /// <summary>
        /// Wrapper passed to the mail list callback; the constructor starts with an empty list so
        /// the field is non-null until it is replaced.
        /// </summary>
        public class EmailListInfo
        {
            public List<MailInfo> m_emailListInfo;

            public EmailListInfo()
            {
                m_emailListInfo = new List<MailInfo>();
            }
        }
        #endregion
    }
}
