/*
 * Protobuf-net message returning a repeated list of SelectedItem rewards at tag 1, plus an
 * extension store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetBangZhuReward")]
	public class SCGetBangZhuReward : IExtensible {
		/// <summary>
		/// The list has no setter and is never null; decoded items are appended, and a message
		/// without tag 1 gives an empty list.
		/// </summary>
		private readonly List<SelectedItem> _rewards = new List<SelectedItem>();
		[ProtoMember(1, Name=@"rewards", DataFormat = DataFormat.Default)]
		public List<SelectedItem> rewards {
			get { return _rewards; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
