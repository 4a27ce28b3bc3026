/*
 * Protobuf-net message wrapping an optional nested DictShopVip, an int isBuy and a repeated
 * SingleObject list. The nested message is null unless tag 1 arrives, and the int is skipped at
 * zero. The list is pre-allocated and appended to in wire order.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"ShopVipItem")]
	public class ShopVipItem : global::ProtoBuf.IExtensible
	{
		public ShopVipItem() {}

		private DictShopVip _dictShopVip = null;
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"dictShopVip", DataFormat = global::ProtoBuf.DataFormat.Default)]
		[global::System.ComponentModel.DefaultValue(null)]
		public DictShopVip dictShopVip
		{
			get { return _dictShopVip; }
			set { _dictShopVip = value; }
		}

		/// <summary>
		/// An int, not a bool, so any integer round-trips; zero is not sent.
		/// </summary>
		private int _isBuy = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"isBuy", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int isBuy
		{
			get { return _isBuy; }
			set { _isBuy = value; }
		}
		/// <summary>
		/// Read-only and never null. An empty detailInfo sends nothing and reads back empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<SingleObject> _detailInfo = new global::System.Collections.Generic.List<SingleObject>();
		[global::ProtoBuf.ProtoMember(3, Name=@"detailInfo", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<SingleObject> detailInfo
		{
			get { return _detailInfo; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
