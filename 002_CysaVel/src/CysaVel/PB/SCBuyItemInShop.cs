/*
 * Returns a repeated detailInfo list of SingleObject entries under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCBuyItemInShop")]
	public class SCBuyItemInShop : IExtensible {
		/// <summary>
		/// Never null. An empty list encodes to no bytes, so a reader cannot tell an empty result
		/// from an omitted one.
		/// </summary>
		private readonly List<SingleObject> _detailInfo = new List<SingleObject>();
		[ProtoMember(1, Name=@"detailInfo", DataFormat = DataFormat.Default)]
		public List<SingleObject> detailInfo {
			get { return _detailInfo; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
