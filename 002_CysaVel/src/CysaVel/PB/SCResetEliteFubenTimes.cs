/*
 * Holds a single InstPlayerFuben under protobuf field 1. The member is optional with a null
 * default: a null fubenInfo is left out of the encoding and decodes back as null.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCResetEliteFubenTimes")]
	public class SCResetEliteFubenTimes : IExtensible {
		private InstPlayerFuben _fubenInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"fubenInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstPlayerFuben fubenInfo {
			get { return _fubenInfo; }
			set { _fubenInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
