/*
 * Collects ride state: level, qualityId, two bool switches useRide and useCustumeShow, the chosen
 * rideCustumeId, a rideSkillPointNum, and two repeated lists, skillInfos of InstRideSkillInfo and
 * custumeInfos of InstRideCustumeInfo. Scalar fields are optional and skipped at their defaults.
 * The lists are created with the object and filled in place during deserialization.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"InstRideInfo")]
	public class InstRideInfo : IExtensible {
		private int _level = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private int _qualityId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"qualityId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int qualityId {
			get { return _qualityId; }
			set { _qualityId = value; }
		}
		/// <summary>
		/// Bools use DataFormat.Default, a one-byte varint of 0 or 1. With default false, only true
		/// is written; for example, useRide = true becomes 0x18 0x01.
		/// </summary>
		private bool _useRide = default(bool);
		[ProtoMember(3, IsRequired=false, Name=@"useRide", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool useRide {
			get { return _useRide; }
			set { _useRide = value; }
		}
		/// <summary>
		/// rideCustumeId is a plain int; nothing here checks that it matches a custumeId in
		/// custumeInfos.
		/// </summary>
		private int _rideCustumeId = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"rideCustumeId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideCustumeId {
			get { return _rideCustumeId; }
			set { _rideCustumeId = value; }
		}
		private bool _useCustumeShow = default(bool);
		[ProtoMember(5, IsRequired=false, Name=@"useCustumeShow", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool useCustumeShow {
			get { return _useCustumeShow; }
			set { _useCustumeShow = value; }
		}
		/// <summary>
		/// Each InstRideSkillInfo and InstRideCustumeInfo is written as its own length-delimited
		/// field 6 or 7 entry, in list order, and read back in that order.
		/// </summary>
		private readonly List<InstRideSkillInfo> _skillInfos = new List<InstRideSkillInfo>();
		[ProtoMember(6, Name=@"skillInfos", DataFormat = DataFormat.Default)]
		public List<InstRideSkillInfo> skillInfos {
			get { return _skillInfos; }
		}
		private readonly List<InstRideCustumeInfo> _custumeInfos = new List<InstRideCustumeInfo>();
		[ProtoMember(7, Name=@"custumeInfos", DataFormat = DataFormat.Default)]
		public List<InstRideCustumeInfo> custumeInfos {
			get { return _custumeInfos; }
		}
		/// <summary>
		/// Field 8 follows the two lists in tag order, but protobuf-net matches incoming fields by
		/// tag, so they may arrive in any order.
		/// </summary>
		private int _rideSkillPointNum = default(int);
		[ProtoMember(8, IsRequired=false, Name=@"rideSkillPointNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rideSkillPointNum {
			get { return _rideSkillPointNum; }
			set { _rideSkillPointNum = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
