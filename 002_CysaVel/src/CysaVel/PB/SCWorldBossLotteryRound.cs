/*
 * Carries a long time value, a rank int, a round int and a repeated list of SelectedItem messages
 * under tags 1 to 4, each optional on the wire.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCWorldBossLotteryRound")]
	public class SCWorldBossLotteryRound : IExtensible {
		/// <summary>
		/// Read as a varint long; this class fixes no unit or epoch for it.
		/// </summary>
		private long _endlotteryTime = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"endlotteryTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long endlotteryTime {
			get { return _endlotteryTime; }
			set { _endlotteryTime = value; }
		}
		private int _reachRank = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"reachRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int reachRank {
			get { return _reachRank; }
			set { _reachRank = value; }
		}
		/// <summary>
		/// Readonly and setter-free: protobuf-net adds decoded items to this same list, so
		/// deserializing into a reused instance appends to the old entries instead of replacing
		/// them.
		/// </summary>
		private readonly List<SelectedItem> _rewards = new List<SelectedItem>();
		[ProtoMember(3, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<SelectedItem> rewards {
			get { return _rewards; }
		}
		private int _round = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"round", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int round {
			get { return _round; }
			set { _round = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
