/*
 * Sends the beforePlayerIds list under tag 1 as a protobuf-net message. The list is get-only and
 * never null, each id goes out as its own unpacked varint, and reading appends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSChangeOtherPlayers")]
	public class CSChangeOtherPlayers : IExtensible {
		private readonly List<long> _beforePlayerIds = new List<long>();
		[ProtoMember(1, Name=@"beforePlayerIds", DataFormat = DataFormat.TwosComplement)]
		public List<long> beforePlayerIds {
			get { return _beforePlayerIds; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
