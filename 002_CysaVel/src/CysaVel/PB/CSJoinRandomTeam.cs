/*
 * Protobuf-net contract CSJoinRandomTeam carrying one int, fubenId, under tag 1. It is encoded as
 * a varint, so fubenId 300 becomes 0x08 0xAC 0x02, and 0 is not written.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSJoinRandomTeam")]
	public class CSJoinRandomTeam : IExtensible {
		private int _fubenId = (int)0;
		[ProtoMember(1, IsRequired=false, Name="fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
