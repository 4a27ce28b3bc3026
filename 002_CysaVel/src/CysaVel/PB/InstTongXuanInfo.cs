/*
 * Holds three ints, heroId, id and level, as optional fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"InstTongXuanInfo")]
	public class InstTongXuanInfo : IExtensible {
		private int _heroId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"heroId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int heroId {
			get { return _heroId; }
			set { _heroId = value; }
		}
		/// <summary>
		/// Nothing in this class ties id to heroId; the fields are independent values. Tags 1 to 3
		/// each fit in a single key byte (0x08, 0x10, 0x18), since tags up to 15 need only one.
		/// </summary>
		private int _id = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int id {
			get { return _id; }
			set { _id = value; }
		}
		private int _level = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
