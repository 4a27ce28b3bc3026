/*
 * Pairs an index with an integer isFinished flag, both optional fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"FubenTarget")]
	public class FubenTarget : IExtensible {
		private int _index = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int index {
			get { return _index; }
			set { _index = value; }
		}
		/// <summary>
		/// isFinished is an int rather than a bool, so any value can arrive. 0 is omitted on the
		/// wire and is also what an absent field reads back as.
		/// </summary>
		private int _isFinished = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"isFinished", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isFinished {
			get { return _isFinished; }
			set { _isFinished = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
