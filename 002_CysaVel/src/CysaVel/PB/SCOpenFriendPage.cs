/*
 * Returns a list of FriendRelationInfo entries and an integer maxFriendsNum in a protobuf-net
 * contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenFriendPage")]
	public class SCOpenFriendPage : IExtensible {
		/// <summary>
		/// Filled in place during deserialization, and an empty list sends nothing.
		/// </summary>
		private readonly List<FriendRelationInfo> _friends = new List<FriendRelationInfo>();
		[ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
		public List<FriendRelationInfo> friends {
			get { return _friends; }
		}
		private int _maxFriendsNum = default(int);
		/// <summary>
		/// Only a non-zero value is written, so a missing field and 0 read the same.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"maxFriendsNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxFriendsNum {
			get { return _maxFriendsNum; }
			set { _maxFriendsNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
