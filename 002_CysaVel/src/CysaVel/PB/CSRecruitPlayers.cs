/*
 * Declares a protobuf-net message with one optional varint int, GetUnionPlayers, at tag 1, stored
 * as a plain property. A zero value matches the default, so it is not written and reads back as
 * zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSRecruitPlayers")]
	public class CSRecruitPlayers : IExtensible {
		private int _GetUnionPlayers = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"GetUnionPlayers", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int GetUnionPlayers {
			get { return _GetUnionPlayers; }
			set { _GetUnionPlayers = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
