/*
 * Combines resetTime, an optional resetNeedItem of type SingleObject, tongxuanLevelSection and
 * tongxuanStepsSection into one protobuf-net message with fields 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCTongxuanMainInfo")]
	public class SCTongxuanMainInfo : IExtensible {
		/// <summary>
		/// A long varint with a zero default; a resetTime of 0 is not sent, so zero and absent read
		/// the same.
		/// </summary>
		private long _resetTime = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"resetTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long resetTime {
			get { return _resetTime; }
			set { _resetTime = value; }
		}
		/// <summary>
		/// A null resetNeedItem is omitted entirely and decodes as null, so readers must check it
		/// before use.
		/// </summary>
		private SingleObject _resetNeedItem = null;
		[ProtoMember(2, IsRequired=false, Name=@"resetNeedItem", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SingleObject resetNeedItem {
			get { return _resetNeedItem; }
			set { _resetNeedItem = value; }
		}
		private int _tongxuanLevelSection = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"tongxuanLevelSection", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int tongxuanLevelSection {
			get { return _tongxuanLevelSection; }
			set { _tongxuanLevelSection = value; }
		}
		/// <summary>
		/// Stored as a long while the level section is an int; a value beyond the int range, such
		/// as 3000000000, still round-trips here.
		/// </summary>
		private long _tongxuanStepsSection = default(long);
		[ProtoMember(4, IsRequired=false, Name=@"tongxuanStepsSection", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long tongxuanStepsSection {
			get { return _tongxuanStepsSection; }
			set { _tongxuanStepsSection = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
