/*
 * Defines a protobuf-net message with one optional string, Msg, at tag 1, written length-delimited
 * as UTF-8. The property stores any assigned value unchanged and sets no length limit.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSSendMsg")]
	public class CSSendMsg : IExtensible {
		private string _Msg = "";
		[ProtoMember(1, IsRequired=false, Name=@"Msg", DataFormat = DataFormat.Default), DefaultValue("")]
		public string Msg {
			get { return _Msg; }
			set { _Msg = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
