/*
 * Defines a protobuf-net message carrying rebornType as an optional varint int at tag 1, omitted
 * when zero.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSTeamFubenReborn")]
	public class CSTeamFubenReborn : IExtensible {
		private int _rebornType = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"rebornType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rebornType {
			get { return _rebornType; }
			set { _rebornType = value; }
		}
		/// <summary>
		/// Compile-time constant taken from OpDefine. It is not a ProtoMember, so it is never
		/// serialized.
		/// </summary>
		public const int PID = OpDefine.CSTeamFubenReborn;
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
