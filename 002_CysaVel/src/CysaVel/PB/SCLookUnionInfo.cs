/*
 * Wraps a single optional LookBaseInfo message as field 1 of a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCLookUnionInfo")]
	public class SCLookUnionInfo : IExtensible {
		private LookBaseInfo _lookInfo = null;
		/// <summary>
		/// Readers must handle null, which is what they get when the field was not sent.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"lookInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public LookBaseInfo lookInfo {
			get { return _lookInfo; }
			set { _lookInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
