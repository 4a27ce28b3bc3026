/*
 * Carries one OppoVipLevel number under tag 1 of a protobuf-net message, whose Name keeps the
 * capital O. A level of 0 is the default and is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSCheckOppoVipReward")]
	public class CSCheckOppoVipReward : IExtensible {
		private int _OppoVipLevel = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"OppoVipLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int OppoVipLevel {
			get { return _OppoVipLevel; }
			set { _OppoVipLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
