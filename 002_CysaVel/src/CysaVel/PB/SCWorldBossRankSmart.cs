/*
 * Pairs an int total under tag 1 with a repeated list of playerHurtRankItem messages under tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCWorldBossRankSmart")]
	public class SCWorldBossRankSmart : IExtensible {
		private int _myTotalHurt = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"myTotalHurt", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int myTotalHurt {
			get { return _myTotalHurt; }
			set { _myTotalHurt = value; }
		}
		/// <summary>
		/// Each element goes out as its own tag-2 entry in list order, and an empty list writes
		/// nothing, so any ranking order must already be set by the sender.
		/// </summary>
		private readonly List<playerHurtRankItem> _playerHurtRank = new List<playerHurtRankItem>();
		[ProtoMember(2, Name=@"playerHurtRank", DataFormat = DataFormat.Default)]
		public List<playerHurtRankItem> playerHurtRank {
			get { return _playerHurtRank; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
