/*
 * Protobuf-net message of three optional int fields at tags 1 to 3. Each is a varint left out when
 * zero, so a receiver cannot tell zero from absent: both read back as 0.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"GambleInfo")]
	public class GambleInfo : global::ProtoBuf.IExtensible
	{
		public GambleInfo() {}

		private int _gambleId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"gambleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int gambleId
		{
			get { return _gambleId; }
			set { _gambleId = value; }
		}

		/// <summary>
		/// Tags 1 to 15 use a single key byte. Tag 2 with value 5 therefore costs two bytes: key
		/// 16, then 5.
		/// </summary>
		private int _freeCd = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"freeCd", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int freeCd
		{
			get { return _freeCd; }
			set { _freeCd = value; }
		}

		private int _freeCount = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"freeCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int freeCount
		{
			get { return _freeCount; }
			set { _freeCount = value; }
		}

		/// <summary>
		/// Created only when an unknown tag arrives; it stays null otherwise.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
