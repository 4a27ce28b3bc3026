/*
 * Protobuf-net message wrapping one optional nested UnionGambleInfo at tag 1, with an extension
 * store for unrecognized fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetUnionGambleInfo")]
	public class SCGetUnionGambleInfo : IExtensible {
		private UnionGambleInfo _gambleInfo = null;
		/// <summary>
		/// Null is both the initial value and the DefaultValue, so gambleInfo is not written when
		/// unset and stays null after decoding a message without tag 1.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"gambleInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public UnionGambleInfo gambleInfo {
			get { return _gambleInfo; }
			set { _gambleInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
