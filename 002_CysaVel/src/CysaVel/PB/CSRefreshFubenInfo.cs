/*
 * Defines a protobuf-net message carrying chapterId as an optional varint int at tag 1. A zero id
 * equals the declared default, so it is left off the wire, and a missing field reads as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSRefreshFubenInfo")]
	public class CSRefreshFubenInfo : IExtensible {
		private int _chapterId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"chapterId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int chapterId {
			get { return _chapterId; }
			set { _chapterId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
