/*
 * Bundles union details for display: icon id, name, member count, maximum count, union id, rank
 * and notice text, as optional fields tagged 1 to 7. Every field has a default of 0 or empty text.
 * A message carrying only some fields leaves the rest at those defaults after reading.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"LookBaseInfo")]
	public class LookBaseInfo : IExtensible {
		private int _unionIconId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"unionIconId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int unionIconId {
			get { return _unionIconId; }
			set { _unionIconId = value; }
		}
		private string _unionName = "";
		[ProtoMember(2, IsRequired=false, Name=@"unionName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string unionName {
			get { return _unionName; }
			set { _unionName = value; }
		}
		private int _memberNum = default(int);
		/// <summary>
		/// memberNum and maxNum are separate fields, and this class does not check that memberNum
		/// stays at or below maxNum.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"memberNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int memberNum {
			get { return _memberNum; }
			set { _memberNum = value; }
		}
		private int _maxNum = default(int);
		[ProtoMember(4, IsRequired=false, Name=@"maxNum", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int maxNum {
			get { return _maxNum; }
			set { _maxNum = value; }
		}
		private int _UnionId = default(int);
		/// <summary>
		/// UnionId is read by its tag, 5, not by the case of its name, so it never collides with
		/// unionIconId at tag 1.
		/// </summary>
		[ProtoMember(5, IsRequired=false, Name=@"UnionId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int UnionId {
			get { return _UnionId; }
			set { _UnionId = value; }
		}
		private int _rank = default(int);
		[ProtoMember(6, IsRequired=false, Name=@"rank", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int rank {
			get { return _rank; }
			set { _rank = value; }
		}
		private string _UnionNotice = "";
		/// <summary>
		/// The notice is tag 7. Like unionName it is length-prefixed UTF-8 text, and an empty
		/// notice is not sent.
		/// </summary>
		[ProtoMember(7, IsRequired=false, Name=@"UnionNotice", DataFormat = DataFormat.Default), DefaultValue("")]
		public string UnionNotice {
			get { return _UnionNotice; }
			set { _UnionNotice = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
