/*
 * Declares a protobuf-net message holding a readonly, get-only list of FriendApplyInfo submessages
 * at tag 1. Reads append into the list, and each entry is written as its own length-delimited
 * field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSSendApply")]
	public class CSSendApply : IExtensible {
		private readonly List<FriendApplyInfo> _applyPlayers = new List<FriendApplyInfo>();
		[ProtoMember(1, Name=@"applyPlayers", DataFormat = DataFormat.Default)]
		public List<FriendApplyInfo> applyPlayers {
			get { return _applyPlayers; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
