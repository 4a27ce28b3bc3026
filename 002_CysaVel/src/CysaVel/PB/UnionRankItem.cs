/*
 * Stores one entry of a union ranking as a protobuf-net message: a 64-bit id and fightPower, icon,
 * country, leaderName, name and rank. It has no nested types or lists. Every field is optional,
 * and zero numbers and empty strings are not written.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"UnionRankItem")]
	public class UnionRankItem : IExtensible {
		/// <summary>
		/// long fields are varints too: an id of 2^40 takes six bytes and a negative one takes ten.
		/// </summary>
		private long _id = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"id", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long id {
			get { return _id; }
			set { _id = value; }
		}
		private long _fightPower = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"fightPower", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long fightPower {
			get { return _fightPower; }
			set { _fightPower = value; }
		}
		private int _icon = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"icon", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int icon {
			get { return _icon; }
			set { _icon = value; }
		}
		private int _country = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"country", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int country {
			get { return _country; }
			set { _country = value; }
		}
		/// <summary>
		/// Strings start empty rather than null, so an item read without a leader name yields an
		/// empty string.
		/// </summary>
		private string _leaderName = "";
		[ProtoMember(5, IsRequired=false, Name=@"leaderName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string leaderName {
			get { return _leaderName; }
			set { _leaderName = value; }
		}
		private string _name = "";
		[ProtoMember(6, IsRequired=false, Name=@"name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		/// <summary>
		/// rank is tag 7 here but tag 8 in UnionBaseInfo; tags belong to each message separately.
		/// </summary>
		private int _rank = default(int);
		[ProtoMember(7, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
