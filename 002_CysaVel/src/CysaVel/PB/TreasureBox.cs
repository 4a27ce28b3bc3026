/*
 * Holds a long guid, an int boxId, an embedded ScenePosition, an int readTime and an int boxType
 * under tags 1 to 5; TreasureBoxAppear embeds it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TreasureBox")]
	public class TreasureBox : IExtensible {
		private long _guid = default(long);
		[ProtoMember(1, IsRequired=false, Name=@"guid", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long guid {
			get { return _guid; }
			set { _guid = value; }
		}
		/// <summary>
		/// boxId and boxType are independent ints, and the class does not tie one to the other.
		/// </summary>
		private int _boxId = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"boxId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int boxId {
			get { return _boxId; }
			set { _boxId = value; }
		}
		/// <summary>
		/// Null unless tag 3 was read, so readers must check it before reading a position.
		/// </summary>
		private ScenePosition _boxPos = null;
		[ProtoMember(3, IsRequired=false, Name=@"boxPos", DataFormat = DataFormat.Default), DefaultValue(null)]
		public ScenePosition boxPos {
			get { return _boxPos; }
			set { _boxPos = value; }
		}
		/// <summary>
		/// An int here while the time fields in the related messages are long, so values past
		/// 2147483647 do not fit.
		/// </summary>
		private int _readTime = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"readTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int readTime {
			get { return _readTime; }
			set { _readTime = value; }
		}
		private int _boxType = default(int);
		[ProtoMember(5, IsRequired=false, Name=@"boxType", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int boxType {
			get { return _boxType; }
			set { _boxType = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
