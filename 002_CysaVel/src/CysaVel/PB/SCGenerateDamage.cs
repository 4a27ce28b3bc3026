/*
 * Protobuf-net message with one optional int, damagePositionId, at tag 1, plus an extension store
 * for unrecognized fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGenerateDamage")]
	public class SCGenerateDamage : IExtensible {
		private int _damagePositionId = default(int);
		/// <summary>
		/// Encoded as a plain varint; 0 equals the DefaultValue and is never written, so an id of 0
		/// cannot be told apart from a missing field.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"damagePositionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int damagePositionId {
			get { return _damagePositionId; }
			set { _damagePositionId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
