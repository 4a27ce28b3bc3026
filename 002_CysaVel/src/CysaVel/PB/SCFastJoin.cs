/*
 * Protobuf-net message carrying a single optional isSuccess boolean at tag 1 and an extension
 * store.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCFastJoin")]
	public class SCFastJoin : IExtensible {
		private bool _isSuccess = default(bool);
		/// <summary>
		/// False is the DefaultValue and is omitted on the wire, so an absent field reads back as
		/// false.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"isSuccess", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isSuccess {
			get { return _isSuccess; }
			set { _isSuccess = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
