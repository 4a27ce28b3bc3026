/*
 * Reports teamRewardLeftNum and teamRewardTotalNum alongside a list of InstPlayerFuben records;
 * field numbers 1 to 3 set the wire order protobuf-net uses.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRefreshFubenInfo")]
	public class SCRefreshFubenInfo : IExtensible {
		/// <summary>
		/// Zero matches DefaultValue, so a left count of zero is not sent and the reader keeps its
		/// own default of zero.
		/// </summary>
		private int _teamRewardLeftNum = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"teamRewardLeftNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int teamRewardLeftNum {
			get { return _teamRewardLeftNum; }
			set { _teamRewardLeftNum = value; }
		}
		private int _teamRewardTotalNum = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"teamRewardTotalNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int teamRewardTotalNum {
			get { return _teamRewardTotalNum; }
			set { _teamRewardTotalNum = value; }
		}
		/// <summary>
		/// Readonly list filled by appending during deserialization; an empty list produces no
		/// field 3 bytes.
		/// </summary>
		private readonly List<InstPlayerFuben> _fubens = new List<InstPlayerFuben>();
		[ProtoMember(3, Name=@"fubens", DataFormat = DataFormat.Default)]
		public List<InstPlayerFuben> fubens {
			get { return _fubens; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
