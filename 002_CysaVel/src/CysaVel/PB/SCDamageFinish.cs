/*
 * Protobuf-net message with an optional success flag at tag 1 and an optional failInfo string at
 * tag 2; the two fields are independent and nothing ties one to the other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCDamageFinish")]
	public class SCDamageFinish : IExtensible {
		private bool _success = default(bool);
		/// <summary>
		/// False matches the DefaultValue and is omitted on the wire, so a sender that leaves
		/// success unset and one that sets it to false produce identical bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"success", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool success {
			get { return _success; }
			set { _success = value; }
		}
		private string _failInfo = "";
		/// <summary>
		/// Starts as the empty string, which is also the DefaultValue, so an empty failInfo is not
		/// written and decodes back as empty rather than null.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"failInfo", DataFormat = DataFormat.Default), DefaultValue("")]
		public string failInfo {
			get { return _failInfo; }
			set { _failInfo = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
