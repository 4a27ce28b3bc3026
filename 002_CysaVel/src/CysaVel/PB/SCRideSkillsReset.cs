/*
 * Carries only rideSkillPointNum as varint field 1. A value of 0 matches DefaultValue and is not
 * written, so an empty payload decodes to zero points; unknown fields land in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRideSkillsReset")]
	public class SCRideSkillsReset : IExtensible {
		private int _rideSkillPointNum = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"rideSkillPointNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideSkillPointNum {
			get { return _rideSkillPointNum; }
			set { _rideSkillPointNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
