/*
 * Carries a flag, two longs and a message string in a protobuf-net contract. Every field is
 * optional and is dropped on write when it equals its default, so false, 0 and "" all read back
 * identically to an absent field.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCNoticePlayerQieStage")]
	public class SCNoticePlayerQieStage : IExtensible {
		private bool _IsHaveRed = default(bool);
		/// <summary>
		/// Only a true value reaches the wire.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"IsHaveRed", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool IsHaveRed {
			get { return _IsHaveRed; }
			set { _IsHaveRed = value; }
		}
		private long _downTime = default(long);
		/// <summary>
		/// Encoded as a plain varint. A negative value would take ten bytes.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"downTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long downTime {
			get { return _downTime; }
			set { _downTime = value; }
		}
		private long _fromPlayerId = default(long);
		/// <summary>
		/// 0 is the default, so a zero id is indistinguishable from none being sent.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"fromPlayerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long fromPlayerId {
			get { return _fromPlayerId; }
			set { _fromPlayerId = value; }
		}
		private string _QieStageMsg = "";
		/// <summary>
		/// Initialised to an empty string, so the property is non-null unless a caller sets null.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"QieStageMsg", DataFormat = DataFormat.Default), DefaultValue("")]
		public string QieStageMsg {
			get { return _QieStageMsg; }
			set { _QieStageMsg = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
