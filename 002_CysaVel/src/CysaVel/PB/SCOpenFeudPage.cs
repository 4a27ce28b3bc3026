/*
 * Sends a list of FeudRelationInfo entries and an integer maxSize in a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenFeudPage")]
	public class SCOpenFeudPage : IExtensible {
		/// <summary>
		/// Never null; incoming entries are appended to this preallocated list.
		/// </summary>
		private readonly List<FeudRelationInfo> _feuds = new List<FeudRelationInfo>();
		[ProtoMember(1, Name=@"feuds", DataFormat = DataFormat.Default)]
		public List<FeudRelationInfo> feuds {
			get { return _feuds; }
		}
		private int _maxSize = default(int);
		/// <summary>
		/// Not checked against feuds.Count here. A value of 0 is left off the wire.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"maxSize", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxSize {
			get { return _maxSize; }
			set { _maxSize = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
