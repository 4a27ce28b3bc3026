/*
 * Protobuf-net message wrapping a single optional int, goldFingerDayBuyCount, at tag 1. A count of
 * zero writes no bytes, so an empty message and a zero count decode identically. Unknown tags are
 * kept in the extension object.
 */
using System;

namespace CysaVel.PB
{
	[global::System.Serializable, global::ProtoBuf.ProtoContract(Name=@"InstPlayerShopData")]
	public class InstPlayerShopData : global::ProtoBuf.IExtensible
	{
		public InstPlayerShopData() {}

		private int _goldFingerDayBuyCount = default(int);
		[global::ProtoBuf.ProtoMember(1, IsRequired = false, Name=@"goldFingerDayBuyCount", DataFormat = global::ProtoBuf.DataFormat.TwosComplement)]
		[global::System.ComponentModel.DefaultValue(default(int))]
		public int goldFingerDayBuyCount
		{
			get { return _goldFingerDayBuyCount; }
			set { _goldFingerDayBuyCount = value; }
		}

		private global::ProtoBuf.IExtension extensionObject;
		global::ProtoBuf.IExtension global::ProtoBuf.IExtensible.GetExtensionObject(bool createIfMissing)
			{ return global::ProtoBuf.Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}

}
