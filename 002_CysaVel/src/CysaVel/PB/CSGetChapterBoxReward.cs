/*
 * Carries one chapterBoxId integer under tag 1. Undeclared fields are kept in the extension object
 * so that a round trip keeps them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSGetChapterBoxReward")]
	public class CSGetChapterBoxReward : IExtensible {
		private int _chapterBoxId = default(int);
		/// <summary>
		/// Optional with default 0, so a chapterBoxId of 0 and a missing field give the same result
		/// after decoding.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"chapterBoxId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int chapterBoxId {
			get { return _chapterBoxId; }
			set { _chapterBoxId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
