/*
 * Holds one member's state as sixteen optional fields: ids and name, avatar and levels, two
 * doubles for hit points, bool flags, int modes and counts, a repeated int list and a long union
 * id. The class runs no checks, so pairs such as currentHp and maxHp or rewardLeftCount and
 * rewardTotalCount are stored exactly as sent. Fields equal to their defaults are left off the
 * wire, so a reader sees them as zero, false or empty.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SceneTeamMemberInfo")]
	public class SceneTeamMemberInfo : IExtensible {
		private long _playerId = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"playerId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long playerId {
			get { return _playerId; }
			set { _playerId = value; }
		}
		private string _playerName = "";
		[ProtoMember(2, IsRequired=false, Name=@"playerName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string playerName {
			get { return _playerName; }
			set { _playerName = value; }
		}
		private int _avatar = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"avatar", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int avatar {
			get { return _avatar; }
			set { _avatar = value; }
		}
		private int _level = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"level", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int level {
			get { return _level; }
			set { _level = value; }
		}
		private int _vipLevel = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"vipLevel", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int vipLevel {
			get { return _vipLevel; }
			set { _vipLevel = value; }
		}
		/// <summary>
		/// FixedSize double: eight raw bytes plus a one-byte tag, nine in all whatever the value,
		/// unlike the varint ints around it.
		/// </summary>
		private double _currentHp = default(double);
		[ProtoMember(6, IsRequired=false, Name=@"currentHp", DataFormat = DataFormat.FixedSize), DefaultValue(default(double))]
		public double currentHp {
			get { return _currentHp; }
			set { _currentHp = value; }
		}
		private double _maxHp = default(double);
		[ProtoMember(7, IsRequired=false, Name=@"maxHp", DataFormat = DataFormat.FixedSize), DefaultValue(default(double))]
		public double maxHp {
			get { return _maxHp; }
			set { _maxHp = value; }
		}
		/// <summary>
		/// Bools are varints: true costs two bytes with its tag, and false is the default and is
		/// not written.
		/// </summary>
		private bool _isOnline = default(bool);
		[ProtoMember(8, IsRequired=false, Name=@"isOnline", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isOnline {
			get { return _isOnline; }
			set { _isOnline = value; }
		}
		private bool _isLeader = default(bool);
		[ProtoMember(9, IsRequired=false, Name=@"isLeader", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isLeader {
			get { return _isLeader; }
			set { _isLeader = value; }
		}
		private int _followState = default(int);
		[ProtoMember(10, IsRequired=false, Name=@"followState", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int followState {
			get { return _followState; }
			set { _followState = value; }
		}
		private int _rewardLeftCount = default(int);
		[ProtoMember(11, IsRequired=false, Name=@"rewardLeftCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rewardLeftCount {
			get { return _rewardLeftCount; }
			set { _rewardLeftCount = value; }
		}
		private int _rewardTotalCount = default(int);
		[ProtoMember(12, IsRequired=false, Name=@"rewardTotalCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rewardTotalCount {
			get { return _rewardTotalCount; }
			set { _rewardTotalCount = value; }
		}
		private int _hostMode = default(int);
		[ProtoMember(13, IsRequired=false, Name=@"hostMode", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int hostMode {
			get { return _hostMode; }
			set { _hostMode = value; }
		}
		/// <summary>
		/// Stored as an int, not a bool, so any int value round-trips unchanged; code that tests it
		/// as a flag must decide how to treat values other than 0 and 1.
		/// </summary>
		private int _isHaveKey = default(int);
		[ProtoMember(14, IsRequired=false, Name=@"isHaveKey", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int isHaveKey {
			get { return _isHaveKey; }
			set { _isHaveKey = value; }
		}
		/// <summary>
		/// Not marked packed, so each element carries its own tag: [5, 7, 9] costs one tag byte and
		/// one value byte each, six bytes in total. Readonly with no setter, so decoding appends to
		/// the existing list.
		/// </summary>
		private readonly List<int> _heroEquips = new List<int>();
		[ProtoMember(15, Name=@"heroEquips", DataFormat = DataFormat.TwosComplement)]
		public List<int> heroEquips {
			get { return _heroEquips; }
		}
		/// <summary>
		/// Tag 16 is the first to need a two-byte key, since 16 shifted left by 3 is 128, past the
		/// one-byte varint limit of 127.
		/// </summary>
		private long _unionId = default(long);
		[ProtoMember(16, IsRequired=false, Name=@"unionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long unionId {
			get { return _unionId; }
			set { _unionId = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
