/*
 * Protobuf-net contract SCEndTeamFubenBattle with nine fields under tags 1 to 9: two repeated
 * lists (drops and heroAndSkills), a win flag, a nested InstPlayerFuben message, four int values
 * and a string rewardHint. Scalars and the string are skipped at their defaults, the nested
 * message is skipped while null, and tags the class does not declare are kept in extensionObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name="SCEndTeamFubenBattle")]
	public class SCEndTeamFubenBattle : IExtensible {
		/// <summary>
		/// Both lists are read-only and start empty, so neither is ever null; decoding appends
		/// entries to them, and callers fill them with Add rather than by assignment.
		/// </summary>
		private readonly List<FubenDropInfo> _drops = new List<FubenDropInfo>();
		[ProtoMember(1, Name="drops", DataFormat = DataFormat.Default)]
		public List<FubenDropInfo> drops {
			get { return _drops; }
		}
		private readonly List<HeroAndSkills> _heroAndSkills = new List<HeroAndSkills>();
		[ProtoMember(2, Name="heroAndSkills", DataFormat = DataFormat.Default)]
		public List<HeroAndSkills> heroAndSkills {
			get { return _heroAndSkills; }
		}

		private bool _isWin = default(bool);
		[ProtoMember(3, IsRequired=false, Name="isWin", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isWin {
			get { return _isWin; }
			set { _isWin = value; }
		}

		/// <summary>
		/// Stays null unless it is set or present on the wire, so readers must check it for null
		/// before use.
		/// </summary>
		private InstPlayerFuben _InstPlayerFuben = null;
		[ProtoMember(4, IsRequired=false, Name="InstPlayerFuben", DataFormat = DataFormat.Default), DefaultValue(null)]
		public InstPlayerFuben InstPlayerFuben {
			get { return _InstPlayerFuben; }
			set { _InstPlayerFuben = value; }
		}

		private int _teamRewardLeftNum = (int)0;
		[ProtoMember(5, IsRequired=false, Name="teamRewardLeftNum", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int teamRewardLeftNum {
			get { return _teamRewardLeftNum; }
			set { _teamRewardLeftNum = value; }
		}

		private int _teamRewardTotalNum = (int)0;
		[ProtoMember(6, IsRequired=false, Name="teamRewardTotalNum", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int teamRewardTotalNum {
			get { return _teamRewardTotalNum; }
			set { _teamRewardTotalNum = value; }
		}

		private int _fubenType = (int)0;
		[ProtoMember(7, IsRequired=false, Name="fubenType", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int fubenType {
			get { return _fubenType; }
			set { _fubenType = value; }
		}

		private int _fubenId = (int)0;
		[ProtoMember(8, IsRequired=false, Name="fubenId", DataFormat = DataFormat.TwosComplement), DefaultValue((int)0)]
		public int fubenId {
			get { return _fubenId; }
			set { _fubenId = value; }
		}

		/// <summary>
		/// rewardHint under tag 9 has the key (9 &lt;&lt; 3) | 2 = 0x4A, so the string "ok" encodes
		/// as 0x4A 0x02 0x6F 0x6B; the empty default is not written.
		/// </summary>
		private string _rewardHint = string.Empty;
		[ProtoMember(9, IsRequired=false, Name="rewardHint", DataFormat = DataFormat.Default), DefaultValue("")]
		public string rewardHint {
			get { return _rewardHint; }
			set { _rewardHint = value; }
		}
		private IExtension extensionObject;

		IExtension IExtensible.GetExtensionObject(bool createIfMissing)
			{ return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
