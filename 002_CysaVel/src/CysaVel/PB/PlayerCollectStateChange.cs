/*
 * Reports a change for a guid: a long time value and an isCollecting flag, as tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"PlayerCollectStateChange")]
	public class PlayerCollectStateChange : IExtensible {
		private long _guid = default(long);
		/// <summary>
		/// guid is a 64-bit varint, and 0 is treated as unset and not written.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long guid {
			get { return _guid; }
			set { _guid = value; }
		}
		private long _time = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"time", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long time {
			get { return _time; }
			set { _time = value; }
		}
		private bool _isCollecting = default(bool);
		/// <summary>
		/// False is the default, so a message with isCollecting false carries no tag-3 bytes at all
		/// and the reader falls back to false.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"isCollecting", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isCollecting {
			get { return _isCollecting; }
			set { _isCollecting = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
