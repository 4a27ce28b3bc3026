/*
 * Carries the bool useCustumeShow as field 1, encoded as a varint of 0 or 1. Because false equals
 * the declared default, a false value is not written and is read back as false.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRideChangeUseCustumeShowState")]
	public class SCRideChangeUseCustumeShowState : IExtensible {
		private bool _useCustumeShow = default(bool);
		[ProtoMember(1, IsRequired=false, Name=@"useCustumeShow", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool useCustumeShow {
			get { return _useCustumeShow; }
			set { _useCustumeShow = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
