/*
 * Holds one nested TeamRoomInfo, myTeam, as protobuf-net field 1.
 */
namespace CysaVel.PB {
	using System;
	using global::System.Collections.Generic;
	using ProtoBuf;
	using ProtoBuf.Meta;

	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"SCMyTeamInfo")]
	public class SCMyTeamInfo : global::ProtoBuf.IExtensible
	{
		/// <summary>
		/// Null is the default: a null myTeam writes nothing and an absent field 1 leaves it null,
		/// so callers must check it before reading its members.
		/// </summary>
		private TeamRoomInfo _myTeam;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"myTeam", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(TeamRoomInfo))]
		public TeamRoomInfo myTeam
		{
			get { return _myTeam; }
			set { _myTeam = value; }
		}
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
}
