/*
 * Protobuf-net message returning a repeated list of TalismanInfo at tag 1, plus an extension
 * store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetTalismanInfos")]
	public class SCGetTalismanInfos : IExtensible {
		/// <summary>
		/// Readonly and getter-only, so it is never null; decoded entries are appended in wire
		/// order, and an absent tag gives an empty list.
		/// </summary>
		private readonly List<TalismanInfo> _talismanInfos = new List<TalismanInfo>();
		[ProtoMember(1, Name=@"talismanInfos", DataFormat = DataFormat.Default)]
		public List<TalismanInfo> talismanInfos {
			get { return _talismanInfos; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
