/*
 * Ranking entry combining country, killCount, playername, rank and viplev as optional fields 1 to
 * 5. protobuf-net fills these properties when reading and skips any field at its default when
 * writing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"CountryWarResultRank")]
	public class CountryWarResultRank : IExtensible {
		private int _country = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"country", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int country {
			get { return _country; }
			set { _country = value; }
		}
		private int _killCount = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"killCount", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int killCount {
			get { return _killCount; }
			set { _killCount = value; }
		}
		/// <summary>
		/// The string starts as an empty string rather than null, matching DefaultValue(""). An
		/// empty name is therefore not written, and an absent one reads back as empty.
		/// </summary>
		private string _playername = "";
		/// <summary>
		/// DataFormat.Default for a string means length-prefixed UTF-8, so a three-character ASCII
		/// name costs one key byte, one length byte and three data bytes.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"playername", DataFormat = DataFormat.Default), DefaultValue("")]
		public string playername {
			get { return _playername; }
			set { _playername = value; }
		}
		private int _rank = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		private int _viplev = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"viplev", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int viplev {
			get { return _viplev; }
			set { _viplev = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
