/*
 * Holds one attribute: an int id, two strings for its name and value type, and three floats for a
 * current value and its minimum and maximum, under tags 1 to 6.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"TalismanAttrValue")]
	public class TalismanAttrValue : IExtensible {
		private int _attrId = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"attrId", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int attrId {
			get { return _attrId; }
			set { _attrId = value; }
		}
		private string _attrName = "";
		[ProtoMember(2, IsRequired=false, Name=@"attrName", DataFormat = DataFormat.Default), DefaultValue("")]
		public string attrName {
			get { return _attrName; }
			set { _attrName = value; }
		}
		/// <summary>
		/// A string rather than an enum, so any text the sender uses passes through, and its
		/// meaning is up to the reader.
		/// </summary>
		private string _attrValueType = "";
		[ProtoMember(3, IsRequired=false, Name=@"attrValueType", DataFormat = DataFormat.Default), DefaultValue("")]
		public string attrValueType {
			get { return _attrValueType; }
			set { _attrValueType = value; }
		}
		/// <summary>
		/// Nothing here keeps attrValue between minAttrValue and maxAttrValue; the three floats are
		/// stored as received, each as four fixed bytes after its tag.
		/// </summary>
		private float _attrValue = default(float);
		[ProtoMember(4, IsRequired=false, Name=@"attrValue", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
		public float attrValue {
			get { return _attrValue; }
			set { _attrValue = value; }
		}
		private float _minAttrValue = default(float);
		[ProtoMember(5, IsRequired=false, Name=@"minAttrValue", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
		public float minAttrValue {
			get { return _minAttrValue; }
			set { _minAttrValue = value; }
		}
		/// <summary>
		/// With minAttrValue 10 and maxAttrValue 50, an attrValue of 30 sits halfway; any range
		/// math like that happens outside this class.
		/// </summary>
		private float _maxAttrValue = default(float);
		[ProtoMember(6, IsRequired=false, Name=@"maxAttrValue", DataFormat = DataFormat.FixedSize), DefaultValue(default(float))]
		public float maxAttrValue {
			get { return _maxAttrValue; }
			set { _maxAttrValue = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
