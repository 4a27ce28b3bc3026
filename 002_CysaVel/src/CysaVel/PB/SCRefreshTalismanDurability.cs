/*
 * Sends a talismanId long and a durability int as varint fields 1 and 2 for protobuf-net, with
 * unknown fields preserved through the IExtensible hook.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRefreshTalismanDurability")]
	public class SCRefreshTalismanDurability : IExtensible {
		private long _talismanId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"talismanId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long talismanId {
			get { return _talismanId; }
			set { _talismanId = value; }
		}
		/// <summary>
		/// Durability 0 equals the default and is skipped when writing; for example, durability 5
		/// encodes as tag byte 0x10 followed by 0x05.
		/// </summary>
		private int _durability = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"durability", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int durability {
			get { return _durability; }
			set { _durability = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
