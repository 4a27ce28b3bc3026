/*
 * Protobuf-net message with one optional boolean at tag 1, canEneter, plus an extension store that
 * keeps unrecognized fields across a decode and re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCCheckWorldBossEnter")]
	public class SCCheckWorldBossEnter : IExtensible {
		private bool _canEneter = default(bool);
		/// <summary>
		/// False equals the DefaultValue, so it is skipped on write, and an absent field and an
		/// explicit false decode the same way.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"canEneter", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool canEneter {
			get { return _canEneter; }
			set { _canEneter = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
