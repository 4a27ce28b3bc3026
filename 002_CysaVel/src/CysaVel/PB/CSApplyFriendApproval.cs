/*
 * Sends a list of FriendApprovalInfo entries under tag 1 as a protobuf-net message. The list is
 * get-only and never null, reading appends to it, and an empty list writes no bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSApplyFriendApproval")]
	public class CSApplyFriendApproval : IExtensible {
		private readonly List<FriendApprovalInfo> _friendApprovalInfos = new List<FriendApprovalInfo>();
		[ProtoMember(1, Name=@"friendApprovalInfos", DataFormat = DataFormat.Default)]
		public List<FriendApprovalInfo> friendApprovalInfos {
			get { return _friendApprovalInfos; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
