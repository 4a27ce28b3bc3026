/*
 * Holds one optional integer named type under tag 1. Unknown fields survive a round trip through
 * the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSGetUnionGambleRank")]
	public class CSGetUnionGambleRank : IExtensible {
		private int _type = default(int);
		/// <summary>
		/// With default 0, a type of 0 is omitted on write, and a reader cannot tell 0 from an
		/// absent field.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int type {
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
