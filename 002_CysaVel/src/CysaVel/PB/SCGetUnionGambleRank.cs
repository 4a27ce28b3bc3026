/*
 * Carries a ranked list of PlayerRankItem entries and two integers, myRank and myBest, as a
 * protobuf-net contract. The list is filled in place when a message is read. Each integer is
 * written only when it is non-zero. Fields this contract does not declare are kept in the
 * extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetUnionGambleRank")]
	public class SCGetUnionGambleRank : IExtensible {
		/// <summary>
		/// The list is readonly and getter-only, so deserialization appends into this instance and
		/// rankList is never null. An empty list writes no bytes.
		/// </summary>
		private readonly List<PlayerRankItem> _rankList = new List<PlayerRankItem>();
		[ProtoMember(1, Name=@"rankList", DataFormat = DataFormat.Default)]
		public List<PlayerRankItem> rankList {
			get { return _rankList; }
		}
		private int _myRank = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"myRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int myRank {
			get { return _myRank; }
			set { _myRank = value; }
		}
		private int _myBest = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"myBest", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int myBest {
			get { return _myBest; }
			set { _myBest = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
