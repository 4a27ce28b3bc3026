/*
 * Wraps a single optional DonateInfo message as field 1 of a protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenDonate")]
	public class SCOpenDonate : IExtensible {
		private DonateInfo _info = null;
		/// <summary>
		/// Null by default, so nothing is emitted when unset and readers can receive null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"info", DataFormat = DataFormat.Default), DefaultValue(null)]
		public DonateInfo info {
			get { return _info; }
			set { _info = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
