/*
 * Describes one custume entry by custumeId, with two 64-bit values, endTime and leftSecond, as
 * fields 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"InstRideCustumeInfo")]
	public class InstRideCustumeInfo : IExtensible {
		private int _custumeId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"custumeId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int custumeId {
			get { return _custumeId; }
			set { _custumeId = value; }
		}
		/// <summary>
		/// endTime and leftSecond are separate fields, and nothing in this class derives one from
		/// the other. A sender may set them independently, and a reader sees 0 for any field that
		/// was left out.
		/// </summary>
		private long _endTime = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"endTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long endTime {
			get { return _endTime; }
			set { _endTime = value; }
		}
		private long _leftSecond = default(long);
		[ProtoMember(3, IsRequired=false, Name=@"leftSecond", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long leftSecond {
			get { return _leftSecond; }
			set { _leftSecond = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
