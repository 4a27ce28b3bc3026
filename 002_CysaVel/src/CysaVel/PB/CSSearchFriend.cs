/*
 * Defines a protobuf-net message with one optional string, searchKey, at tag 1, written as a
 * length-delimited UTF-8 field. The property stores whatever is assigned, with no trimming or
 * length check.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSSearchFriend")]
	public class CSSearchFriend : IExtensible {
		private string _searchKey = "";
		[ProtoMember(1, IsRequired=false, Name=@"searchKey", DataFormat = DataFormat.Default), DefaultValue("")]
		public string searchKey {
			get { return _searchKey; }
			set { _searchKey = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
