/*
 * Sends a list of playerId values together with a checkId number as a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSAgreeApply")]
	public class CSAgreeApply : IExtensible {
		/// <summary>
		/// Never null and get-only. Because the member sets no packed encoding, each id goes out as
		/// its own tag-1 entry, and reading appends to this list.
		/// </summary>
		private readonly List<long> _playerId = new List<long>();
		[ProtoMember(1, Name=@"playerId", DataFormat = DataFormat.TwosComplement)]
		public List<long> playerId {
			get { return _playerId; }
		}
		private int _checkId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"checkId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int checkId {
			get { return _checkId; }
			set { _checkId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
