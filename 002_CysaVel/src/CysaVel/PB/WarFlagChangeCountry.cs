/*
 * Has the same fields and tags as WarFlagAppear, a SceneWarFlag under tag 1 and a time under tag
 * 2. The bytes alone therefore cannot tell the two apart; the receiver must know which one was
 * sent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"WarFlagChangeCountry")]
	public class WarFlagChangeCountry : IExtensible {
		/// <summary>
		/// Null until a message with tag 1 is decoded.
		/// </summary>
		private SceneWarFlag _flagData = null;
		[ProtoMember(1, IsRequired=false, Name=@"flagData", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SceneWarFlag flagData {
			get { return _flagData; }
			set { _flagData = value; }
		}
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
