/*
 * Protobuf-net message pairing an optional nested QieCuoSceneInfo at tag 1 with a long downTime at
 * tag 2. Either field can be absent on its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCEnterQiecuoScene")]
	public class SCEnterQiecuoScene : IExtensible {
		private QieCuoSceneInfo _sceneInfo = null;
		/// <summary>
		/// Null by default and skipped on write when null, so code reading this message must allow
		/// sceneInfo to be missing even when downTime is present.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"sceneInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public QieCuoSceneInfo sceneInfo {
			get { return _sceneInfo; }
			set { _sceneInfo = value; }
		}
		private long _downTime = default(long);
		/// <summary>
		/// Plain long varint; 0 is the DefaultValue, so it is not sent, and a negative value would
		/// take ten bytes on the wire.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"downTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long downTime {
			get { return _downTime; }
			set { _downTime = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
