/*
 * Holds a long guid, an int buildingId, an embedded ScenePosition, a picked flag, an int readTime
 * and an int buffId under tags 1 to 6; TreasureBuffBuildingAppear embeds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TreasureBuffBuilding")]
	public class TreasureBuffBuilding : IExtensible {
		private long _guid = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long guid {
			get { return _guid; }
			set { _guid = value; }
		}
		private int _buildingId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"buildingId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int buildingId {
			get { return _buildingId; }
			set { _buildingId = value; }
		}
		/// <summary>
		/// Null until tag 3 is read and written as its own nested message, so a missing position
		/// and a position with all default fields are distinct.
		/// </summary>
		private ScenePosition _buffBuildingPos = null;
		[ProtoMember(3, IsRequired=false, Name=@"buffBuildingPos", DataFormat = DataFormat.Default), DefaultValue(null)]
		public ScenePosition buffBuildingPos {
			get { return _buffBuildingPos; }
			set { _buffBuildingPos = value; }
		}
		/// <summary>
		/// false is the default and is omitted, so an unpicked building sends nothing for tag 4.
		/// </summary>
		private bool _hasBeenPicked = default(bool);
		[ProtoMember(4, IsRequired=false, Name=@"hasBeenPicked", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool hasBeenPicked {
			get { return _hasBeenPicked; }
			set { _hasBeenPicked = value; }
		}
		/// <summary>
		/// An int, like TreasureBox.readTime, while the message time fields are long.
		/// </summary>
		private int _readTime = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"readTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int readTime {
			get { return _readTime; }
			set { _readTime = value; }
		}
		/// <summary>
		/// A separate int beside buildingId; 0 for either is omitted as the default.
		/// </summary>
		private int _buffId = default(int);
		[ProtoMember(6, IsRequired=false, Name=@"buffId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int buffId {
			get { return _buffId; }
			set { _buffId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
