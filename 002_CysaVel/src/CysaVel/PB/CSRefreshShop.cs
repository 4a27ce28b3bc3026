/*
 * Defines a protobuf-net message carrying shopType as an optional varint int at tag 1. Zero is the
 * default, so a zero shopType is omitted when writing and decodes as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSRefreshShop")]
	public class CSRefreshShop : IExtensible {
		private int _shopType = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"shopType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int shopType {
			get { return _shopType; }
			set { _shopType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
