/*
 * Wraps a single SceneWarWeapon in a protobuf-net message; unlike WarWeaponAppear it has no time
 * field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"WarWeaponUpdate")]
	public class WarWeaponUpdate : IExtensible {
		/// <summary>
		/// A message with no tag 1 leaves weaponData null, so readers check it before use.
		/// </summary>
		private SceneWarWeapon _weaponData = null;
		[ProtoMember(1, IsRequired=false, Name=@"weaponData", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SceneWarWeapon weaponData {
			get { return _weaponData; }
			set { _weaponData = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
