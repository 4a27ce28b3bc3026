/*
 * Holds two strings and a flag in a protobuf-net contract. Each field is optional and is skipped
 * on write when it equals its declared default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCGetUnionNotice")]
	public class SCGetUnionNotice : IExtensible {
		/// <summary>
		/// Starts as an empty string rather than null, matching DefaultValue(""). An empty
		/// noticeMsg is therefore omitted on write and reads back as empty.
		/// </summary>
		private string _noticeMsg = "";
		[ProtoMember(1, IsRequired=false, Name=@"noticeMsg", DataFormat = DataFormat.Default), DefaultValue("")]
		public string noticeMsg {
			get { return _noticeMsg; }
			set { _noticeMsg = value; }
		}
		private bool _canChange = default(bool);
		/// <summary>
		/// False is the default, so a false canChange is never written and a missing field reads as
		/// false.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"canChange", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool canChange {
			get { return _canChange; }
			set { _canChange = value; }
		}
		private string _btmTitle = "";
		[ProtoMember(3, IsRequired=false, Name=@"btmTitle", DataFormat = DataFormat.Default), DefaultValue("")]
		public string btmTitle {
			get { return _btmTitle; }
			set { _btmTitle = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
