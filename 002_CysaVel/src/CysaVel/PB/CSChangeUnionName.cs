/*
 * Carries one name text under tag 1 as a protobuf-net message. The name starts as an empty string,
 * and an empty name equals the default and is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSChangeUnionName")]
	public class CSChangeUnionName : IExtensible {
		private string _name = "";
		[ProtoMember(1, IsRequired=false, Name=@"name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
