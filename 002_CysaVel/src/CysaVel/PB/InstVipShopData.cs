/*
 * Protobuf-net message with the same layout as InstShopData, but listing ShopActivityVipItem
 * elements under tag 1. refreshCost and nextAutoRefreshTime keep tags 2 and 3. The tag 1 elements
 * have a different field layout from ShopItem: their tags diverge from tag 6 onward.
 */
using System;
using System.Collections.Generic;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstVipShopData")]
	public class InstVipShopData : global::ProtoBuf.IExtensible
	{
		public InstVipShopData() {}

		/// <summary>
		/// Read-only and pre-allocated, and filled in wire order. An empty list sends nothing and
		/// comes back empty.
		/// </summary>
		private readonly global::System.Collections.Generic.List<ShopActivityVipItem> _shopActivityVipItem = new global::System.Collections.Generic.List<ShopActivityVipItem>();
		[global::ProtoBuf.ProtoMember(1, Name=@"shopActivityVipItem", DataFormat = global::ProtoBuf.DataFormat.Default)]
		public global::System.Collections.Generic.List<ShopActivityVipItem> shopActivityVipItem
		{
			get { return _shopActivityVipItem; }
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
		/// Optional long varint; zero is not written.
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
