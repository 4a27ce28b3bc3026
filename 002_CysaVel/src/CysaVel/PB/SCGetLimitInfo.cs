/*
 * Protobuf-net message with two optional ints: isLimit at tag 1 and limitLevel at tag 2. Both are
 * plain varints that are omitted when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetLimitInfo")]
	public class SCGetLimitInfo : IExtensible {
		private int _isLimit = default(int);
		/// <summary>
		/// Declared as int rather than bool, so any integer can arrive; only 0 is skipped on write,
		/// and any other value is sent as is.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"isLimit", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isLimit {
			get { return _isLimit; }
			set { _isLimit = value; }
		}
		private int _limitLevel = default(int);
		/// <summary>
		/// Independent of isLimit at the wire level; a 0 here is left out and decodes the same as
		/// an absent field.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"limitLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int limitLevel {
			get { return _limitLevel; }
			set { _limitLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
