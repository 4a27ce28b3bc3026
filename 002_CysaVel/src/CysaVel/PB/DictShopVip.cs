/*
 * Defines a protobuf-net message of six int fields and two string fields. On deserialization,
 * protobuf-net fills it through the public setters, and on serialization it reads the values back
 * through the getters. Every field is optional: a value equal to its DefaultValue is not written,
 * so the receiver sees the same default. Tags not declared here are kept in the extension object
 * and written back when the message is reserialized.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"DictShopVip")]
	public class DictShopVip : global::ProtoBuf.IExtensible
	{
		public DictShopVip() {}

		private int _shopVipId = default(int);
		/// <summary>
		/// Tag 1 with TwosComplement is a plain varint. For example, 300 goes out as key byte 8
		/// followed by 0xAC 0x02. Any negative value takes ten bytes.
		/// </summary>
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopVipId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopVipId
		{
			get { return _shopVipId; }
			set { _shopVipId = value; }
		}

		private int _vip = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"vip", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vip
		{
			get { return _vip; }
			set { _vip = value; }
		}

		/// <summary>
		/// Starts non-null, so reading name on a message that lacked tag 3 needs no null check. The
		/// DefaultValue matches this initial value, so an unassigned name is skipped on write.
		/// </summary>
		private string _name = string.Empty;
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"name", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string name
		{
			get { return _name; }
			set { _name = value; }
		}

		private string _description = string.Empty;
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"description", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string description
		{
			get { return _description; }
			set { _description = value; }
		}

		private int _oldPrice = default(int);
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"oldPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int oldPrice
		{
			get { return _oldPrice; }
			set { _oldPrice = value; }
		}

		private int _nowPrice = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"nowPrice", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int nowPrice
		{
			get { return _nowPrice; }
			set { _nowPrice = value; }
		}

		private int _propId = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"propId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int propId
		{
			get { return _propId; }
			set { _propId = value; }
		}

		private string _resName = string.Empty;
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"resName", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue("")]
		public string resName
		{
			get { return _resName; }
			set { _resName = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		/// <summary>
		/// Backs IExtensible. protobuf-net passes createIfMissing true when it reads a tag it does
		/// not know, which creates the store lazily. It passes false when writing, so a message
		/// with no unknown tags never allocates one.
		/// </summary>
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
