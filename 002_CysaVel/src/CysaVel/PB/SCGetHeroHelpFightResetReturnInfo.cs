/*
 * Protobuf-net message returning one repeated list, getItems, of SelectedItem at tag 1, plus an
 * extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetHeroHelpFightResetReturnInfo")]
	public class SCGetHeroHelpFightResetReturnInfo : IExtensible {
		/// <summary>
		/// Readonly and getter-only, so it is never null; entries decode as nested SelectedItem
		/// messages appended in wire order.
		/// </summary>
		private readonly List<SelectedItem> _getItems = new List<SelectedItem>();
		[ProtoMember(1, Name=@"getItems", DataFormat = DataFormat.Default)]
		public List<SelectedItem> getItems {
			get { return _getItems; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
