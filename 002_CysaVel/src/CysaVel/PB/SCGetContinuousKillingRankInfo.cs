/*
 * Protobuf-net message with a repeated PlayerRankItem list at tag 1 and an int myRank at tag 2;
 * the two are independent optional parts of the reply.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetContinuousKillingRankInfo")]
	public class SCGetContinuousKillingRankInfo : IExtensible {
		/// <summary>
		/// Cannot be replaced, only filled; deserialization appends into this instance, so an empty
		/// message yields an empty list rather than null.
		/// </summary>
		private readonly List<PlayerRankItem> _rankInfo = new List<PlayerRankItem>();
		[ProtoMember(1, Name=@"rankInfo", DataFormat = DataFormat.Default)]
		public List<PlayerRankItem> rankInfo {
			get { return _rankInfo; }
		}
		private int _myRank = default(int);
		/// <summary>
		/// 0 equals the DefaultValue and is not emitted, so a receiver cannot distinguish a sent 0
		/// from an absent field.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"myRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int myRank {
			get { return _myRank; }
			set { _myRank = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
