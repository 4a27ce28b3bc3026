/*
 * Sends a list of 64-bit talismanId values under tag 1 as a protobuf-net message. The list is
 * get-only and never null, each id is its own unpacked entry, and reading appends.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSDecomposeTalismanList")]
	public class CSDecomposeTalismanList : IExtensible {
		private readonly List<long> _talismanId = new List<long>();
		[ProtoMember(1, Name=@"talismanId", DataFormat = DataFormat.TwosComplement)]
		public List<long> talismanId {
			get { return _talismanId; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
