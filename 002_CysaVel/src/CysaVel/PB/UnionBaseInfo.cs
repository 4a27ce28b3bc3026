/*
 * Stores the fields of one union as a protobuf-net message: icon, name, chairManName, member count
 * and cap, level, id, rank, message count, a first-open flag and a PostType value. Each property
 * wraps a private field that starts at the value its DefaultValue attribute names. As a result, a
 * new object and a decoded message that lacks a field look the same. Unknown fields read from the
 * wire are kept in the extension object and are written back out on re-encode.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"UnionBaseInfo")]
	public class UnionBaseInfo : IExtensible {
		/// <summary>
		/// The wire carries the enum numbers, not the names, so renumbering a member changes what
		/// old messages mean. BANGZHU is 0 and is also the default of the field below.
		/// </summary>
		[ProtoContract(Name=@"PostType")]
		public enum PostType {
			[ProtoEnum(Name=@"BANGZHU", Value=0)]
			BANGZHU = 0,
			[ProtoEnum(Name=@"FUBANGZHU", Value=1)]
			FUBANGZHU = 1,
			[ProtoEnum(Name=@"BANGZHONG", Value=2)]
			BANGZHONG = 2,
		}
		private int _unionIconId = default(int);
		/// <summary>
		/// Fields are matched on the wire by tag number, not by property name. TwosComplement sends
		/// a plain varint, so a negative value costs ten bytes.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"unionIconId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int unionIconId {
			get { return _unionIconId; }
			set { _unionIconId = value; }
		}
		private string _unionName = "";
		[ProtoMember(2, IsRequired=false, Name=@"unionName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string unionName {
			get { return _unionName; }
			set { _unionName = value; }
		}
		private string _chairManName = "";
		[ProtoMember(3, IsRequired=false, Name=@"chairManName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string chairManName {
			get { return _chairManName; }
			set { _chairManName = value; }
		}
		private int _memberNum = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"memberNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int memberNum {
			get { return _memberNum; }
			set { _memberNum = value; }
		}
		private int _maxNum = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"maxNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxNum {
			get { return _maxNum; }
			set { _maxNum = value; }
		}
		private int _level = default(int);
		[ProtoMember(6, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private int _UnionId = default(int);
		[ProtoMember(7, IsRequired=false, Name=@"UnionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int UnionId {
			get { return _UnionId; }
			set { _UnionId = value; }
		}
		private int _rank = default(int);
		[ProtoMember(8, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		private int _messageNum = default(int);
		[ProtoMember(9, IsRequired=false, Name=@"messageNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int messageNum {
			get { return _messageNum; }
			set { _messageNum = value; }
		}
		private bool _isFirstOpenUnionPage = default(bool);
		[ProtoMember(10, IsRequired=false, Name=@"isFirstOpenUnionPage", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isFirstOpenUnionPage {
			get { return _isFirstOpenUnionPage; }
			set { _isFirstOpenUnionPage = value; }
		}
		/// <summary>
		/// A missing tag 11 decodes as BANGZHU, and a BANGZHU value is left out when written, so a
		/// sender cannot mark the post as unset.
		/// </summary>
		private PostType _type = PostType.BANGZHU;
		[ProtoMember(11, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(PostType.BANGZHU)]
		public PostType type {
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		/// <summary>
		/// The extension store is created only when createIfMissing is true; until then it stays
		/// null.
		/// </summary>
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
