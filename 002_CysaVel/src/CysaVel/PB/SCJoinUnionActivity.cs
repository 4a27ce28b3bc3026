/*
 * Carries a repeated list of UnionOneActivityInfo messages under field 1 of a protobuf-net
 * contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCJoinUnionActivity")]
	public class SCJoinUnionActivity : IExtensible {
		/// <summary>
		/// The list is getter-only and preallocated. It is never null, and an empty list sends
		/// nothing.
		/// </summary>
		private readonly List<UnionOneActivityInfo> _info = new List<UnionOneActivityInfo>();
		[ProtoMember(1, Name=@"info", DataFormat = DataFormat.Default)]
		public List<UnionOneActivityInfo> info {
			get { return _info; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
