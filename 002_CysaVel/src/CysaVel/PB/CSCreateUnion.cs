/*
 * Carries a unionName text and a unionIconId number under tags 1 and 2 of a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSCreateUnion")]
	public class CSCreateUnion : IExtensible {
		/// <summary>
		/// Starts empty, not null. An empty name and an icon id of 0 both equal their defaults and
		/// are left out, so a fresh instance writes no bytes.
		/// </summary>
		private string _unionName = "";
		[ProtoMember(1, IsRequired=false, Name=@"unionName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string unionName {
			get { return _unionName; }
			set { _unionName = value; }
		}
		private int _unionIconId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"unionIconId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int unionIconId {
			get { return _unionIconId; }
			set { _unionIconId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
