/*
 * Defines a protobuf-net message whose only field is UnionId, a varint int at tag 1. Because the
 * default is zero, a zero id is left out when writing, and a missing field decodes to zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSLookUnionInfo")]
	public class CSLookUnionInfo : IExtensible {
		private int _UnionId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"UnionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int UnionId {
			get { return _UnionId; }
			set { _UnionId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
