/*
 * Two-field message holding a heroid and a star value as optional varint integers under tags 1 and
 * 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LimitheroSimpleData")]
	public class LimitheroSimpleData : IExtensible {
		private int _heroid = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"heroid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int heroid {
			get { return _heroid; }
			set { _heroid = value; }
		}
		private int _star = default(int);
		/// <summary>
		/// A star of 0 equals the default and is omitted, so only non-zero values cost bytes on the
		/// wire and an absent tag reads as 0.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"star", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int star {
			get { return _star; }
			set { _star = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
