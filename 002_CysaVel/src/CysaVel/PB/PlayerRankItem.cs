/*
 * Rank entry made of a nested PlayerSimpleInfo, an int rank and two long values named number and
 * number2.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"PlayerRankItem")]
	public class PlayerRankItem : IExtensible {
		private PlayerSimpleInfo _playerInfo = null;
		/// <summary>
		/// Null by default and skipped when null. When set, it is written as a length-delimited
		/// sub-message under tag 1, so after reading it stays null if the sender left it out.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"playerInfo", DataFormat = DataFormat.Default), DefaultValue(null)]
		public PlayerSimpleInfo playerInfo {
			get { return _playerInfo; }
			set { _playerInfo = value; }
		}
		private int _rank = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		private long _number = default(long);
		[ProtoMember(3, IsRequired=false, Name=@"number", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long number {
			get { return _number; }
			set { _number = value; }
		}
		private long _number2 = default(long);
		/// <summary>
		/// number2 is independent of number, and each is omitted when it is 0.
		/// </summary>
		[ProtoMember(4, IsRequired=false, Name=@"number2", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long number2 {
			get { return _number2; }
			set { _number2 = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
