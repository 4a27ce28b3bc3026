/*
 * Wraps a SceneWarWeapon and a 64-bit time in a protobuf-net message, laid out like WarFlagAppear
 * with the weapon under tag 1 and the time under tag 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"WarWeaponAppear")]
	public class WarWeaponAppear : IExtensible {
		/// <summary>
		/// weaponData starts as null, so a message without tag 1 decodes with no weapon.
		/// </summary>
		private SceneWarWeapon _weaponData = null;
		[ProtoMember(1, IsRequired=false, Name=@"weaponData", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SceneWarWeapon weaponData {
			get { return _weaponData; }
			set { _weaponData = value; }
		}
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
