/*
 * Holds two optional integers, heroId and xueId, as fields 1 and 2. Unknown fields are preserved
 * through the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSLevelUpXueUseRuby")]
	public class CSLevelUpXueUseRuby : IExtensible {
		private int _heroId = default(int);
		/// <summary>
		/// Not required with DefaultValue 0, so 0 is never serialized and an absent heroId decodes
		/// as 0.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"heroId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int heroId {
			get { return _heroId; }
			set { _heroId = value; }
		}
		private int _xueId = default(int);
		/// <summary>
		/// Tag 2 must not change for existing encoded data. As with heroId, a xueId of 0 is omitted
		/// on write.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"xueId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int xueId {
			get { return _xueId; }
			set { _xueId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
