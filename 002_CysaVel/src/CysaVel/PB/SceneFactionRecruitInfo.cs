/*
 * Holds a faction id and name, a chairman long id and name, and an int level limit, all optional
 * fields under tags 1 to 5, each with a one-byte key.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SceneFactionRecruitInfo")]
	public class SceneFactionRecruitInfo : IExtensible {
		private int _factionId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"factionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int factionId {
			get { return _factionId; }
			set { _factionId = value; }
		}
		private string _factionName = "";
		[ProtoMember(2, IsRequired=false, Name=@"factionName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string factionName {
			get { return _factionName; }
			set { _factionName = value; }
		}
		/// <summary>
		/// The one long field here, encoded as a varint: ids up to 127 take one byte, large
		/// positive ids up to nine, and negative ids ten.
		/// </summary>
		private long _chairmanId = default(long);
		[ProtoMember(3, IsRequired=false, Name=@"chairmanId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long chairmanId {
			get { return _chairmanId; }
			set { _chairmanId = value; }
		}
		private string _chairmanName = "";
		[ProtoMember(4, IsRequired=false, Name=@"chairmanName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string chairmanName {
			get { return _chairmanName; }
			set { _chairmanName = value; }
		}
		/// <summary>
		/// Nothing in this class compares against it; a value of 0 is the default and is not
		/// written, so a sender cannot mark zero apart from unset.
		/// </summary>
		private int _applyLevelLimit = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"applyLevelLimit", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int applyLevelLimit {
			get { return _applyLevelLimit; }
			set { _applyLevelLimit = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
