/*
 * Protobuf-net contracts for an empty CSInvitableTeamPlayers message and an SCInvitableTeamPlayers
 * message that carries two repeated PlayerSimpleInfo fields, friends and union.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSInvitableTeamPlayers")]
	public class CSInvitableTeamPlayers : IExtensible {
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCInvitableTeamPlayers")]
	public class SCInvitableTeamPlayers : IExtensible {
		/// <summary>
		/// The list is read-only and created with the object, so it is never null. Callers add
		/// items instead of replacing the list, and decoding appends each tag 1 entry to it. An
		/// empty list writes nothing.
		/// </summary>
		private readonly List<PlayerSimpleInfo> _friends = new List<PlayerSimpleInfo>();
		[ProtoMember(1, Name="friends", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> friends {
			get { return _friends; }
		}
		private readonly List<PlayerSimpleInfo> _union = new List<PlayerSimpleInfo>();
		[ProtoMember(2, Name="union", DataFormat = DataFormat.Default)]
		public List<PlayerSimpleInfo> union {
			get { return _union; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
