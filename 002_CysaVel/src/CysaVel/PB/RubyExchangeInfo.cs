/*
 * Two-integer message mapping a goodsId to a price, under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"RubyExchangeInfo")]
	public class RubyExchangeInfo : IExtensible {
		private int _goodsId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"goodsId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int goodsId {
			get { return _goodsId; }
			set { _goodsId = value; }
		}
		private int _price = default(int);
		/// <summary>
		/// A zero price matches the DefaultValue, so a record with price 0 sends only its goodsId,
		/// and one with both fields 0 encodes to zero bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"price", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int price {
			get { return _price; }
			set { _price = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
