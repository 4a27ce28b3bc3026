/*
 * Defines a protobuf-net message carrying playerId as an optional int at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSOpenPlayerInfo")]
	public class CSOpenPlayerInfo : IExtensible {
		/// <summary>
		/// Stored as a 32-bit varint. Zero is the default and is omitted on write, and a negative
		/// value takes ten bytes on the wire.
		/// </summary>
		private int _playerId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
