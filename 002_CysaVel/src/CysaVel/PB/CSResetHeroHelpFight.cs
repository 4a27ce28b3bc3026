/*
 * Declares a protobuf-net message with one optional int, heroId, at tag 1, varint-encoded. Zero is
 * the declared default, so it is omitted on write and is also what a missing field decodes to.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSResetHeroHelpFight")]
	public class CSResetHeroHelpFight : IExtensible {
		private int _heroId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"heroId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int heroId {
			get { return _heroId; }
			set { _heroId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
