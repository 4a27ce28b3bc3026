/*
 * Declares a protobuf-net message with two optional varint ints, UnionId at tag 1 and isCancel at
 * tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSSendUnionApply")]
	public class CSSendUnionApply : IExtensible {
		private int _UnionId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"UnionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int UnionId {
			get { return _UnionId; }
			set { _UnionId = value; }
		}
		/// <summary>
		/// Declared as an int rather than a bool, so any value can be sent. Zero is the default and
		/// is omitted, and the receiver reads the missing field as zero.
		/// </summary>
		private int _isCancel = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"isCancel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isCancel {
			get { return _isCancel; }
			set { _isCancel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
