/*
 * Pairs an integer id with a text value named nameValue as a two-field protocol buffer message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ModulesOnOff")]
	public class ModulesOnOff : IExtensible {
		private int _id = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int id {
			get { return _id; }
			set { _id = value; }
		}
		private string _nameValue = "";
		/// <summary>
		/// An empty nameValue is the default and is not sent, so a receiver cannot tell it apart
		/// from a missing field.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"nameValue", DataFormat = DataFormat.Default), DefaultValue("")]
		public string nameValue {
			get { return _nameValue; }
			set { _nameValue = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
