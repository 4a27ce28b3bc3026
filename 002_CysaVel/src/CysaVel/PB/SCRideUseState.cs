/*
 * Holds the bool useState as field 1; true is written as tag 0x08 then 0x01, while false is the
 * default and produces no bytes at all.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRideUseState")]
	public class SCRideUseState : IExtensible {
		private bool _useState = default(bool);
		[ProtoMember(1, IsRequired=false, Name=@"useState", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool useState {
			get { return _useState; }
			set { _useState = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
