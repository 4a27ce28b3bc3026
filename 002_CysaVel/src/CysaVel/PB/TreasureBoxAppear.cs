/*
 * Wraps one TreasureBox together with a long time under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TreasureBoxAppear")]
	public class TreasureBoxAppear : IExtensible {
		/// <summary>
		/// Embedded as a length-prefixed message; it is null when tag 1 is missing, and a null box
		/// is skipped on write.
		/// </summary>
		private TreasureBox _treasureBox = null;
		[ProtoMember(1, IsRequired=false, Name=@"treasureBox", DataFormat = DataFormat.Default), DefaultValue(null)]
		public TreasureBox treasureBox {
			get { return _treasureBox; }
			set { _treasureBox = value; }
		}
		/// <summary>
		/// Long varint; 0 is the default and is not written.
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
