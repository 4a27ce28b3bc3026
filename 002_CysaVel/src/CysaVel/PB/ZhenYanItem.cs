/*
 * Pairs a zhenYanId with a zhenYanLevel as a protobuf-net message. Both are optional varints, so
 * an item with id 0 and level 0 encodes to no bytes at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ZhenYanItem")]
	public class ZhenYanItem : IExtensible {
		private int _zhenYanId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"zhenYanId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int zhenYanId {
			get { return _zhenYanId; }
			set { _zhenYanId = value; }
		}
		/// <summary>
		/// A level read from a message without tag 2 is 0.
		/// </summary>
		private int _zhenYanLevel = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"zhenYanLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int zhenYanLevel {
			get { return _zhenYanLevel; }
			set { _zhenYanLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
