/*
 * Protobuf-net message with one repeated field, displayGotItem, a list of SingleObject at tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetChapterBoxReward")]
	public class SCGetChapterBoxReward : IExtensible {
		/// <summary>
		/// Readonly and getter-only, so it is never null; entries decode as nested messages
		/// appended in wire order, and an absent tag gives an empty list.
		/// </summary>
		private readonly List<SingleObject> _displayGotItem = new List<SingleObject>();
		[ProtoMember(1, Name=@"displayGotItem", DataFormat = DataFormat.Default)]
		public List<SingleObject> displayGotItem {
			get { return _displayGotItem; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
