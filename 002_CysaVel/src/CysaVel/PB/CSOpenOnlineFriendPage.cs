/*
 * Defines a protobuf-net message with a single optional int, isForQiecuo, at tag 1, encoded as a
 * varint.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSOpenOnlineFriendPage")]
	public class CSOpenOnlineFriendPage : IExtensible {
		/// <summary>
		/// Zero equals the declared default, so it is not written, and the receiver cannot tell
		/// zero from an absent field.
		/// </summary>
		private int _isForQiecuo = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"isForQiecuo", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isForQiecuo {
			get { return _isForQiecuo; }
			set { _isForQiecuo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
