/*
 * Wraps a single WorldBossData as an embedded, length-prefixed message under tag 1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCWorldBossIsKilled")]
	public class SCWorldBossIsKilled : IExtensible {
		/// <summary>
		/// Stays null when tag 1 is absent from the input, so readers must check for null before
		/// using it.
		/// </summary>
		private WorldBossData _data = null;
		[ProtoMember(1, IsRequired=false, Name=@"data", DataFormat = DataFormat.Default), DefaultValue(null)]
		public WorldBossData data {
			get { return _data; }
			set { _data = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
