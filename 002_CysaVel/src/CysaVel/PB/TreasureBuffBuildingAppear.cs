/*
 * Wraps one TreasureBuffBuilding together with a long time under tags 1 and 2, in the same shape
 * as TreasureBoxAppear.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TreasureBuffBuildingAppear")]
	public class TreasureBuffBuildingAppear : IExtensible {
		/// <summary>
		/// Null when tag 1 is missing; decoding reads the nested building, including its own
		/// optional ScenePosition.
		/// </summary>
		private TreasureBuffBuilding _treasureBuffBuilding = null;
		[ProtoMember(1, IsRequired=false, Name=@"treasureBuffBuilding", DataFormat = DataFormat.Default), DefaultValue(null)]
		public TreasureBuffBuilding treasureBuffBuilding {
			get { return _treasureBuffBuilding; }
			set { _treasureBuffBuilding = value; }
		}
		/// <summary>
		/// Long varint; 0 is left off as the default.
		/// </summary>
		private long _time = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long time {
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
