/*
 * Couples a 64-bit guid with two nested messages, goods (SingleObject) and pos (ScenePosition).
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"DropGoods")]
	public class DropGoods : IExtensible {
		private long _guid = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long guid {
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// Nested messages default to null, and a null value is not written. After reading a
		/// payload without field 2 or 3, these properties stay null and need a null check before
		/// use.
		/// </summary>
		private SingleObject _goods = null;
		[ProtoMember(2, IsRequired=false, Name=@"goods", DataFormat = DataFormat.Default), DefaultValue(null)]
		public SingleObject goods {
			get { return _goods; }
			set { _goods = value; }
		}
		private ScenePosition _pos = null;
		[ProtoMember(3, IsRequired=false, Name=@"pos", DataFormat = DataFormat.Default), DefaultValue(null)]
		public ScenePosition pos {
			get { return _pos; }
			set { _pos = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
