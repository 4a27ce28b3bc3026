/*
 * Protobuf-net message returning a repeated list of ComposeInfo at tag 1, plus an extension store
 * for unknown fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetComposeList")]
	public class SCGetComposeList : IExtensible {
		/// <summary>
		/// Always a non-null list; protobuf-net appends each decoded ComposeInfo, and callers get
		/// an empty list when tag 1 is missing.
		/// </summary>
		private readonly List<ComposeInfo> _composeInfos = new List<ComposeInfo>();
		[ProtoMember(1, Name=@"composeInfos", DataFormat = DataFormat.Default)]
		public List<ComposeInfo> composeInfos {
			get { return _composeInfos; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
