/*
 * Returns a repeated list of PlayerSimpleInfo as field 1. The list is created once and never
 * replaced; decoding appends to it, and zero entries encode to nothing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCSearchFriend")]
	public class SCSearchFriend : IExtensible {
		private readonly List<PlayerSimpleInfo> _player = new List<PlayerSimpleInfo>();
		[ProtoMember(1, Name=@"player", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> player {
			get { return _player; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
