/*
 * Carries one row of a union list as a protobuf-net message: rank, id, name, member count and its
 * cap, level limit, limitDesc, icon, level and a JoinType value. Every field is optional on the
 * wire and has a default equal to its starting value. Values equal to the default are not sent,
 * and they come back as that default when missing. Unknown fields survive a decode and re-encode
 * through the extension object.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"UnionListInfo")]
	public class UnionListInfo : IExtensible {
		/// <summary>
		/// The wire carries the numbers, not the names, so CANJOIN (0) is also what an absent field
		/// means.
		/// </summary>
		[ProtoContract(Name=@"JoinType")]
		public enum JoinType {
			[ProtoEnum(Name=@"CANJOIN", Value=0)]
			CANJOIN = 0,
			[ProtoEnum(Name=@"NOTJOIN", Value=1)]
			NOTJOIN = 1,
			[ProtoEnum(Name=@"MEMBERFULL", Value=2)]
			MEMBERFULL = 2,
			[ProtoEnum(Name=@"APPLYING", Value=3)]
			APPLYING = 3,
			[ProtoEnum(Name=@"REFUSE", Value=4)]
			REFUSE = 4,
		}
		private int _rank = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		private int _unionId = default(int);
		/// <summary>
		/// Here unionId is tag 2 and lower camel case, while UnionBaseInfo has UnionId at tag 7;
		/// each class maps only its own tags.
		/// </summary>
		[ProtoMember(2, IsRequired=false, Name=@"unionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int unionId {
			get { return _unionId; }
			set { _unionId = value; }
		}
		private string _unionName = "";
		[ProtoMember(3, IsRequired=false, Name=@"unionName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string unionName {
			get { return _unionName; }
			set { _unionName = value; }
		}
		private int _memberNum = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"memberNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int memberNum {
			get { return _memberNum; }
			set { _memberNum = value; }
		}
		private int _memberMaxNum = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"memberMaxNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int memberMaxNum {
			get { return _memberMaxNum; }
			set { _memberMaxNum = value; }
		}
		private int _limitLevel = default(int);
		[ProtoMember(6, IsRequired=false, Name=@"limitLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int limitLevel {
			get { return _limitLevel; }
			set { _limitLevel = value; }
		}
		/// <summary>
		/// limitDesc is an int, not text, and is sent as a varint like the other numbers.
		/// </summary>
		private int _limitDesc = default(int);
		[ProtoMember(7, IsRequired=false, Name=@"limitDesc", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int limitDesc {
			get { return _limitDesc; }
			set { _limitDesc = value; }
		}
		private int _iconId = default(int);
		[ProtoMember(8, IsRequired=false, Name=@"iconId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int iconId {
			get { return _iconId; }
			set { _iconId = value; }
		}
		private int _level = default(int);
		[ProtoMember(9, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		/// <summary>
		/// With CANJOIN as the default, a row with type 0 leaves tag 10 out entirely; a row with
		/// type APPLYING writes tag 10 with the value 3.
		/// </summary>
		private JoinType _type = JoinType.CANJOIN;
		[ProtoMember(10, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(JoinType.CANJOIN)]
		public JoinType type {
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
