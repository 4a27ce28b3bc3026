/*
 * Bundles updated TaskInfo records, a rewardList of SingleObject and an optional HeroAndSkills
 * message as protobuf fields 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCTaskInfoUpdate")]
	public class SCTaskInfoUpdate : IExtensible {
		private readonly List<TaskInfo> _taskInfo = new List<TaskInfo>();
		[ProtoMember(1, Name=@"taskInfo", DataFormat = DataFormat.Default)]
		public List<TaskInfo> taskInfo {
			get { return _taskInfo; }
		}
		/// <summary>
		/// Both lists are readonly and start empty; decoding appends entries, and an empty list
		/// writes no field bytes.
		/// </summary>
		private readonly List<SingleObject> _rewardList = new List<SingleObject>();
		[ProtoMember(2, Name=@"rewardList", DataFormat = DataFormat.Default)]
		public List<SingleObject> rewardList {
			get { return _rewardList; }
		}
		/// <summary>
		/// Optional with a null default: left out of the payload when null and read back as null
		/// when absent.
		/// </summary>
		private HeroAndSkills _heroAndSkills = null;
		[ProtoMember(3, IsRequired=false, Name=@"heroAndSkills", DataFormat = DataFormat.Default), DefaultValue(null)]
		public HeroAndSkills heroAndSkills {
			get { return _heroAndSkills; }
			set { _heroAndSkills = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
