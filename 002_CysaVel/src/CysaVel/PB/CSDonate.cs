/*
 * Defines the CSDonate protobuf-net contract, which carries two optional integers, DonateId and
 * DonateType. Any fields this class does not declare are kept in the extension object, so they
 * survive being read and written again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSDonate")]
	public class CSDonate : IExtensible {
		private int _DonateId = default(int);
		/// <summary>
		/// This field is not required and has a declared default of 0. A DonateId of 0 is therefore
		/// left off the wire, and a message without the field reads back as 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"DonateId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int DonateId {
			get { return _DonateId; }
			set { _DonateId = value; }
		}
		private int _DonateType = default(int);
		/// <summary>
		/// Field 2 is written as a plain varint. A negative DonateType would sign-extend and take
		/// ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"DonateType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int DonateType {
			get { return _DonateType; }
			set { _DonateType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
