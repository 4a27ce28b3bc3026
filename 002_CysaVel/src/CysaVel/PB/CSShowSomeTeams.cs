/*
 * Protobuf-net contracts for a team listing: CSShowSomeTeams sends a fubenId and two int bounds,
 * and SCShowSomeTeams returns a roomsFull flag, a repeated TeamRoomInfo list and two reward-time
 * counters. Every scalar defaults to 0 or false and is not written at that value, so an
 * all-default CSShowSomeTeams encodes to zero bytes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="CSShowSomeTeams")]
	public class CSShowSomeTeams : IExtensible {
		private int _fubenId = (int)0;
		[ProtoMember(1, IsRequired=false, Name="fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}

		/// <summary>
		/// fromInclusive and toExclusive are plain ints that the class neither compares nor bounds,
		/// so any pair, including negatives, round-trips as given. fromInclusive 10 encodes as 0x10
		/// 0x0A, where the key is field 2 shifted left 3 with wire type 0.
		/// </summary>
		private int _fromInclusive = (int)0;
		[ProtoMember(2, IsRequired=false, Name="fromInclusive", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int fromInclusive {
			get { return _fromInclusive; }
			set { _fromInclusive = value; }
		}

		private int _toExclusive = (int)0;
		[ProtoMember(3, IsRequired=false, Name="toExclusive", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int toExclusive {
			get { return _toExclusive; }
			set { _toExclusive = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
	
	[Serializable, ProtoContract(Name="SCShowSomeTeams")]
	public class SCShowSomeTeams : IExtensible {
		private bool _roomsFull = default(bool);
		[ProtoMember(1, IsRequired=false, Name="roomsFull", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool roomsFull {
			get { return _roomsFull; }
			set { _roomsFull = value; }
		}
		/// <summary>
		/// Read-only list that decoding appends tag 2 entries to, with each TeamRoomInfo written as
		/// its own length-delimited entry. It is never null, and an empty list writes nothing.
		/// </summary>
		private readonly List<TeamRoomInfo> _team = new List<TeamRoomInfo>();
		[ProtoMember(2, Name="team", DataFormat = DataFormat.Default)]
		public List<TeamRoomInfo> team {
			get { return _team; }
		}

		private int _leftRewardTimes = (int)0;
		[ProtoMember(3, IsRequired=false, Name="leftRewardTimes", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int leftRewardTimes {
			get { return _leftRewardTimes; }
			set { _leftRewardTimes = value; }
		}

		private int _buyRewardTimes = (int)0;
		[ProtoMember(4, IsRequired=false, Name="buyRewardTimes", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int buyRewardTimes {
			get { return _buyRewardTimes; }
			set { _buyRewardTimes = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
