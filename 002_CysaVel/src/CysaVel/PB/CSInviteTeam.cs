/*
 * Protobuf-net contract CSInviteTeam carrying one long, playerId, under tag 1.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSInviteTeam")]
	public class CSInviteTeam : IExtensible {
		/// <summary>
		/// Written as a varint, so a negative id takes ten bytes; 0 equals DefaultValue and is not
		/// written.
		/// </summary>
		private long _playerId = default(long);
		[ProtoMember(1, IsRequired=false, Name="playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
