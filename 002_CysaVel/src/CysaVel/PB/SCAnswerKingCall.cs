/*
 * Carries a lineId and a sceneId, both optional 32-bit varints under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCAnswerKingCall")]
	public class SCAnswerKingCall : IExtensible {
		private int _lineId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"lineId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int lineId {
			get { return _lineId; }
			set { _lineId = value; }
		}
		private int _sceneId = default(int);
		/// <summary>
		/// sceneId 0 is the default and is not written. A reader of an empty message gets lineId 0
		/// and sceneId 0.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"sceneId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int sceneId {
			get { return _sceneId; }
			set { _sceneId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
