/*
 * Pairs an optional UnionBaseInfo message with a repeated list of UnionMemberInfo entries in a
 * protobuf-net contract.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCOpenUnionInfoPage")]
	public class SCOpenUnionInfoPage : IExtensible {
		/// <summary>
		/// Null when field 1 is missing, so readers must check it before use.
		/// </summary>
		private UnionBaseInfo _baseInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"baseInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public UnionBaseInfo baseInfo {
			get { return _baseInfo; }
			set { _baseInfo = value; }
		}
		/// <summary>
		/// Never null; entries are appended during deserialization, and an empty list writes
		/// nothing.
		/// </summary>
		private readonly List<UnionMemberInfo> _memberInfo = new List<UnionMemberInfo>();
		[ProtoMember(2, Name=@"memberInfo", DataFormat = DataFormat.Default)]
		public List<UnionMemberInfo> memberInfo {
			get { return _memberInfo; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
