/*
 * Pairs a long playerId with an int requestStatu under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TeamConfirmStatu")]
	public class TeamConfirmStatu : IExtensible {
		/// <summary>
		/// Long varint; small positive ids take one or two bytes.
		/// </summary>
		private long _playerId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		/// <summary>
		/// A plain varint int with no enum type, so the class accepts any value; 0 is the default
		/// and is omitted on write.
		/// </summary>
		private int _requestStatu = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"requestStatu", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int requestStatu {
			get { return _requestStatu; }
			set { _requestStatu = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
