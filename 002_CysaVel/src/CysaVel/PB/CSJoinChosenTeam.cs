/*
 * Protobuf-net contract CSJoinChosenTeam carrying one int, teamId, as a varint under tag 1; a
 * teamId of 0 matches the default and is left out of the encoded bytes.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSJoinChosenTeam")]
	public class CSJoinChosenTeam : IExtensible {
		private int _teamId = (int)0;
		[ProtoMember(1, IsRequired=false, Name="teamId", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int teamId {
			get { return _teamId; }
			set { _teamId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
