/*
 * Has no fields besides a nested enum whose one name maps to wire value 0, which is the protobuf
 * default for enums.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCVipShopInfo")]
	public class SCVipShopInfo : IExtensible {
		[ProtoContract(Name=@"Type")]
		public enum Type {
			[ProtoEnum(Name=@"VIP_SHOP_WHOLE", Value=0)]
			VIP_SHOP_WHOLE = 0,
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
