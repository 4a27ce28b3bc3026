/*
 * Protobuf-net message carrying three separate int ranks, levelRank, fightPowerRank and arenaRank,
 * at tags 1 to 3. Each is optional and written only when non-zero, so a reply may hold any subset
 * of them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetPlayerDetailRankInfos")]
	public class SCGetPlayerDetailRankInfos : IExtensible {
		private int _levelRank = default(int);
		/// <summary>
		/// TwosComplement varint; 0 is the DefaultValue and is omitted, so a decoded 0 covers both
		/// a sent 0 and a missing tag.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"levelRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int levelRank {
			get { return _levelRank; }
			set { _levelRank = value; }
		}
		private int _fightPowerRank = default(int);
		/// <summary>
		/// Encoded and defaulted the same way as levelRank, but independent of it; setting one rank
		/// never affects the others.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"fightPowerRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int fightPowerRank {
			get { return _fightPowerRank; }
			set { _fightPowerRank = value; }
		}
		private int _arenaRank = default(int);
		/// <summary>
		/// A zero arenaRank is not written; a negative value would take ten bytes as a
		/// TwosComplement varint.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"arenaRank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int arenaRank {
			get { return _arenaRank; }
			set { _arenaRank = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
