/*
 * Protobuf-net contract CSKickOut with a long playerId under tag 1 and a bool offLine under tag 2.
 */
using System;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSKickOut")]
	public class CSKickOut : IExtensible {
		private long _playerId = default(long);
		[ProtoMember(1, IsRequired=false, Name="playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}

		/// <summary>
		/// A bool is a one-byte varint, so offLine true encodes as 0x10 0x01; false equals the
		/// default and is omitted.
		/// </summary>
		private bool _offLine = default(bool);
		[ProtoMember(2, IsRequired=false, Name="offLine", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool offLine {
			get { return _offLine; }
			set { _offLine = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
