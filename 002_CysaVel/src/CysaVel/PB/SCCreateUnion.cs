/*
 * Protobuf-net message wrapping one optional nested UnionBaseInfo at tag 1, with an extension
 * store for unrecognized fields.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCCreateUnion")]
	public class SCCreateUnion : IExtensible {
		private UnionBaseInfo _recommends = null;
		/// <summary>
		/// Null is both the initial value and the DefaultValue, so an unset recommends is never
		/// written, and decoding a message without tag 1 leaves it null.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"recommends", DataFormat = DataFormat.Default), DefaultValue(null)]
		public UnionBaseInfo recommends {
			get { return _recommends; }
			set { _recommends = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
