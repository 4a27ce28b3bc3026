/*
 * Carries a bool, a player name string and a repeated playerHurtRankItem list under tags 1 to 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCWorldBossResult")]
	public class SCWorldBossResult : IExtensible {
		/// <summary>
		/// A false value equals the default and is not written, so a missing tag 1 and an explicit
		/// false read back the same.
		/// </summary>
		private bool _isKill = default(bool);
		[ProtoMember(1, IsRequired=false, Name=@"isKill", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isKill {
			get { return _isKill; }
			set { _isKill = value; }
		}
		private string _laskAttackPlayerName = "";
		[ProtoMember(2, IsRequired=false, Name=@"laskAttackPlayerName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string laskAttackPlayerName {
			get { return _laskAttackPlayerName; }
			set { _laskAttackPlayerName = value; }
		}
		/// <summary>
		/// Uses the same element type as SCWorldBossRankSmart; items are appended on read, so use a
		/// fresh instance for each message.
		/// </summary>
		private readonly List<playerHurtRankItem> _playerHurtRank = new List<playerHurtRankItem>();
		[ProtoMember(3, Name=@"playerHurtRank", DataFormat = DataFormat.Default)]
		public List<playerHurtRankItem> playerHurtRank {
			get { return _playerHurtRank; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
