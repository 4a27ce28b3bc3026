/*
 * Sends one titleId int as varint field 1; an id of 0 equals DefaultValue and is dropped on write,
 * so a reader sees 0 whether or not it was sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCUpdateTitle")]
	public class SCUpdateTitle : IExtensible {
		private int _titleId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"titleId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int titleId {
			get { return _titleId; }
			set { _titleId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
