/*
 * Sends a list of UnionActivityInfo entries and an integer named add in a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenUnionActivity")]
	public class SCOpenUnionActivity : IExtensible {
		/// <summary>
		/// The list is preallocated and getter-only, so deserialization appends to it.
		/// </summary>
		private readonly List<UnionActivityInfo> _activityInfo = new List<UnionActivityInfo>();
		[ProtoMember(1, Name=@"activityInfo", DataFormat = DataFormat.Default)]
		public List<UnionActivityInfo> activityInfo {
			get { return _activityInfo; }
		}
		private int _add = default(int);
		/// <summary>
		/// Written only when non-zero, and negative values would take ten bytes as a plain varint.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"add", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int add {
			get { return _add; }
			set { _add = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
