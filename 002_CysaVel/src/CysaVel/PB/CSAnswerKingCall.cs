/*
 * Sends one answer number under tag 1 as a protobuf-net message. An answer of 0 equals the default
 * and is left out, and the reader sees 0 again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSAnswerKingCall")]
	public class CSAnswerKingCall : IExtensible {
		private int _answer = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"answer", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int answer {
			get { return _answer; }
			set { _answer = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
