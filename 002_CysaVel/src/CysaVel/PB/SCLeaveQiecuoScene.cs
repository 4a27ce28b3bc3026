/*
 * Carries one optional flag, isServerSend, as protobuf-net field 1, with unknown fields kept in
 * the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCLeaveQiecuoScene")]
	public class SCLeaveQiecuoScene : IExtensible {
		private bool _isServerSend = default(bool);
		/// <summary>
		/// Only true is ever written. False is the default and cannot be distinguished from an
		/// absent field.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"isServerSend", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isServerSend {
			get { return _isServerSend; }
			set { _isServerSend = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
