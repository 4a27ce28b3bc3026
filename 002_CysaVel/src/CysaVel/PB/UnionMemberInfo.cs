/*
 * Stores one union member as a protobuf-net message: a nested PlayerSimpleInfo, total and today's
 * contribution, and a post. Its PostType is declared apart from UnionBaseInfo.PostType with the
 * same numbers, so converting one to the other needs a cast through int.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"UnionMemberInfo")]
	public class UnionMemberInfo : IExtensible {
		[ProtoContract(Name=@"PostType")]
		public enum PostType {
			[ProtoEnum(Name=@"BANGZHU", Value=0)]
			BANGZHU = 0,
			[ProtoEnum(Name=@"FUBANGZHU", Value=1)]
			FUBANGZHU = 1,
			[ProtoEnum(Name=@"BANGZHONG", Value=2)]
			BANGZHONG = 2,
		}
		/// <summary>
		/// The nested message starts as null and stays null when tag 1 is absent, so readers must
		/// check it before use.
		/// </summary>
		private PlayerSimpleInfo _playerInfo = null;
		[ProtoMember(1, IsRequired=false, Name=@"playerInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public PlayerSimpleInfo playerInfo {
			get { return _playerInfo; }
			set { _playerInfo = value; }
		}
		private int _unionContribute = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"unionContribute", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int unionContribute {
			get { return _unionContribute; }
			set { _unionContribute = value; }
		}
		private int _todayContribute = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"todayContribute", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int todayContribute {
			get { return _todayContribute; }
			set { _todayContribute = value; }
		}
		/// <summary>
		/// An absent tag 4 reads as BANGZHU, the same as an explicit 0.
		/// </summary>
		private PostType _type = PostType.BANGZHU;
		[ProtoMember(4, IsRequired=false, Name=@"type", DataFormat = DataFormat.TwosComplement), DefaultValue(PostType.BANGZHU)]
		public PostType type {
			get { return _type; }
			set { _type = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
