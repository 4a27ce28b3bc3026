/*
 * Reports a talismanId together with an itemList of SelectedItem, as protobuf fields 1 and 2; a
 * zero id is omitted on write.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCSellTalisman")]
	public class SCSellTalisman : IExtensible {
		private long _talismanId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"talismanId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long talismanId {
			get { return _talismanId; }
			set { _talismanId = value; }
		}
		/// <summary>
		/// Readonly and getter-only; merging into an existing instance appends items to this list
		/// rather than replacing them.
		/// </summary>
		private readonly List<SelectedItem> _itemList = new List<SelectedItem>();
		[ProtoMember(2, Name=@"itemList", DataFormat = DataFormat.Default)]
		public List<SelectedItem> itemList {
			get { return _itemList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
