/*
 * Protobuf-net message for a shop entry: ten int or long scalars, a bool, one optional nested
 * SingleObject and a repeated SingleObject list. Its first five tags match ShopItem. The list at
 * tag 6, however, shifts costType through vipMinLevel to tags 7 to 13, one higher than in
 * ShopItem, so the two types decode differently from tag 6 onward. All scalars are optional and
 * omitted at their defaults, and unknown tags are kept in the extension object.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopActivityVipItem")]
	public class ShopActivityVipItem : global::ProtoBuf.IExtensible
	{
		public ShopActivityVipItem() {}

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

		private int _position = default(int);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"position", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int position
		{
			get { return _position; }
			set { _position = value; }
		}

		/// <summary>
		/// An int, not a bool, so any integer value round-trips. Zero is the value left off the
		/// wire.
		/// </summary>
		private int _isRestrict = default(int);
		[global::ProtoBuf.ProtoMember(4, IsRequired = false, Name=@"isRestrict", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isRestrict
		{
			get { return _isRestrict; }
			set { _isRestrict = value; }
		}

		/// <summary>
		/// A single nested object, separate from the list below. It stays null unless tag 5 arrives
		/// or a caller assigns it, and a null value writes nothing.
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
		/// Repeated tag 6, read-only and pre-allocated. Decoding appends SingleObject entries in
		/// wire order, and an absent tag leaves the list empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleObject> _singleObjectItem = new global::System.Collections.Generic.List<SingleObject>();
		[global::ProtoBuf.ProtoMember(6, Name=@"singleObjectItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleObject> singleObjectItem
		{
			get { return _singleObjectItem; }
		}

		private int _costType = default(int);
		[global::ProtoBuf.ProtoMember(7, IsRequired = false, Name=@"costType", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int costType
		{
			get { return _costType; }
			set { _costType = value; }
		}

		/// <summary>
		/// A long varint. For example, 1000 encodes as key byte 64 followed by 0xE8 0x07. Negative
		/// prices take ten bytes.
		/// </summary>
		private long _price = default(long);
		[global::ProtoBuf.ProtoMember(8, IsRequired = false, Name=@"price", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long price
		{
			get { return _price; }
			set { _price = value; }
		}

		/// <summary>
		/// With the default format, true goes out as varint 1. False matches the default and is not
		/// written, so false and absent read back the same.
		/// </summary>
		private bool _isSelled = default(bool);
		[global::ProtoBuf.ProtoMember(9, IsRequired = false, Name=@"isSelled", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(default(bool))]
		public bool isSelled
		{
			get { return _isSelled; }
			set { _isSelled = value; }
		}

		private int _titleId = default(int);
		[global::ProtoBuf.ProtoMember(10, IsRequired = false, Name=@"titleId", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int titleId
		{
			get { return _titleId; }
			set { _titleId = value; }
		}

		private int _canMaxNum = default(int);
		[global::ProtoBuf.ProtoMember(11, IsRequired = false, Name=@"canMaxNum", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int canMaxNum
		{
			get { return _canMaxNum; }
			set { _canMaxNum = value; }
		}

		private int _limitMinLevel = default(int);
		[global::ProtoBuf.ProtoMember(12, IsRequired = false, Name=@"limitMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int limitMinLevel
		{
			get { return _limitMinLevel; }
			set { _limitMinLevel = value; }
		}

		/// <summary>
		/// Tag 13 still fits a one-byte key (13&lt;&lt;3 = 104), as do all tags here, since none
		/// exceeds 15.
		/// </summary>
		private int _vipMinLevel = default(int);
		[global::ProtoBuf.ProtoMember(13, IsRequired = false, Name=@"vipMinLevel", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int vipMinLevel
		{
			get { return _vipMinLevel; }
			set { _vipMinLevel = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
