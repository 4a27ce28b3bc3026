/*
 * Carries a bool isJoin and an int isCancel as protobuf fields 1 and 2; both default to false or
 * zero, and at those values they are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCSendUnionApply")]
	public class SCSendUnionApply : IExtensible {
		private bool _isJoin = default(bool);
		[ProtoMember(1, IsRequired=false, Name=@"isJoin", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isJoin {
			get { return _isJoin; }
			set { _isJoin = value; }
		}
		/// <summary>
		/// isCancel is an int, not a bool: any nonzero value, such as 2, is sent as it is, while 0
		/// is omitted.
		/// </summary>
		private int _isCancel = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"isCancel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isCancel {
			get { return _isCancel; }
			set { _isCancel = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
