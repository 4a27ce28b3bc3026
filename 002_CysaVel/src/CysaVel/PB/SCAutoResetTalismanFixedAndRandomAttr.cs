/*
 * Returns a TalismanInfo together with an isOK flag, under tags 1 and 2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCAutoResetTalismanFixedAndRandomAttr")]
	public class SCAutoResetTalismanFixedAndRandomAttr : IExtensible {
		private TalismanInfo _talismanInfo = null;
		/// <summary>
		/// May be null after reading if the sender omitted tag 1, whatever the value of isOK.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"talismanInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public TalismanInfo talismanInfo {
			get { return _talismanInfo; }
			set { _talismanInfo = value; }
		}
		private bool _isOK = default(bool);
		/// <summary>
		/// isOK false is the default and is not sent, so an absent flag reads as false.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"isOK", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isOK {
			get { return _isOK; }
			set { _isOK = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
