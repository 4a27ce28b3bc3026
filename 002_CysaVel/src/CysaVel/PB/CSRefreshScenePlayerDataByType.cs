/*
 * Declares a protobuf-net message with one optional int, reasonProtoId, at tag 1, encoded as a
 * varint. Zero is its declared default, so a zero value is never written, and a receiver reads an
 * absent field as zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSRefreshScenePlayerDataByType")]
	public class CSRefreshScenePlayerDataByType : IExtensible {
		private int _reasonProtoId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"reasonProtoId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int reasonProtoId {
			get { return _reasonProtoId; }
			set { _reasonProtoId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
