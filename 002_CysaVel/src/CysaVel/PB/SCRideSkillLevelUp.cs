/*
 * Combines an optional InstRideSkillInfo message with the int rideSkillPointNum, as protobuf
 * fields 1 and 2; the message part is omitted when null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRideSkillLevelUp")]
	public class SCRideSkillLevelUp : IExtensible {
		private InstRideSkillInfo _rideSkillInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"rideSkillInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstRideSkillInfo rideSkillInfo {
			get { return _rideSkillInfo; }
			set { _rideSkillInfo = value; }
		}
		/// <summary>
		/// Plain varint with a zero default: a point count of 0 is not sent, and a negative count
		/// would take ten bytes.
		/// </summary>
		private int _rideSkillPointNum = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"rideSkillPointNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideSkillPointNum {
			get { return _rideSkillPointNum; }
			set { _rideSkillPointNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
