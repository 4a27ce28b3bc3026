/*
 * Lists several talisman ids and a SelectedItem list as repeated protobuf fields 1 and 2, both
 * held in readonly lists that are never null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCSellTalismanList")]
	public class SCSellTalismanList : IExtensible {
		/// <summary>
		/// These are unpacked repeated varints: each long id gets its own field 1 tag, so the ids 4
		/// and 9 encode as 08 04 08 09.
		/// </summary>
		private readonly List<long> _talismanId = new List<long>();
		[ProtoMember(1, Name=@"talismanId", DataFormat = DataFormat.TwosComplement)]
		public List<long> talismanId {
			get { return _talismanId; }
		}
		private readonly List<SelectedItem> _itemList = new List<SelectedItem>();
		[ProtoMember(2, Name=@"itemList", DataFormat = DataFormat.Default)]
		public List<SelectedItem> itemList {
			get { return _itemList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
