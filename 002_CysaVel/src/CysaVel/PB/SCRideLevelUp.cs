/*
 * Wraps one InstRideInfo as optional field 1 for protobuf-net; a null rideInfo writes no bytes and
 * is read back as null, so handlers must test for it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCRideLevelUp")]
	public class SCRideLevelUp : IExtensible {
		private InstRideInfo _rideInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"rideInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstRideInfo rideInfo {
			get { return _rideInfo; }
			set { _rideInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
