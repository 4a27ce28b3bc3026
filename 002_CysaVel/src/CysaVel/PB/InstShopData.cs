/*
 * Protobuf-net message holding a repeated ShopItem list, an int refreshCost and a long
 * nextAutoRefreshTime. The list is fixed at construction and filled by appending during
 * deserialization. The scalars are optional varints omitted at zero.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstShopData")]
	public class InstShopData : global::ProtoBuf.IExtensible
	{
		public InstShopData() {}

		/// <summary>
		/// Never null. Items go on the wire in list order, and that order is kept when they are
		/// read.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ShopItem> _shopItems = new global::System.Collections.Generic.List<ShopItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"shopItems", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ShopItem> shopItems
		{
			get { return _shopItems; }
		}

		private int _refreshCost = default(int);
		[global::ProtoBuf.ProtoMember(2, IsRequired = false, Name=@"refreshCost", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int refreshCost
		{
			get { return _refreshCost; }
			set { _refreshCost = value; }
		}

		/// <summary>
		/// A zero value is not sent, so the receiver reads 0 for both an unset field and an
		/// explicit zero.
		/// </summary>
		private long _nextAutoRefreshTime = default(long);
		[global::ProtoBuf.ProtoMember(3, IsRequired = false, Name=@"nextAutoRefreshTime", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(long))]
		public long nextAutoRefreshTime
		{
			get { return _nextAutoRefreshTime; }
			set { _nextAutoRefreshTime = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
