/*
 * Carries a list of 64-bit playerFriendId values as repeated field 1. Unknown fields are preserved
 * through the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSGivePower")]
	public class CSGivePower : IExtensible {
		private readonly List<long> _playerFriendId = new List<long>();
		/// <summary>
		/// This field is repeated and not packed, so each id gets its own tag-1 entry in list
		/// order. The list is created up front and read-only, so it is never null, an empty list
		/// writes nothing, and deserializing adds ids to it.
		/// </summary>
		[ProtoMember(1, Name=@"playerFriendId", DataFormat = DataFormat.TwosComplement)]
		public List<long> playerFriendId {
			get { return _playerFriendId; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
