/*
 * Wraps a single int PostId as protobuf field 1; a PostId of 0 matches the DefaultValue and is not
 * written, so a reader cannot tell 0 apart from absent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCPromotePlayer")]
	public class SCPromotePlayer : IExtensible {
		private int _PostId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"PostId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int PostId {
			get { return _PostId; }
			set { _PostId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
