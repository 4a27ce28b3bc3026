/*
 * Maps opcodes to handlers, which subclasses register in Init through AddPacketHander. The first
 * handler added for an opcode is kept and stamped with that opcode as its packetProtoID; later
 * ones are ignored. GetPacketHandler returns null for an opcode that was never registered. Clear
 * calls Clear on each handler but leaves the map filled.
 */
using System.Collections.Generic;
using UnityEngine;

using CysaVel;
using CysaVel.PB;

namespace CysaVel
{
	public abstract class PacketHandlerFactory
	{


		protected Dictionary<OpDefineEnum, Ipacket> m_HandlerDic = new Dictionary<OpDefineEnum, Ipacket>();

		#region initalize
		public abstract bool Init();

		public Ipacket GetPacketHandler (OpDefineEnum opDefine)
		{
			if (m_HandlerDic.ContainsKey (opDefine)) 
			{
				return m_HandlerDic[opDefine];
			}
			return null;
		}

		public void RemovePacket(Ipacket pPacket)
		{
			if(null == pPacket)
			{
				return;
			}
		}

		public void Clear()
		{
			foreach (Ipacket v in m_HandlerDic.Values) 
			{
				v.Clear();
			}
		}
		#endregion

		#region packet control
		protected void AddPacketHander(OpDefineEnum nMID, Ipacket packetHander) 
		{
			if(!m_HandlerDic.ContainsKey(nMID)) 
			{
				packetHander.packetProtoID = (int)nMID;

				m_HandlerDic.Add(nMID, packetHander);
			}
		}
		#endregion
	}

}
