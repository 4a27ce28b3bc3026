/*
 * Protocol buffer message pairing a rank with a name and a score, tagged 1, 2 and 3.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LimitHeroScoreRank")]
	public class LimitHeroScoreRank : IExtensible {
		private int _rank = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		/// <summary>
		/// Starts as the empty string, which equals its DefaultValue, so an unset name is skipped
		/// on write and a reader sees "" rather than null.
		/// </summary>
		private string _name = "";
		[ProtoMember(2, IsRequired=false, Name=@"name", DataFormat = DataFormat.Default), DefaultValue("")]
		public string name {
			get { return _name; }
			set { _name = value; }
		}
		private int _score = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"score", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int score {
			get { return _score; }
			set { _score = value; }
		}
		/// <summary>
		/// Holds fields with tags this class does not declare, so they can be written out again.
		/// GetExtensionObject creates it only when asked to.
		/// </summary>
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
