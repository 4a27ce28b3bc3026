/*
 * Names one playerFriendId, a 64-bit number under tag 1, in a protobuf-net message. An id of 0 is
 * the default, is not written, and reads back as 0.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSDeleteFriend")]
	public class CSDeleteFriend : IExtensible {
		private long _playerFriendId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"playerFriendId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerFriendId {
			get { return _playerFriendId; }
			set { _playerFriendId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
