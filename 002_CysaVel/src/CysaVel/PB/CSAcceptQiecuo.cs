/*
 * Sends an accept flag and the fromPlayerId it answers as a protobuf-net message.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSAcceptQiecuo")]
	public class CSAcceptQiecuo : IExtensible {
		private bool _accept = default(bool);
		/// <summary>
		/// False equals the DefaultValue, so a refusal writes nothing for tag 1 and the reader gets
		/// false from the default.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"accept", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool accept {
			get { return _accept; }
			set { _accept = value; }
		}
		private long _fromPlayerId = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"fromPlayerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long fromPlayerId {
			get { return _fromPlayerId; }
			set { _fromPlayerId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
