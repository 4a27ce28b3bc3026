/*
 * Pairs a rideSkillId with its rideSkillLevel; InstRideInfo holds a list of these in skillInfos.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"InstRideSkillInfo")]
	public class InstRideSkillInfo : IExtensible {
		private int _rideSkillId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"rideSkillId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideSkillId {
			get { return _rideSkillId; }
			set { _rideSkillId = value; }
		}
		/// <summary>
		/// A level of 0 is not written, so a reader sees an entry with only field 1, and
		/// rideSkillLevel stays at 0.
		/// </summary>
		private int _rideSkillLevel = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"rideSkillLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideSkillLevel {
			get { return _rideSkillLevel; }
			set { _rideSkillLevel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
