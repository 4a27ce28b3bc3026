/*
 * Holds an int skinId, a string scoreSkinId, a float scale and an int durability under tags 1 to
 * 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TalismanImageInfo")]
	public class TalismanImageInfo : IExtensible {
		private int _skinId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"skinId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int skinId {
			get { return _skinId; }
			set { _skinId = value; }
		}
		/// <summary>
		/// A string even though skinId beside it is an int, so any conversion between the two is up
		/// to the reader.
		/// </summary>
		private string _scoreSkinId = "";
		[ProtoMember(2, IsRequired=false, Name=@"scoreSkinId", DataFormat = DataFormat.Default), DefaultValue("")]
		public string scoreSkinId {
			get { return _scoreSkinId; }
			set { _scoreSkinId = value; }
		}
		/// <summary>
		/// FixedSize float; 0 is the default and is omitted, so an unset scale reads back as 0
		/// rather than 1, and readers that need a neutral scale must substitute it.
		/// </summary>
		private float _talismanScale = default(float);
		[ProtoMember(3, IsRequired=false, Name=@"talismanScale", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
		public float talismanScale {
			get { return _talismanScale; }
			set { _talismanScale = value; }
		}
		private int _durability = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"durability", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int durability {
			get { return _durability; }
			set { _durability = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
