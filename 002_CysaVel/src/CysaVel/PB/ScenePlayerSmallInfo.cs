/*
 * Carries a long guid, an int country and an embedded ScenePosition under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ScenePlayerSmallInfo")]
	public class ScenePlayerSmallInfo : IExtensible {
		/// <summary>
		/// Long varint; a guid of 0 is the default and is omitted, so it reads back the same as an
		/// unset id.
		/// </summary>
		private long _guid = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long guid {
			get { return _guid; }
			set { _guid = value; }
		}
		private int _country = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"country", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int country {
			get { return _country; }
			set { _country = value; }
		}
		/// <summary>
		/// Null when tag 3 is absent; ScenePosition is decoded as a nested length-prefixed message,
		/// so its own fields are read separately from this type's.
		/// </summary>
		private ScenePosition _scenePosition = null;
		[ProtoMember(3, IsRequired=false, Name=@"scenePosition", DataFormat = DataFormat.Default), DefaultValue(null)]
		public ScenePosition scenePosition {
			get { return _scenePosition; }
			set { _scenePosition = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
