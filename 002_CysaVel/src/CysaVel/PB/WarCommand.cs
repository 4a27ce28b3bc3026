/*
 * Carries a warCommand string and a 64-bit time as a protobuf-net message, both optional, with an
 * empty string and zero as defaults.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"WarCommand")]
	public class WarCommand : IExtensible {
		private string _warCommand = "";
		[ProtoMember(1, IsRequired=false, Name=@"warCommand", DataFormat = DataFormat.Default), DefaultValue("")]
		public string warCommand {
			get { return _warCommand; }
			set { _warCommand = value; }
		}
		/// <summary>
		/// A time of 0 is not written and reads back as 0, so it cannot be told apart from a
		/// missing time.
		/// </summary>
		private long _time = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long time {
			get { return _time; }
			set { _time = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
