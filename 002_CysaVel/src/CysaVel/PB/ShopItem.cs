/*
 * Protobuf-net message for a shop entry with nine int fields, one long price, a bool and one
 * optional nested SingleObject, numbered 1 to 12 in declaration order. Every scalar is optional
 * and dropped when it equals its default, so zero counts, zero levels and an unsold flag cost no
 * bytes. protobuf-net fills the fields through the setters as tags arrive. It keeps unrecognised
 * tags in the extension object so they are written back unchanged.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopItem")]
	public class ShopItem : global::ProtoBuf.IExtensible
	{
		public ShopItem() {}

		private int _shopItemId = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"shopItemId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopItemId
		{
			get { return _shopItemId; }
			set { _shopItemId = value; }
		}

		private int _shopId = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"shopId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int shopId
		{
			get { return _shopId; }
			set { _shopId = value; }
		}

		/// <summary>
		/// Any int is accepted. The code places no limit on it and does not reject duplicate
		/// positions across items in a list.
		/// </summary>
		private int _position = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}

		private int _isRestrict = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isRestrict", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isRestrict
		{
			get { return _isRestrict; }
			set { _isRestrict = value; }
		}

		/// <summary>
		/// Null by default. An absent tag 5 leaves it null, so readers must check before using it.
		/// </summary>
		private SingleObject _singleObject = null;
		[global::ProtoBuf.ProtoMember(5, IsRequired = false, Name=@"singleObject", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public SingleObject singleObject
		{
			get { return _singleObject; }
			set { _singleObject = value; }
		}

		/// <summary>
		/// Tag 6 here but tag 7 in ShopActivityVipItem, which puts its list at tag 6.
		/// </summary>
		private int _costType = default(int);
		[global::ProtoBuf.ProtoMember(6, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int costType
		{
			get { return _costType; }
			set { _costType = value; }
		}

		/// <summary>
		/// A long varint. For example, 50 fits in one byte after the key byte 56 (7&lt;&lt;3);
		/// values of 128 and above need two bytes or more.
		/// </summary>
		private long _price = default(long);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long price
		{
			get { return _price; }
			set { _price = value; }
		}

		/// <summary>
		/// False is the default and is skipped on write. True encodes as key 64, then 1.
		/// </summary>
		private bool _isSelled = default(bool);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"isSelled", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isSelled
		{
			get { return _isSelled; }
			set { _isSelled = value; }
		}

		private int _titleId = default(int);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}

		/// <summary>
		/// Stored as given; nothing in this type ties it to isRestrict or to any other field.
		/// </summary>
		private int _canMaxNum = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"canMaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int canMaxNum
		{
			get { return _canMaxNum; }
			set { _canMaxNum = value; }
		}

		private int _limitMinLevel = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"limitMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int limitMinLevel
		{
			get { return _limitMinLevel; }
			set { _limitMinLevel = value; }
		}

		private int _vipMinLevel = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"vipMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipMinLevel
		{
			get { return _vipMinLevel; }
			set { _vipMinLevel = value; }
		}

		/// <summary>
		/// Holds unknown-tag data and stays null until protobuf-net meets a tag this class does not
		/// declare.
		/// </summary>
		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
