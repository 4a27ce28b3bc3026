/*
 * Wraps a single TalismanInfo under field 1 with a null default: when unset it is left out of the
 * payload, and a payload lacking it yields null; other unrecognised fields are kept in
 * extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCSaveTalismanFixedAndRandomAttrResetResult")]
	public class SCSaveTalismanFixedAndRandomAttrResetResult : IExtensible {
		private TalismanInfo _talismanInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"talismanInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public TalismanInfo talismanInfo {
			get { return _talismanInfo; }
			set { _talismanInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
