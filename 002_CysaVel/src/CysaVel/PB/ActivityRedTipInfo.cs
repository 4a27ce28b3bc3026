/*
 * Pairs an activityType number with a flag as a protobuf-net message under tags 1 and 2. Both
 * start at their defaults, 0 and false, and defaults are left out when written, so an all-default
 * instance serializes to nothing but any unknown extension fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ActivityRedTipInfo")]
	public class ActivityRedTipInfo : IExtensible {
		private int _activityType = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"activityType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int activityType {
			get { return _activityType; }
			set { _activityType = value; }
		}
		private bool _isHaveTipRed = default(bool);
		[ProtoMember(2, IsRequired=false, Name=@"isHaveTipRed", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isHaveTipRed {
			get { return _isHaveTipRed; }
			set { _isHaveTipRed = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
