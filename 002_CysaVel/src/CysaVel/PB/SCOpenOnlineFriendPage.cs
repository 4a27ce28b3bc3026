/*
 * Carries a repeated list of PlayerSimpleInfo entries under field 1 of a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenOnlineFriendPage")]
	public class SCOpenOnlineFriendPage : IExtensible {
		/// <summary>
		/// Getter-only and readonly, so the list is never null and is appended to on read.
		/// </summary>
		private readonly List<PlayerSimpleInfo> _friends = new List<PlayerSimpleInfo>();
		[ProtoMember(1, Name=@"friends", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> friends {
			get { return _friends; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
