/*
 * Defines a protobuf-net message with a text searchKey, length-delimited at tag 1, and two varint
 * ints, start at tag 2 and row at tag 3. Each field is optional and is skipped on write when it
 * equals its declared default.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CSOpenUnionPage")]
	public class CSOpenUnionPage : IExtensible {
		private string _searchKey = "";
		[ProtoMember(1, IsRequired=false, Name=@"searchKey", DataFormat = DataFormat.Default), DefaultValue("")]
		public string searchKey {
			get { return _searchKey; }
			set { _searchKey = value; }
		}
		/// <summary>
		/// Neither start nor row is range-checked here, and a zero in either is left off the wire
		/// and decodes as zero.
		/// </summary>
		private int _start = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"start", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int start {
			get { return _start; }
			set { _start = value; }
		}
		private int _row = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"row", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int row {
			get { return _row; }
			set { _row = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
