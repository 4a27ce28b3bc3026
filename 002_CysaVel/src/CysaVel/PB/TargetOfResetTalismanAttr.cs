/*
 * Carries one int attrId under tag 1; an id of 0 is the default and is left off the wire, so it
 * reads back as 0 either way.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TargetOfResetTalismanAttr")]
	public class TargetOfResetTalismanAttr : IExtensible {
		private int _attrId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"attrId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int attrId {
			get { return _attrId; }
			set { _attrId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
