/*
 * Sends one countryType integer as protobuf field 1. Unknown fields survive a read-then-write
 * cycle because they are stored in the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSGetArenaRankInfo")]
	public class CSGetArenaRankInfo : IExtensible {
		private int _countryType = default(int);
		/// <summary>
		/// Not required and defaulted to 0, so a countryType of 0 is left off the wire and a
		/// missing field reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"countryType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int countryType {
			get { return _countryType; }
			set { _countryType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
