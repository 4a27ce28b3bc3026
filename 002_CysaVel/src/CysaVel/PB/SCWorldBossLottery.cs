/*
 * Carries one int count under tag 1 and nothing else.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCWorldBossLottery")]
	public class SCWorldBossLottery : IExtensible {
		private int _count = default(int);
		/// <summary>
		/// TwosComplement is a plain varint: 300 takes two bytes after the tag, 0 is left off as
		/// the default, and any negative count takes ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"count", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int count {
			get { return _count; }
			set { _count = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
