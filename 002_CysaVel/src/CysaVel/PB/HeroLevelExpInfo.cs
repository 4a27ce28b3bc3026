/*
 * Protobuf-net message of three int fields, each optional and sent as a plain varint. Zero values
 * are not written, and unknown tags survive in the extension object.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"HeroLevelExpInfo")]
	public class HeroLevelExpInfo : global::ProtoBuf.IExtensible
	{
		public HeroLevelExpInfo() {}

		private int _heroId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"heroId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroId
		{
			get { return _heroId; }
			set { _heroId = value; }
		}

		private int _heroLevel = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"heroLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroLevel
		{
			get { return _heroLevel; }
			set { _heroLevel = value; }
		}

		/// <summary>
		/// Encoded as TwosComplement. Values up to 127 take one byte, and 128 takes two (0x80
		/// 0x01). A negative value is sign-extended to ten bytes.
		/// </summary>
		private int _heroExp = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"heroExp", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int heroExp
		{
			get { return _heroExp; }
			set { _heroExp = value; }
		}

		/// <summary>
		/// Stays null unless protobuf-net meets a tag this class does not declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
