/*
 * Carries shopType, shopItemId and itemNum, three ints under tags 1 to 3 of a protobuf-net
 * message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSBuyItemInShop")]
	public class CSBuyItemInShop : IExtensible {
		/// <summary>
		/// Each of the three ints is left out when 0. For example, with shopType 2, shopItemId 0
		/// and itemNum 5, only tags 1 and 3 are written, and the reader fills shopItemId with 0.
		/// </summary>
		private int _shopType = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"shopType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int shopType {
			get { return _shopType; }
			set { _shopType = value; }
		}
		private int _shopItemId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"shopItemId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int shopItemId {
			get { return _shopItemId; }
			set { _shopItemId = value; }
		}
		private int _itemNum = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"itemNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int itemNum {
			get { return _itemNum; }
			set { _itemNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
