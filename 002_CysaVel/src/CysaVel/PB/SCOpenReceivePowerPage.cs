/*
 * Combines a list of FriendRelationInfo entries with three integer counters in a protobuf-net
 * contract. The counters are independent optional fields, each omitted when 0, so the contract
 * itself does not enforce any relation between curReceiveTimes and maxReceiveTimes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenReceivePowerPage")]
	public class SCOpenReceivePowerPage : IExtensible {
		/// <summary>
		/// Repeated field 1, appended into this fixed list on deserialization. An empty list writes
		/// no bytes.
		/// </summary>
		private readonly List<FriendRelationInfo> _friendReceivePowers = new List<FriendRelationInfo>();
		[ProtoMember(1, Name=@"friendReceivePowers", DataFormat = DataFormat.Default)]
		public List<FriendRelationInfo> friendReceivePowers {
			get { return _friendReceivePowers; }
		}
		private int _curReceiveTimes = default(int);
		/// <summary>
		/// Plain varint int. 0 is both its default and its value when absent.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"curReceiveTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int curReceiveTimes {
			get { return _curReceiveTimes; }
			set { _curReceiveTimes = value; }
		}
		private int _maxReceiveTimes = default(int);
		/// <summary>
		/// Not compared with curReceiveTimes here. A 0 is never written.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"maxReceiveTimes", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxReceiveTimes {
			get { return _maxReceiveTimes; }
			set { _maxReceiveTimes = value; }
		}
		private int _friendGivePowerUnit = default(int);
		/// <summary>
		/// Follows the same omission rule: an unset value reads back as 0.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"friendGivePowerUnit", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int friendGivePowerUnit {
			get { return _friendGivePowerUnit; }
			set { _friendGivePowerUnit = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
