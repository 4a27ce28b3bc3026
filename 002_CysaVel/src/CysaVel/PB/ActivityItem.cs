/*
 * Describes one activity entry as a protobuf-net message under tags 1 to 6: index and condition
 * numbers, two flags, a list of SelectedItem rewards and a description text.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"ActivityItem")]
	public class ActivityItem : IExtensible {
		private int _index = default(int);
		[ProtoMember(1, IsRequired=false, Name=@"index", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int index {
			get { return _index; }
			set { _index = value; }
		}
		private int _condition = default(int);
		[ProtoMember(2, IsRequired=false, Name=@"condition", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int condition {
			get { return _condition; }
			set { _condition = value; }
		}
		private bool _isSatisfy = default(bool);
		/// <summary>
		/// Both flags default to false and are written only when true, so a reader sees false for
		/// any flag absent from the input.
		/// </summary>
		[ProtoMember(3, IsRequired=false, Name=@"isSatisfy", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isSatisfy {
			get { return _isSatisfy; }
			set { _isSatisfy = value; }
		}
		private bool _isReceive = default(bool);
		[ProtoMember(4, IsRequired=false, Name=@"isReceive", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isReceive {
			get { return _isReceive; }
			set { _isReceive = value; }
		}
		/// <summary>
		/// Read-only and get-only, so protobuf-net adds decoded rewards to this same list instead
		/// of replacing it. The list is never null, and an empty list writes nothing.
		/// </summary>
		private readonly List<SelectedItem> _rewardList = new List<SelectedItem>();
		[ProtoMember(5, Name=@"rewardList", DataFormat = DataFormat.Default)]
		public List<SelectedItem> rewardList {
			get { return _rewardList; }
		}
		private string _describe = "";
		[ProtoMember(6, IsRequired=false, Name=@"describe", DataFormat = DataFormat.Default), DefaultValue("")]
		public string describe {
			get { return _describe; }
			set { _describe = value; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
