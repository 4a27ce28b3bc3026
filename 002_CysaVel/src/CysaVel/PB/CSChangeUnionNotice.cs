/*
 * Carries the noticeMsg text under tag 1 as a protobuf-net message. The field starts empty rather
 * than null, and an empty text is not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSChangeUnionNotice")]
	public class CSChangeUnionNotice : IExtensible {
		private string _noticeMsg = "";
		[ProtoMember(1, IsRequired=false, Name=@"noticeMsg", DataFormat = DataFormat.Default), DefaultValue("")]
		public string noticeMsg {
			get { return _noticeMsg; }
			set { _noticeMsg = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
