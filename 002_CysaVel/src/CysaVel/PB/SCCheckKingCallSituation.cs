/*
 * Reports an isInCD flag, a lastCallTime long, a leftCall count and a cost list of SelectedItem
 * entries, under tags 1 to 4.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using ProtoBuf;

namespace CysaVel.PB {
	[Serializable, ProtoContract(Name=@"SCCheckKingCallSituation")]
	public class SCCheckKingCallSituation : IExtensible {
		private bool _isInCD = default(bool);
		/// <summary>
		/// isInCD and leftCall are sent separately. This class does not derive either one from the
		/// other or from lastCallTime.
		/// </summary>
		[ProtoMember(1, IsRequired=false, Name=@"isInCD", DataFormat = DataFormat.Default), DefaultValue(default(bool))]
		public bool isInCD {
			get { return _isInCD; }
			set { _isInCD = value; }
		}
		private long _lastCallTime = default(long);
		[ProtoMember(2, IsRequired=false, Name=@"lastCallTime", DataFormat = DataFormat.TwosComplement), DefaultValue(default(long))]
		public long lastCallTime {
			get { return _lastCallTime; }
			set { _lastCallTime = value; }
		}
		private int _leftCall = default(int);
		[ProtoMember(3, IsRequired=false, Name=@"leftCall", DataFormat = DataFormat.TwosComplement), DefaultValue(default(int))]
		public int leftCall {
			get { return _leftCall; }
			set { _leftCall = value; }
		}
		private readonly List<SelectedItem> _cost = new List<SelectedItem>();
		/// <summary>
		/// Readonly repeated field. Each SelectedItem in cost is its own tag-4 record, and an empty
		/// cost list is not written.
		/// </summary>
		[ProtoMember(4, Name=@"cost", DataFormat = DataFormat.Default)]
		public List<SelectedItem> cost {
			get { return _cost; }
		}
		private IExtension extensionObject;
		IExtension IExtensible.GetExtensionObject(bool createIfMissing) { return Extensible.GetExtensionObject(ref extensionObject, createIfMissing); }
	}
}
