/*
 * A protobuf-net message under tags 1 to 3 carrying a talisman's 64-bit talismanId, an
 * isAutoSpendRuby flag and a list of TargetOfResetTalismanAttr entries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSAutoResetTalismanFixedAndRandomAttr")]
	public class CSAutoResetTalismanFixedAndRandomAttr : IExtensible {
		private long _talismanId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"talismanId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long talismanId {
			get { return _talismanId; }
			set { _talismanId = value; }
		}
		private bool _isAutoSpendRuby = default(bool);
		/// <summary>
		/// Left out when false, so only a true value reaches the wire.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"isAutoSpendRuby", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isAutoSpendRuby {
			get { return _isAutoSpendRuby; }
			set { _isAutoSpendRuby = value; }
		}
		/// <summary>
		/// Get-only and never null, so it is filled with Add, as reading does. An empty list sends
		/// no targets.
		/// </summary>
		private readonly List<TargetOfResetTalismanAttr> _targetOfResetAttrList = new List<TargetOfResetTalismanAttr>();
		[ProtoMember(3, Name=@"targetOfResetAttrList", DataFormat = DataFormat.Default)]
		public List<TargetOfResetTalismanAttr> targetOfResetAttrList {
			get { return _targetOfResetAttrList; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
